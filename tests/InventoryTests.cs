/*
 * Drives the inventory patches the way the game would: it turns the main camera and runs a frame
 * after each turn, then reads the panel's yaw or calls HideInventory to see when the panel follows
 * the view and when it may close.
 */
using UnityEngine;
using Xunit;

public class InventoryTests : GameTest
{
    float PanelYaw => inventory.inventory.eulerAngles.y;

    /// <summary>
    /// Rotate turns in the camera's own space, and the frame after it lets the patches see the new
    /// view.
    /// </summary>
    void TurnCamera(float pitch, float yaw)
    {
        Camera.main.transform.Rotate(pitch, yaw, 0f);
        Frame();
    }

    void Open()
    {
        inventory.showingInventory = true;
        Frame();
    }

    [Fact]
    public void PanelReopensFacingTheViewAndFollowsTheYawPastItsSlack()
    {
        // Opened at yaw 40, the panel faces the view. At 85, a 45-degree gap leaves it where it
        // is. At 100, it moves to 55 and stays 45 behind.
        TurnCamera(0f, 40f);
        Open();
        Assert.Equal(40f, PanelYaw, 3);

        TurnCamera(0f, 45f);
        Assert.Equal(40f, PanelYaw, 3);

        TurnCamera(0f, 15f);
        Assert.Equal(55f, PanelYaw, 3);
    }

    [Fact]
    public void YawGapIsTakenTheShortWayRoundAcrossZero()
    {
        Open();

        // At 340, the panel stays at 0. At 300, it goes to 345, which is 45 short of the view,
        // with the gap measured across zero.
        TurnCamera(0f, -20f);
        Assert.Equal(0f, PanelYaw, 3);

        TurnCamera(0f, -40f);
        Assert.Equal(345f, PanelYaw, 3);
    }

    [Fact]
    public void RefusesToCloseWhileLookedAwayUnlessClosedWithItsButton()
    {
        Open();
        TurnCamera(80f, 0f);

        inventory.HideInventory();
        Assert.True(inventory.showingInventory);
        Assert.True(inventory.inventory.gameObject.activeSelf);

        InputManager.GetButton("Inventory").Down = true;
        inventory.HideInventory();
        Assert.False(inventory.showingInventory);
        Assert.False(inventory.inventory.gameObject.activeSelf);
    }

    [Theory]
    [InlineData(70f, false)] // looked at, within 75 degrees
    [InlineData(80f, true)]  // looked away, the Inventory button up
    public void ClosesWhenLookedAtOrOnTheButtonsRelease(float pitch, bool up)
    {
        Open();
        TurnCamera(pitch, 0f);
        InputManager.GetButton("Inventory").Up = up;

        inventory.HideInventory();

        Assert.False(inventory.showingInventory);
        Assert.False(inventory.inventory.gameObject.activeSelf);
    }
}
