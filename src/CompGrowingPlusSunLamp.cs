/*
 * Gives buildings with this comp a saved Always On toggle and forces their schedule to allow power
 * while it is set. The gizmo flips the flag, and a postfix on the schedule's Allowed getter reads
 * it on every call.
 */
using RimWorld;
using System.Collections.Generic;
using Verse;

namespace Weltatra.GrowingPlus
{
    public class CompProperties_GrowingPlusSunLamp : CompProperties
    {
        public CompProperties_GrowingPlusSunLamp()
        {
            compClass = typeof(CompGrowingPlusSunLamp);
        }
    }

    public class CompGrowingPlusSunLamp : ThingComp
    {
        /// <summary>
        /// Starts as true, so a newly built lamp overrides its schedule until toggled off.
        /// </summary>
        public bool AlwaysOn = true;

        public override void PostExposeData()
        {
            base.PostExposeData();
            // The default of true matches the field, so a save without this key loads as on.
            Scribe_Values.Look(ref AlwaysOn, "alwaysOn", true, false);
        }

        private bool AlwaysOnValue()
        {
            return AlwaysOn;
        }

        private void ToggleAlwaysOn()
        {
            AlwaysOn = !AlwaysOn;
        }

        public override IEnumerable<Gizmo> CompGetGizmosExtra()
        {
            yield return new Command_Toggle
            {
                defaultLabel = "Always On",
                defaultDesc = "If enabled, this trade sun lamp is always a valid trade source, similar to the grow lamp.",
                icon = parent.def.uiIcon,
                isActive = AlwaysOnValue,
                toggleAction = ToggleAlwaysOn
            };
        }
    }

    [HarmonyLib.HarmonyPatch(typeof(CompSchedule))]
    [HarmonyLib.HarmonyPatch("get_Allowed")]
    public static class Patch_SunLampScheduleOverride
    {
        private static void Postfix(CompSchedule __instance, ref bool __result)
        {
            CompGrowingPlusSunLamp comp = __instance.parent.TryGetComp<CompGrowingPlusSunLamp>();
            // Only raises the result to true; with the toggle off, the schedule's own answer
            // stands.
            if (comp != null && comp.AlwaysOn)
            {
                __result = true;
            }
        }
    }
}
