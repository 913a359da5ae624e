/*
 * Wound overlays are hidden by Harmony prefixes that the static constructor attaches once at load.
 * Each target is looked up, patched only if found, and logged. MuteCanDraw makes the wound
 * worker's check answer false, while MuteBoolean skips the other two draw calls outright.
 */
using System;
using System.Reflection;
using HarmonyLib;
using RimWorld;
using Verse;

namespace ZensaBex
{
    [StaticConstructorOnStartup]
    public static class BandageVanisher
    {
        static BandageVanisher()
        {
            Harmony harmony = new Harmony("examplemodder.prilarex.bandagepatch");
            
            try
            {
                // Target 1: The core worker that calculates if a wound should be rendered
                MethodInfo canDrawNow = AccessTools.Method(typeof(PawnRenderNodeWorker_OverlayWounds), "CanDrawNow");
                // AccessTools returns null for a method it cannot find, so a missing target is
                // skipped rather than patched.
                if (canDrawNow != null)
                {
                    // The string must match the prefix's name exactly, and both flags are needed
                    // because the prefix is private and static.
                    MethodInfo muteCanDraw = typeof(BandageVanisher).GetMethod("MuteCanDraw", BindingFlags.Static | BindingFlags.NonPublic);
                    harmony.Patch(canDrawNow, prefix: new HarmonyMethod(muteCanDraw));
                    Log.Message("[Bandage Patch] Hooked PawnRenderNodeWorker_OverlayWounds.CanDrawNow");
                }

                // Target 2: The overlay drawer that triggers the bandage textures
                MethodInfo wounds = AccessTools.Method(typeof(PawnOverlayDrawer), "DrawWounds");
                if (wounds != null)
                {
                    MethodInfo muteWounds = typeof(BandageVanisher).GetMethod("MuteBoolean", BindingFlags.Static | BindingFlags.NonPublic);
                    harmony.Patch(wounds, prefix: new HarmonyMethod(muteWounds));
                    Log.Message("[Bandage Patch] Hooked PawnOverlayDrawer.DrawWounds");
                }

                // Target 3: Head overlay bypass for full bandage coverage elimination
                MethodInfo headOverlays = AccessTools.Method("Verse.PawnHeadOverlays:DrawHeadOverlays");
                if (headOverlays != null)
                {
                    MethodInfo muteHeadWounds = typeof(BandageVanisher).GetMethod("MuteBoolean", BindingFlags.Static | BindingFlags.NonPublic);
                    harmony.Patch(headOverlays, prefix: new HarmonyMethod(muteHeadWounds));
                    Log.Message("[Bandage Patch] Hooked Verse.PawnHeadOverlays:DrawHeadOverlays");
                }

                // This runs even when some targets were not found, so it does not confirm that all
                // three hooks are attached.
                Log.Message("[Bandage Patch] Absolute Authority Visual Integrity — ACTIVE.");
            }
            catch (Exception ex)
            {
                // All three targets share this try, so an exception leaves every later target
                // unpatched.
                Log.Error("[Bandage Patch] CRITICAL FAILURE: " + ex.Message);
            }
        }

        // Target 1: ref bool __result = false mutes the dangerous boolean flow directly
        private static bool MuteCanDraw(ref bool __result)
        {
            // The original is skipped, so the caller receives this value and CanDrawNow reports
            // false.
            __result = false;
            return false; // Short-circuits the original drawer logic
        }

        // Target 2 & Target 3: Suppresses visual rendering calls natively
        private static bool MuteBoolean()
        {
            // Returning false makes Harmony skip the original. If that method returns a value, the
            // caller gets the type's default.
            return false; // Short-circuits the rendering calls natively
        }
    }
}
