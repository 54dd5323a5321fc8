/*
 * Harmony prefix clearing BaseAI.AvoidFire's superAfraid argument for tamed characters; returning
 * void, it still lets the original method run.
 */
using HarmonyLib;
using UnityEngine;

namespace TordeRia.UnfrightenTamedAnimals {
  [HarmonyPatch]
  public static class DefaultPatch {
    [HarmonyPatch(typeof(BaseAI), "AvoidFire")]
    [HarmonyPrefix]
    public static void BaseAI_AvoidFire(ref bool superAfraid, Character ___m_character) {
      if (___m_character.IsTamed()) {
        superAfraid = false;
      }
    }
  }
}
