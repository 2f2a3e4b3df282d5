/*
 * On mod load, applies every Harmony patch class declared in this assembly.
 */
using HarmonyLib;
using UnityEngine;
using Verse;

namespace Weltatra.GrowingPlus
{
    public class GrowingPlusMod : Mod
    {
        public GrowingPlusMod(ModContentPack content) : base(content)
        {
            new Harmony("Weltatra.GrowingPlus").PatchAll();
        }
    }
}
