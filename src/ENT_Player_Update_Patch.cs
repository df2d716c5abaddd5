/*
 * Harmony postfix on ENT_Player.Update that plays out the flip queued by the Jump prefix. Each
 * frame it rotates camRoot by FlipVector times FlipSpeed, scaled by deltaTime and MagicNumber, and
 * subtracts the turned degrees from DegRemaining. On the ground the flip is cut to the nearest
 * upright. When nothing remains, the state is cleared and camera pitch undone.
 */
using System;
using HarmonyLib;
using GalraVik; // Establishment

[HarmonyPatch(typeof(ENT_Player), "Update")]
public class ENT_Player_Update_Patch
{
    [HarmonyPostfix]
    public static void Flipper(ENT_Player __instance)
    {
        // Copied every frame, flip or not, for Inventory_Patch to read.
        Establishment.camRotation = __instance.cam.transform.rotation;

        if (Establishment.DegRemaining > 0f)
        {
            if (__instance.IsGrounded(false))
            {
                // Speed grows while grounded; at 60 fps each frame multiplies it by about 2.07 (1
                // + 64/60).
                Establishment.FlipSpeed *=
                    1f + UnityEngine.Time.deltaTime * Establishment.MagicNumber;
                // Whole turns are dropped, leaving only the part of the current one.
                Establishment.DegRemaining %= 360f;

                // With over half a turn left, going back is shorter: 270 becomes 90 the other way.
                // The 0.01 test keeps a reversed, negative speed from flipping again.
                if (Establishment.DegRemaining > 180f && Establishment.FlipSpeed > 0.01)
                {
                    Establishment.FlipSpeed *= -1f;
                    Establishment.DegRemaining = 360f - Establishment.DegRemaining;
                }
            }

            // Decide partial vs full flip
            if (Math.Abs(
                    (Establishment.FlipVector.x + Establishment.FlipVector.y) *
                     Establishment.FlipSpeed) *
                    UnityEngine.Time.deltaTime *
                    Establishment.MagicNumber
                <= Establishment.DegRemaining)
            {
                // Full step: this frame's step fits in what remains, e.g. x 8, speed 1, 60 fps
                // gives about 8.5 degrees.
                __instance.camRoot.transform.Rotate(
                    UnityEngine.Time.deltaTime *
                    Establishment.MagicNumber *
                    Establishment.FlipVector *
                    Establishment.FlipSpeed);

                Establishment.DegRemaining -=
                    UnityEngine.Time.deltaTime *
                    Establishment.MagicNumber *
                    Math.Abs(
                        (Establishment.FlipVector.x + Establishment.FlipVector.y) *
                        Establishment.FlipSpeed);

                // The player's rotation velocity receives a third of the same step.
                __instance.AddRotationVelocity(
                    UnityEngine.Time.deltaTime *
                    Establishment.MagicNumber *
                    Establishment.FlipVector *
                    Establishment.FlipSpeed /
                    3f);
            }
            else
            {
                // Final step: each axis is clamped to plus or minus DegRemaining and given the
                // sign of FlipSpeed, so the turn stops at the target.
                __instance.camRoot.transform.Rotate(
                    UnityEngine.Time.deltaTime *
                    Establishment.MagicNumber *
                    Establishment.Clamp(
                        Establishment.FlipVector.x,
                        Establishment.DegRemaining * -1f,
                        Establishment.DegRemaining) *
                    (Establishment.FlipSpeed / Math.Abs(Establishment.FlipSpeed)),
                    UnityEngine.Time.deltaTime *
                    Establishment.Clamp(
                        Establishment.FlipVector.y,
                        Establishment.DegRemaining * -1f,
                        Establishment.DegRemaining) *
                    (Establishment.FlipSpeed / Math.Abs(Establishment.FlipSpeed)),
                    0f);

                // The same clamped amounts are taken off, bringing DegRemaining to about zero.
                Establishment.DegRemaining -=
                    UnityEngine.Time.deltaTime *
                    Establishment.MagicNumber *
                    Math.Abs(
                        Establishment.Clamp(
                            Establishment.FlipVector.x,
                            Establishment.DegRemaining * -1f,
                            Establishment.DegRemaining) +
                        Establishment.Clamp(
                            Establishment.FlipVector.y,
                            Establishment.DegRemaining * -1f,
                            Establishment.DegRemaining));
            }

            // Remainders under 0.005 count as done; rotating by minus the current x Euler angle
            // levels the camera pitch.
            if (Math.Round(Establishment.DegRemaining, 2) <= 0.0)
            {
                Establishment.FlipSpeed = 0f;
                Establishment.DegRemaining = 0f;
                __instance.camRoot.transform.Rotate(
                    -1f * __instance.camRoot.transform.rotation.eulerAngles.x,
                    0f,
                    0f);
            }
        }
    }
}
