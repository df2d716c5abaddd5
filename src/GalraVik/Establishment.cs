/*
 * Static state shared by the jump, update and inventory patches, plus a float clamp.
 */
using UnityEngine;

namespace GalraVik
{
    internal class Establishment
    {
        public static float MagicNumber = 64f;

        public static float FlipSpeed = 0f;

        public static float DegRemaining = 0f;

        /// <summary>
        /// Returns min below the range, max above it, else the value.
        /// </summary>
        public static float Clamp(float value, float min, float max)
        {
            if (value < min)
                return min;
            return value > max ? max : value;
        }

        public static Vector3 FlipVector = new Vector3(0f, 0f, 0f);

        public static Quaternion camRotation = Quaternion.identity;
    }
}
