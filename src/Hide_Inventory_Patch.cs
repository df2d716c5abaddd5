/*
 * Postfix on HideInventory that reopens the inventory unless the camera faces within 75 degrees of
 * the panel's forward, or the Inventory button went down or up this frame.
 */
using HarmonyLib;
using UnityEngine;

[HarmonyPatch(typeof(Inventory), "HideInventory")]
public class Hide_Inventory_Patch
{
    [HarmonyPostfix]
    public static void InventoryClosureValidityCheck(Inventory __instance)
    {
        bool lookingAtPanel = Vector3.Angle(
            UnityEngine.Camera.main.transform.forward,
            __instance.inventory.forward) <= 75f;

        if ((lookingAtPanel || InputManager.GetButton("Inventory").Down) || InputManager.GetButton("Inventory").Up)
        {
            return;
        }

        __instance.showingInventory = true;
        __instance.inventory.gameObject.SetActive(true);
    }
}
