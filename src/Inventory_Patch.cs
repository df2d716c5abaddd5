using System;
using HarmonyLib;
using GalraVik;
using UnityEngine;

[HarmonyPatch(typeof(Inventory), "Update")]
public class Inventory_Patch
{
    /// <summary>
    /// Yaw slack in degrees the panel allows before following the camera.
    /// </summary>
    private static float Ylimit = 45f;
    private static float Ychange;
    private static Quaternion PrevRotation = Establishment.camRotation;

    [HarmonyPostfix]
    public static void Inventory_Mover(Inventory __instance)
    {
        if (__instance.showingInventory)
        {
            __instance.inventory.transform.rotation = PrevRotation;

            // Yaw is compared in 0..360 degrees, so a gap that crosses 0 reads as close to 360
            // rather than its short way round.
            if (Math.Abs(Establishment.camRotation.eulerAngles.y - __instance.inventory.transform.eulerAngles.y) > Ylimit)
            {
                // Turns the panel just enough to bring the gap back to Ylimit: camera 100, panel
                // 40 gives 60 - 45 = 15.
                Ychange = Establishment.camRotation.eulerAngles.y - __instance.inventory.transform.eulerAngles.y -
                          Ylimit * Math.Sign(Establishment.camRotation.eulerAngles.y - __instance.inventory.transform.eulerAngles.y);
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
            // While hidden the panel pose tracks the camera, so it reopens facing the view.
            PrevRotation = Establishment.camRotation;
        }
    }
}
