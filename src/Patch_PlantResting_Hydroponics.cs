/*
 * Keeps plants on a hydroponic grower growing through the rest period. A Harmony postfix runs
 * after the game's Resting getter and only turns a true result into false, never the reverse.
 */
using HarmonyLib;
using RimWorld;
using System.Collections.Generic;
using Verse;

namespace Weltatra.GrowingPlus
{
    [HarmonyPatch(typeof(Plant))]
    [HarmonyPatch("get_Resting")]
    public static class Patch_PlantResting_Hydroponics
    {
        private static void Postfix(Plant __instance, ref bool __result)
        {
            // Plants already awake are left as they are, which also skips the cell scan.
            if (!__result) return;
            if (!__instance.Spawned) return;

            Map map = __instance.MapHeld;
            if (map == null) return;

            ThingGrid grid = map.thingGrid;
            if (grid == null) return;

            List<Thing> things = new List<Thing>(grid.ThingsAt(__instance.Position));

            for (int i = 0; i < things.Count; i++)
            {
                Building_PlantGrower grower = things[i] as Building_PlantGrower;
                if (grower != null)
                {
                    // Matches by sow tag, so any grower def tagged Hydroponic counts.
                    if (grower.def.building != null && grower.def.building.sowTag == "Hydroponic")
                    {
                        __result = false;
                        return;
                    }
                }
            }
        }
    }
}
