/*
 * BepInEx plugin that applies DefaultPatch's Harmony patches in Awake and removes them in
 * OnDestroy.
 */
using BepInEx;
using HarmonyLib;

namespace TordeRia.UnfrightenTamedAnimals {
  [BepInPlugin("TordeRia.UnfrightenTamedAnimals", "Unfrighten Tamed Animals", "0.0.1")]
  public class Plugin : BaseUnityPlugin {

    private Harmony __Harmony = null;

    public void Awake() {
      // Kept so OnDestroy can undo these patches.
      __Harmony = Harmony.CreateAndPatchAll(typeof(DefaultPatch));
    }
    public void OnDestroy() {
      __Harmony.UnpatchSelf();
    }
  }
}
