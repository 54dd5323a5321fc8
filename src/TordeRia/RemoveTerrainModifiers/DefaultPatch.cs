/*
 * Lets a player remove player-made levelling and smoothing terrain modifiers by using the normal
 * removal action on bare ground. It does this with a Harmony prefix on Player.RemovePiece, which
 * reads the key, radius and logger that Plugin sets. Returning true hands control back to the
 * game's own removal, and returning false replaces it.
 */
using HarmonyLib;
using System.Collections.Generic;
using UnityEngine;

namespace TordeRia.RemoveTerrainModifiers
{
    [HarmonyPatch]
    public static class DefaultPatch
    {
        [HarmonyPatch(typeof(Player), nameof(Player.RemovePiece)), HarmonyPrefix]
        public static bool RemovePiece(Player __instance)
        {
            // When KeyCode is None the key check is skipped; otherwise, if the key isn't held, the
            // game removes pieces as usual.
            if ((Plugin.KeyCode != KeyCode.None) && !Input.GetKey(Plugin.KeyCode))
                return true;

            // Casts up to 50 units from the camera with the player's removal mask, and a miss
            // falls back to the game's code.
            if (!Physics.Raycast(GameCamera.instance.transform.position, GameCamera.instance.transform.forward, out var raycastHit, 50f, __instance.m_removeRayMask))
                return true;

            // Reach is measured from the player's eye, not from the camera.
            if (Vector3.Distance(raycastHit.point, __instance.m_eye.position) > __instance.m_maxPlaceDistance)
                return true;

            // Only bare terrain, meaning a Heightmap collider with no Piece above it, is handled
            // here.
            if ((raycastHit.collider.GetComponentInParent<Piece>() != null) || !raycastHit.collider.GetComponent<Heightmap>())
                return true;

            var modifiers = new List<TerrainModifier>();
            // Reflection calls the non-public static GetModifiers, which fills the list with
            // modifiers within Radius of the hit point.
            typeof(TerrainModifier).GetMethod("GetModifiers", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).Invoke(null, new object[] { raycastHit.point, Plugin.Radius, modifiers, null });
            Plugin.Log.LogDebug($"modifiers: {modifiers.Count}");
            foreach (var modifier in modifiers)
                if (modifier.m_playerModifiction)
                    if (modifier.m_level || modifier.m_smooth)
                    {
                        var netView = modifier.GetComponent<ZNetView>();
                        if (netView == null)
                            continue;
                        // With WearNTear, its own Remove runs; otherwise ownership is claimed
                        // first, then resources drop and the networked object is destroyed.
                        var wearNTear = modifier.GetComponent<WearNTear>();
                        if (wearNTear)
                            wearNTear.Remove();
                        else
                        {
                            netView.ClaimOwnership();
                            modifier.GetComponent<Piece>()?.DropResources();
                            ZNetScene.instance.Destroy(modifier.gameObject);
                        }
                    }

            // The game's RemovePiece is skipped even when no modifier was found.
            return false;
        }
    }
}
