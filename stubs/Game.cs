/*
 * A plain stand-in for the game's assemblies, not the game: only the members that src/ calls.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Verse;

namespace UnityEngine { public class Texture2D { } }

namespace Verse
{
    public class ModContentPack { }
    public abstract class Mod { public Mod(ModContentPack content) { } }
    public class CompProperties { public Type compClass; }
    public class BuildingProperties { public string sowTag; }
    public struct IntVec3 { public int x; }
    public class Map { public ThingGrid thingGrid = new(); }
    public class Gizmo { }

    public class ThingDef { public Texture2D uiIcon; public BuildingProperties building; public List<CompProperties> comps = new(); }

    public class ThingGrid
    {
        public List<Thing> things = new();
        public IEnumerable<Thing> ThingsAt(IntVec3 c) => things.FindAll(t => t.Position.Equals(c));
    }

    public class Thing { public ThingDef def; public IntVec3 Position; public Map MapHeld; public bool Spawned; }

    public class ThingWithComps : Thing
    {
        List<ThingComp> comps;

        public void InitializeComps()
        {
            comps = def.comps.ConvertAll(props => (ThingComp)Activator.CreateInstance(props.compClass));
            comps.ForEach(comp => comp.parent = this);
        }

        public T TryGetComp<T>() where T : ThingComp => comps.Find(comp => comp is T) as T;
    }

    public abstract class ThingComp
    {
        public ThingWithComps parent;
        public virtual void PostExposeData() { }
        public virtual IEnumerable<Gizmo> CompGetGizmosExtra() => new Gizmo[0];
    }

    public class Command_Toggle : Gizmo
    {
        public string defaultLabel, defaultDesc;
        public Texture2D icon;
        public Func<bool> isActive;
        public Action toggleAction;
    }

    public static class Scribe_Values
    {
        public static Dictionary<string, object> saved = new();
        public static bool loading;

        /// <summary>
        /// The game skips saving a value equal to defaultValue unless forceSave is set; this stub
        /// saves every value and ignores forceSave.
        /// </summary>
        public static void Look<T>(ref T value, string label, T defaultValue, bool forceSave)
        {
            if (!loading) saved[label] = value;
            else value = saved.TryGetValue(label, out var read) ? (T)read : defaultValue;
        }
    }
}

namespace RimWorld
{
    public class CompSchedule : ThingComp { public bool allowed; public bool Allowed => allowed; }
    /// <summary>
    /// Resting just returns the field here, unlike the game, which derives it from the local time
    /// of day.
    /// </summary>
    public class Plant : ThingWithComps { public bool resting; public bool Resting => resting; }
    public class Building_PlantGrower : ThingWithComps { }
}
