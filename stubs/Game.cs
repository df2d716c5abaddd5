// Stand-in for the game's own classes, which cannot be had here: plain state that the host sets.
// Jump and Update are empty and never inlined, so that Harmony's patches take.
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;

public class ENT_Player
{
    static ENT_Player player;

    public Transform camRoot = new Transform();
    public Camera cam = Camera.main;
    public Vector3 trueVelocity, rotationVelocity;
    public bool hanging, crouching, grounded;
    public Dictionary<string, float> buffs = new Dictionary<string, float>();

    public ENT_Player() => player = this;

    public static ENT_Player GetPlayer() => player;

    public Vector3 GetTrueVelocity() => trueVelocity;

    public bool IsHanging() => hanging;

    public bool IsCrouching() => crouching;

    public bool IsGrounded(bool coyoteTime) => grounded;

    public float GetBuffMaxBetweenPlayerAndHands(string buff, bool hands) => buffs.GetValueOrDefault(buff);

    public void AddRotationVelocity(Vector3 velocity) =>
        rotationVelocity = new Vector3(rotationVelocity.x + velocity.x, rotationVelocity.y + velocity.y, rotationVelocity.z + velocity.z);

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Jump() { }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Update() { }
}

public class Inventory
{
    public Transform inventory = new Transform();
    public bool showingInventory;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void HideInventory()
    {
        showingInventory = false;
        inventory.gameObject.SetActive(false);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Update() { }
}

public static class InputManager
{
    public class Vector { public Vector2 vector; }

    public class Button { public bool Down, Up; }

    static readonly Dictionary<string, Vector> vectors = new Dictionary<string, Vector>();
    static readonly Dictionary<string, Button> buttons = new Dictionary<string, Button>();

    public static Vector GetVector(string name) => vectors.TryGetValue(name, out var v) ? v : vectors[name] = new Vector();

    public static Button GetButton(string name) => buttons.TryGetValue(name, out var b) ? b : buttons[name] = new Button();
}
