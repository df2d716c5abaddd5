/*
 * Checks the flip a jump starts and each Frame plays out, by reading Establishment's static
 * FlipVector, FlipSpeed and DegRemaining and the player's camera root. Each test starts from
 * GameTest's fresh player with that state zeroed. Some tests seed a flip already under way with
 * FlipUnderWay instead of jumping. The cases cover the flip's direction, stacked jumps, buff
 * turns, the hanging cutoff and how a flip ends on the ground.
 */
using GalraVik;
using UnityEngine;
using Xunit;

public class FlipTests : GameTest
{
    /// <summary>A forward flip at speed 1 with the given degrees left.</summary>
    static void FlipUnderWay(float degrees)
    {
        // An x of 8 is a forward flip and -8 a backward one, as the direction theory shows.
        Establishment.FlipVector = new Vector3(8f, 0f, 0f);
        Establishment.FlipSpeed = 1f;
        Establishment.DegRemaining = degrees;
    }

    [Fact]
    public void RunningJumpInTheAirTurnsAWholeTurn()
    {
        player.trueVelocity = new Vector3(0f, 0f, 5f);
        player.Jump();

        // This starts at 1, facing straight ahead, so Min records how far backward the root turns.
        float lowestForward = 1f;
        for (int frame = 0; frame < 60; frame++)
        {
            Frame();
            lowestForward = System.Math.Min(lowestForward, player.camRoot.forward.z);
        }

        // A forward z near -1 means the root faced fully backward at some frame.
        Assert.True(lowestForward < -0.99f, "the camera root faced backward halfway round");
        Assert.Equal(0f, Establishment.DegRemaining);
        Assert.Equal(0f, Establishment.FlipSpeed);
        Assert.Equal(1f, player.camRoot.forward.z, 4);
        // A third of each whole step before the last, 358.4 degrees in all.
        Assert.Equal(358.4f / 3f, player.rotationVelocity.x, 2);
    }

    /// <summary>
    /// The sign of the velocity decides the direction, and the Move stick counts only at zero
    /// velocity. With neither, the flip goes forward.
    /// </summary>
    [Theory]
    [InlineData(5f, 0f, 8f)]   // moving forward
    [InlineData(-5f, 0f, -8f)] // moving back
    [InlineData(0f, -1f, -8f)] // standing, the Move stick back
    [InlineData(0f, 0f, 8f)]   // standing still
    public void JumpPicksTheDirectionFromVelocityThenTheMoveStick(float velocity, float stick, float flip)
    {
        player.trueVelocity = new Vector3(0f, 0f, velocity);
        InputManager.GetVector("Move").vector = new Vector2(0f, stick);

        player.Jump();

        Assert.Equal(flip, Establishment.FlipVector.x);
        Assert.Equal(360f, Establishment.DegRemaining);
        Assert.Equal(1f, Establishment.FlipSpeed);
    }

    [Fact]
    public void JumpMidFlipKeepsTheDirectionAndAddsATurn()
    {
        player.trueVelocity = new Vector3(0f, 0f, 5f);
        player.Jump();
        Frame();
        // This is what is left after one frame, and the second jump adds to it.
        float left = Establishment.DegRemaining;

        player.trueVelocity = new Vector3(0f, 0f, -5f);
        player.Jump();

        // The second jump's backward velocity is ignored, and the speed rises from 1 to 2.
        Assert.Equal(8f, Establishment.FlipVector.x);
        Assert.Equal(left + 360f, Establishment.DegRemaining);
        Assert.Equal(2f, Establishment.FlipSpeed);
    }

    /// <summary>
    /// addJump 1 adds a second turn. The boost adds a forward turn only at 0.1 or more and only
    /// while crouched, and this reverses the backward flip.
    /// </summary>
    [Theory]
    [InlineData(1f, 0f, false, 720f, -8f)]  // addJump 1: two turns
    [InlineData(0f, 0.1f, true, 720f, 8f)]  // crouched on the ground with the boost: a forward turn more
    [InlineData(0f, 0.09f, true, 360f, -8f)] // the boost under 0.1 adds none
    [InlineData(0f, 0.1f, false, 360f, -8f)] // standing, the boost adds none
    public void BuffsAddTurns(float addJump, float addJumpBoost, bool crouching, float degrees, float flip)
    {
        player.trueVelocity = new Vector3(0f, 0f, -5f);
        player.grounded = true;
        player.crouching = crouching;
        player.buffs["addJump"] = addJump;
        player.buffs["addJumpBoost"] = addJumpBoost;

        player.Jump();

        Assert.Equal(degrees, Establishment.DegRemaining);
        Assert.Equal(flip, Establishment.FlipVector.x);
    }

    /// <summary>
    /// A hanging jump adds a turn and speed only while under 220 degrees are queued, so 219 becomes
    /// 579.
    /// </summary>
    [Theory]
    [InlineData(220f, 220f, 1f)] // enough queued: total and speed stay
    [InlineData(219f, 579f, 2f)] // less: the jump adds its turn
    public void JumpWhileHangingAddsNothingPastTwoHundredTwentyDegrees(float queued, float degrees, float speed)
    {
        FlipUnderWay(queued);
        player.hanging = true;

        player.Jump();

        Assert.Equal(degrees, Establishment.DegRemaining);
        Assert.Equal(speed, Establishment.FlipSpeed);
    }

    [Fact]
    public void OnTheGroundMoreThanHalfATurnLeftIsFinishedTheShortWay()
    {
        FlipUnderWay(270f);
        player.grounded = true;

        Frame();

        // The speed grows by 64/60 and reverses; 90 degrees left, less this frame's step.
        float speed = -(1f + 64f / 60f);
        Assert.Equal(speed, Establishment.FlipSpeed, 4);
        // Worked through, the speed is about -2.067, the step is 8 × 2.067 × 64/60 ≈ 17.64, and
        // about 72.36 degrees remain.
        Assert.Equal(90f - 8f * -speed * 64f / 60f, Establishment.DegRemaining, 3);
        Assert.True(player.camRoot.forward.y > 0f, "the camera root turned backward, up");
    }

    [Fact]
    public void OnTheGroundTheLastStepIsClampedAndTheFlipEnds()
    {
        FlipUnderWay(3f);
        player.grounded = true;
        // Pitching 357 first means the last 3 degrees bring the root back level.
        player.camRoot.Rotate(357f, 0f, 0f);

        Frame();

        Assert.Equal(0f, Establishment.DegRemaining);
        Assert.Equal(0f, Establishment.FlipSpeed);
        Assert.Equal(1f, player.camRoot.forward.z, 4);
        // The end of a flip also clears the root's pitch velocity.
        Assert.Equal(0f, player.rotationVelocity.x);
    }
}
