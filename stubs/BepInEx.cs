// Stand-in for the BepInEx mod loader, which cannot be had here: the plug-in attribute, the base
// class and its logger, writing to the console.
using System;

namespace BepInEx
{
    [AttributeUsage(AttributeTargets.Class)]
    public class BepInPlugin : Attribute
    {
        public string Name;

        public BepInPlugin(string GUID, string Name, string Version) => this.Name = Name;
    }

    public class BaseUnityPlugin : UnityEngine.MonoBehaviour
    {
        protected Logging.ManualLogSource Logger { get; }

        protected BaseUnityPlugin() =>
            Logger = new Logging.ManualLogSource(((BepInPlugin)Attribute.GetCustomAttribute(GetType(), typeof(BepInPlugin))).Name);
    }
}

namespace BepInEx.Logging
{
    public class ManualLogSource
    {
        public string SourceName;

        public ManualLogSource(string sourceName) => SourceName = sourceName;

        public void LogInfo(object data) => Console.WriteLine($"[Info: {SourceName}] {data}");
    }
}
