using System.Reflection;
using GalraVik;
using Selvolin.RendaliaCoolPerks;
using UnityEngine;
using Xunit;

// The patches share static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the host's part: loads the plug-in once, as BepInEx and Unity do, and gives each test a
/// fresh player, inventory and camera, with the patches' shared state reset.
/// </summary>
public abstract class GameTest
{
    static GameTest() =>
        typeof(Plugin).GetMethod("Awake", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(new Plugin(), null);

    protected readonly ENT_Player player;
    protected readonly Inventory inventory = new Inventory();

    protected GameTest()
    {
        Time.deltaTime = 1f / 60f;
        Establishment.FlipSpeed = 0f;
        Establishment.DegRemaining = 0f;
        Establishment.FlipVector = new Vector3(0f, 0f, 0f);
        Camera.main.transform.rotation = Quaternion.identity;
        InputManager.GetVector("Move").vector = new Vector2(0f, 0f);
        InputManager.GetButton("Inventory").Down = false;
        InputManager.GetButton("Inventory").Up = false;
        player = new ENT_Player();
        // While hidden, the panel's saved pose takes the camera's.
        Frame();
    }

    protected void Frame()
    {
        player.Update();
        inventory.Update();
    }
}
