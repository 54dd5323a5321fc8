/*
 * Loads as a BepInEx plugin that applies the DefaultPatch patches, reads two config entries into
 * static properties that the patch reads on every removal, and removes its patches when destroyed.
 */
using BepInEx;
using BepInEx.Logging;
using HarmonyLib;
using UnityEngine;

namespace TordeRia.RemoveTerrainModifiers
{
    [BepInPlugin("TordeRia.RemoveTerrainModifiers", "Remove Terrain Modifiers", "0.1.0")]
    public class Plugin : BaseUnityPlugin
    {
        private const string ConfigSectionName = "RemoveTerrainModifiers";

        /// <summary>
        /// Holds the patch instance so that OnDestroy undoes only these patches.
        /// </summary>
        private Harmony __Harmony;

        public static ManualLogSource Log { get; private set; }
        public static float Radius { get; private set; }
        public static KeyCode KeyCode { get; private set; }

        public void Awake()
        {
            Logger.LogDebug("Misc: Awake");

            __Harmony = Harmony.CreateAndPatchAll(typeof(DefaultPatch));

            Log = Logger;

            // A negative configured radius is clamped, so -2 becomes 0.
            Radius = Mathf.Max(0, Config.Bind(ConfigSectionName, nameof(Radius), 4f, "Removal radius.").Value);
            // Both values are read once at load, so later config edits aren't seen until the next
            // load.
            KeyCode = Config.Bind(ConfigSectionName, nameof(KeyCode), KeyCode.LeftShift, "KeyCode of a key to hold along with your deconstruction key (can be set to None to use just the deconstruction key).").Value;
        }

        public void OnDestroy()
            => __Harmony.UnpatchSelf();
    }
}
