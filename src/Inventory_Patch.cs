/*
 * While the inventory shows, the panel keeps last frame's rotation and turns toward the camera's
 * yaw only once they differ by more than 45 degrees. It trails the view like a leash. When hidden,
 * it resets to the camera.
 */
using System;
using HarmonyLib;
using GalraVik;
using UnityEngine;

[HarmonyPatch(typeof(Inventory), "Update")]
public class Inventory_Patch
{
    private static float Ylimit = 45f;
    private static float Ychange;
    /// <summary>
    /// Set once at class load; the else branch refreshes it.
    /// </summary>
    private static Quaternion PrevRotation = Establishment.camRotation;

    [HarmonyPostfix]
    public static void Inventory_Mover(Inventory __instance)
    {
        if (__instance.showingInventory)
        {
            __instance.inventory.transform.rotation = PrevRotation;

            // The yaw gap is taken the short way round, in -180..180 degrees, so one that crosses 0
            // stays small.
            float gap = (Establishment.camRotation.eulerAngles.y - __instance.inventory.transform.eulerAngles.y + 540f) % 360f - 180f;
            if (Math.Abs(gap) > Ylimit)
            {
                // Only the excess is turned, e.g. a gap of 60 turns 15 and a gap of -50 turns -5.
                Ychange = gap - Ylimit * Math.Sign(gap);
            }
            else
            {
                Ychange = 0f;
            }

            __instance.inventory.transform.Rotate(0f, Ychange, 0f);
            PrevRotation = __instance.inventory.transform.rotation;
        }
        else
        {
            Ychange = 0f;
            // So the panel opens at the camera's current rotation.
            PrevRotation = Establishment.camRotation;
        }
    }
}
