/*
 * Checks the mod against the stubs: the patch count after loading, that the properties create the
 * sun lamp comp, the toggle gizmo, saving and loading of AlwaysOn, AlwaysOn overriding the
 * schedule, and resting plants being woken only on hydroponic growers.
 */
using System.Linq;
using HarmonyLib;
using RimWorld;
using Verse;
using Weltatra.GrowingPlus;
using Xunit;

public class ModTests
{
    /// <summary>
    /// Constructing the mod once, before any test runs, applies the Harmony patches every test
    /// relies on.
    /// </summary>
    static ModTests() => new GrowingPlusMod(new ModContentPack());

    static ThingWithComps Lamp(bool withComp = true)
    {
        var lamp = new ThingWithComps { def = new() { uiIcon = new() } };
        lamp.def.comps.Add(new CompProperties { compClass = typeof(CompSchedule) });
        // The properties must be in def.comps before InitializeComps, which builds comps only from
        // that list.
        if (withComp) lamp.def.comps.Add(new CompProperties_GrowingPlusSunLamp());
        lamp.InitializeComps();
        return lamp;
    }

    [Fact]
    public void LoadingAppliesBothPatches() => Assert.Equal(2, Harmony.GetAllPatchedMethods().Count());

    [Fact]
    public void PropertiesCreateTheComp() => Assert.NotNull(Lamp().TryGetComp<CompGrowingPlusSunLamp>());

    [Fact]
    public void GizmoTogglesAlwaysOnWithTheDefIcon()
    {
        var lamp = Lamp();
        var toggle = (Command_Toggle)lamp.TryGetComp<CompGrowingPlusSunLamp>().CompGetGizmosExtra().Single();
        toggle.toggleAction();
        Assert.Same(lamp.def.uiIcon, toggle.icon);
        Assert.False(toggle.isActive());
    }

    [Fact]
    public void AlwaysOnIsSavedAndLoaded()
    {
        var comp = new CompGrowingPlusSunLamp { AlwaysOn = false };
        comp.PostExposeData();
        Scribe_Values.loading = true;
        comp.AlwaysOn = true;
        comp.PostExposeData();
        Assert.False(comp.AlwaysOn);
        // With the key gone, Look falls back to its default, which the next assert shows is true.
        Scribe_Values.saved.Remove("alwaysOn");
        comp.PostExposeData();
        Assert.True(comp.AlwaysOn);
    }

    [Fact]
    public void AlwaysOnOverridesTheSchedule()
    {
        var lamp = Lamp();
        var schedule = lamp.TryGetComp<CompSchedule>();
        // The schedule field is still false here, so true comes from AlwaysOn overriding it.
        Assert.True(schedule.Allowed);
        lamp.TryGetComp<CompGrowingPlusSunLamp>().AlwaysOn = false;
        Assert.False(schedule.Allowed);
        schedule.allowed = true;
        Assert.True(schedule.Allowed);
        // Without the sun lamp comp, the unchanged false field shows through.
        Assert.False(Lamp(false).TryGetComp<CompSchedule>().Allowed);
    }

    [Theory]
    [InlineData("Hydroponic", false)]
    [InlineData("Ground", true)]
    public void OnlyHydroponicGrowersWakeRestingPlants(string sowTag, bool rests)
    {
        var plant = new Plant { resting = true, Spawned = true, MapHeld = new Map(), Position = new IntVec3 { x = 1 } };
        plant.MapHeld.thingGrid.things.Add(new Building_PlantGrower { Position = plant.Position, def = new() { building = new() { sowTag = sowTag } } });
        Assert.Equal(rests, plant.Resting);
    }
}
