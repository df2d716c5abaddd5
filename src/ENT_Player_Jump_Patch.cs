/*
 * Harmony prefix on ENT_Player.Jump that queues a camera flip by writing the shared Establishment
 * fields, which the Update postfix then plays out. A direction is picked only when no flip is
 * pending. Each jump then adds turn degrees and one unit of flip speed.
 */
using System;
using HarmonyLib;
using GalraVik; // Establishment

[HarmonyPatch(typeof(ENT_Player), "Jump")]
public class ENT_Player_Jump_Patch
{
    private static float DotProduct;

    [HarmonyPrefix]
    private static void VectorDecider(ENT_Player __instance)
    {
        UnityEngine.Debug.Log("addJumpBoost: " + ENT_Player.GetPlayer().GetBuffMaxBetweenPlayerAndHands("addJumpBoost", false).ToString());
        UnityEngine.Debug.Log("Jump");
        UnityEngine.Debug.Log("move vector: " + InputManager.GetVector("Move").vector.ToString());

        if (Establishment.DegRemaining <= 0f)
        {
            // Dot product of velocity with camera forward
            DotProduct = UnityEngine.Vector3.Dot(
                __instance.GetTrueVelocity(),
                __instance.camRoot.transform.forward);

            // Forward (+8) unless the rounded dot is negative, or it rounds to zero while Move
            // points back; e.g. dot 0.3 rounds to 0 and Move.y -1 gives -8.
            if (Math.Round(DotProduct) >= 0.0 && !(Math.Round(DotProduct) <= 0.0 && InputManager.GetVector("Move").vector.y < 0f))
            {
                Establishment.FlipVector = new UnityEngine.Vector3(8f, 0f, 0f);
            }
            else
            {
                Establishment.FlipVector = new UnityEngine.Vector3(-8f, 0f, 0f);
            }

            // A grounded crouch jump with addJumpBoost at least 0.1 adds an extra turn and forces
            // the forward sign.
            if (!__instance.IsHanging()
                && __instance.IsCrouching()
                && __instance.IsGrounded(true)
                && ENT_Player.GetPlayer().GetBuffMaxBetweenPlayerAndHands("addJumpBoost", false) >= 0.1)
            {
                Establishment.DegRemaining += 360f;
                Establishment.FlipVector = new UnityEngine.Vector3(
                    Math.Abs(Establishment.FlipVector.x),
                    0f,
                    0f);
            }
        }

        // This undoes the unconditional addition below, so a hanging jump with 220 or more degrees
        // queued adds nothing.
        if (__instance.IsHanging()
            && Establishment.DegRemaining >= 220f)
        {
            Establishment.FlipSpeed -= 1f;
            Establishment.DegRemaining -=
                360 * (1 + (int)ENT_Player.GetPlayer().GetBuffMaxBetweenPlayerAndHands("addJump", false));
        }

        // Turns added are 1 plus the truncated addJump buff, e.g. 1.5 gives 720 degrees.
        Establishment.FlipSpeed += 1f;
        Establishment.DegRemaining +=
            360 * (1 + (int)ENT_Player.GetPlayer().GetBuffMaxBetweenPlayerAndHands("addJump", false));
    }
}
