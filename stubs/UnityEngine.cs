// Stand-in for Unity (UnityEngine), which cannot be had here: only what src/, the example and the
// tests call. Rotations are handed on to System.Numerics.
using System;
using N = System.Numerics;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y) { this.x = x; this.y = y; }

        public override string ToString() => $"({x:F2}, {y:F2})";
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;

        /// <summary>Angle between two directions, in degrees.</summary>
        public static float Angle(Vector3 from, Vector3 to) =>
            MathF.Acos(Math.Clamp(Dot(from, to) / MathF.Sqrt(Dot(from, from) * Dot(to, to)), -1f, 1f)) * 180f / MathF.PI;

        public static Vector3 operator *(float d, Vector3 a) => new Vector3(d * a.x, d * a.y, d * a.z);

        public static Vector3 operator *(Vector3 a, float d) => d * a;

        public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);
    }

    public struct Quaternion
    {
        internal N.Quaternion q;

        public static Quaternion identity => new Quaternion { q = N.Quaternion.Identity };

        /// <summary>Turns z, then x, then y, in degrees.</summary>
        internal static Quaternion Euler(float x, float y, float z) =>
            new Quaternion { q = N.Quaternion.CreateFromYawPitchRoll(y * MathF.PI / 180f, x * MathF.PI / 180f, z * MathF.PI / 180f) };

        internal Vector3 Turn(float x, float y, float z)
        {
            var v = N.Vector3.Transform(new N.Vector3(x, y, z), q);
            return new Vector3(v.X, v.Y, v.Z);
        }

        /// <summary>The angles that Euler turns by, each in 0..360; x stays within 90 of 0.</summary>
        public Vector3 eulerAngles
        {
            get
            {
                Vector3 forward = Turn(0f, 0f, 1f), right = Turn(1f, 0f, 0f), up = Turn(0f, 1f, 0f);
                return new Vector3(
                    Degrees(MathF.Asin(Math.Clamp(-forward.y, -1f, 1f))),
                    Degrees(MathF.Atan2(forward.x, forward.z)),
                    Degrees(MathF.Atan2(right.y, up.y)));
            }
        }

        static float Degrees(float radians) => (radians * 180f / MathF.PI % 360f + 360f) % 360f;
    }

    public class Transform
    {
        public Quaternion rotation = Quaternion.identity;
        public GameObject gameObject = new GameObject();

        public Transform transform => this;
        public Vector3 eulerAngles => rotation.eulerAngles;
        public Vector3 forward => rotation.Turn(0f, 0f, 1f);

        public void Rotate(Vector3 eulers) => Rotate(eulers.x, eulers.y, eulers.z);

        /// <summary>Turns in the transform's own space.</summary>
        public void Rotate(float x, float y, float z) => rotation.q *= Quaternion.Euler(x, y, z).q;
    }

    public class GameObject
    {
        public bool activeSelf = true;

        /// <summary>
        /// Only sets the flag, unlike Unity, which also calls OnEnable or OnDisable on the object's
        /// components.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;
    }

    public class Camera
    {
        /// <summary>
        /// One fixed camera, unlike Unity, where Camera.main is a read-only property that finds the
        /// enabled camera tagged MainCamera.
        /// </summary>
        public static Camera main = new Camera();
        public Transform transform = new Transform();
    }

    public static class Time
    {
        /// <summary>
        /// Settable and kept as the host last set it, unlike Unity, where it is read-only and the
        /// engine sets it each frame.
        /// </summary>
        public static float deltaTime;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public class MonoBehaviour
    {
    }
}
