/*
 * Applies the mod's patches, builds a lamp whose properties type comes from the Class attribute of
 * the single li in Patches/SunLamp.xml, and prints what the toggle, a save and load, and a
 * hydroponic grower change.
 */
#:property PublishAot=false
#:project ../src/GrowingPlus.csproj
using System.Xml.Linq;
using RimWorld;
using Verse;
using Weltatra.GrowingPlus;

new GrowingPlusMod(new ModContentPack());
var lampProps = Type.GetType(XDocument.Load("Patches/SunLamp.xml").Descendants("li").Single().Attribute("Class")!.Value + ", GrowingPlus")!;
var lamp = new ThingWithComps { def = new() { comps = {
    new() { compClass = typeof(CompSchedule) }, (CompProperties)Activator.CreateInstance(lampProps)! } } };
lamp.InitializeComps();
var schedule = lamp.TryGetComp<CompSchedule>();
var comp = lamp.TryGetComp<CompGrowingPlusSunLamp>();
Console.WriteLine($"Schedule says no, Allowed: {schedule.Allowed}");
((Command_Toggle)comp.CompGetGizmosExtra().Single()).toggleAction();
Console.WriteLine($"Toggled off, Allowed: {schedule.Allowed}");
comp.PostExposeData();
// loading is static, so the next PostExposeData reads the saved false back over the true set
// below.
Scribe_Values.loading = true;
comp.AlwaysOn = true;
comp.PostExposeData();
Console.WriteLine($"Saved and loaded, AlwaysOn: {comp.AlwaysOn}");

var map = new Map();
map.thingGrid.things.Add(new Building_PlantGrower { def = new() { building = new() { sowTag = "Hydroponic" } } });
// The grower sits at the default x of 0, so only Rests(0) shares its cell.
bool Rests(int x) => new Plant { resting = true, Spawned = true, MapHeld = map, Position = new IntVec3 { x = x } }.Resting;
Console.WriteLine($"Hydroponic plant rests: {Rests(0)}");
Console.WriteLine($"Bare-ground plant rests: {Rests(1)}");
