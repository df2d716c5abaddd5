/*
 * Checks that loading the plug-in leaves Harmony patches owned by its ID on Jump, on both Update
 * methods and on HideInventory.
 */
using HarmonyLib;
using Xunit;

public class LoadTest : GameTest
{
    [Fact]
    public void AwakePatchesTheGamesMethods()
    {
        foreach (var method in new[]
        {
            typeof(ENT_Player).GetMethod("Jump"), typeof(ENT_Player).GetMethod("Update"),
            typeof(Inventory).GetMethod("Update"), typeof(Inventory).GetMethod("HideInventory"),
        })
        {
            Assert.Contains("com.selvolin.galravik", Harmony.GetPatchInfo(method).Owners);
        }
    }
}
