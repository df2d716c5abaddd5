/*
 * BepInEx plugin entry point; Awake stores the logger and applies every Harmony patch class in
 * this assembly through PatchAll.
 */
using BepInEx;
using BepInEx.Logging;
using HarmonyLib;

namespace Selvolin.RendaliaCoolPerks
{
    [BepInPlugin("com.selvolin.galravik", "Aura_Farming", "1.0.0")]
    public sealed class Plugin : BaseUnityPlugin
    {
        internal static ManualLogSource Log;

        private void Awake()
        {
            Log = Logger;

            var harmony = new Harmony("com.selvolin.galravik");
            harmony.PatchAll();

            Logger.LogInfo("GalraVik loaded.");
        }
    }
}
