// The host's part, done here as BepInEx and the game would: loads the plug-in, then plays the game's
// frames and prints what the game's objects hold.
using System;
using System.Reflection;
using Selvolin.RendaliaCoolPerks;
using UnityEngine;

// BepInEx creates the plug-in and Unity calls its private Awake, once.
typeof(Plugin).GetMethod("Awake", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(new Plugin(), null);

// Every Frame advances game time by a fixed sixtieth of a second.
Time.deltaTime = 1f / 60f;
var player = new ENT_Player();
var inventory = new Inventory();

// The player updates before the inventory, in the same order the tests use.
void Frame()
{
    player.Update();
    inventory.Update();
}

// This jumps, then plays 48 frames and prints the camera root's angles every sixth frame, eight
// lines per jump.
void Flip(string title)
{
    Console.WriteLine(title);
    player.Jump();
    for (int frame = 1; frame <= 48; frame++)
    {
        Frame();
        if (frame % 6 == 0)
        {
            var angles = player.camRoot.eulerAngles;
            Console.WriteLine($"  frame {frame}: camera root pitch {angles.x:F1} (yaw {angles.y:F0}, roll {angles.z:F0})");
        }
    }
}

// A forward velocity on z gives a forward flip.
player.trueVelocity = new Vector3(0f, 0f, 5f);
Flip("Running jump in the air:");

player.trueVelocity = new Vector3(0f, 0f, 0f);
// At zero velocity the held-back stick turns the flip backward.
InputManager.GetVector("Move").vector = new Vector2(0f, -1f);
Flip("Standing jump with the Move stick held back:");
// Releasing the stick keeps it from affecting the inventory frames.
InputManager.GetVector("Move").vector = new Vector2(0f, 0f);

Console.WriteLine("Inventory open, camera turning:");
// Both the flag and the panel's active state are set, as if the inventory were open.
inventory.showingInventory = true;
inventory.inventory.gameObject.SetActive(true);
for (int step = 0; step < 6; step++)
{
    // Six 15-degree yaw steps turn the camera 90 degrees in all, and each line shows how the
    // panel's yaw compares.
    Camera.main.transform.Rotate(0f, 15f, 0f);
    Frame();
    Console.WriteLine($"  camera yaw {Camera.main.transform.eulerAngles.y:F0}: panel yaw {inventory.inventory.eulerAngles.y:F0}");
}

// An 80-degree pitch points the camera down, away from the panel, before it closes.
Camera.main.transform.Rotate(80f, 0f, 0f);
Frame();
inventory.HideInventory();
Console.WriteLine($"Closed while looking down, away from the panel: open {inventory.showingInventory}, panel active {inventory.inventory.gameObject.activeSelf}");

// The second close happens with the Inventory button held down.
InputManager.GetButton("Inventory").Down = true;
inventory.HideInventory();
Console.WriteLine($"Closed with the Inventory button: open {inventory.showingInventory}, panel active {inventory.inventory.gameObject.activeSelf}");
