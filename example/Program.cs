// Plays the game engine's part: takes name=value arguments as the map's variables (seed=N seeds RandInt), sets up
// the players from the scenario, runs the map script and prints the stand-in's record of what it built.
using System;
using System.Collections.Generic;
using System.Linq;

RMScript map = new RMScript();
foreach (string arg in args)
{
	string[] pair = arg.Split('=', 2);
	if (pair[0] == "seed")
		map.Random = new Random(int.Parse(pair[1]));
	else
		map.Variables[pair[0]] = pair[1];
}
string scenario = map.VariableGet("scenarioFile", "Shared/Shared_BuildArmy");
if (scenario != "")
	map.LoadPlayers(scenario);
map.Main();

foreach (string status in map.Status)
	Console.WriteLine("Status: " + status);
foreach (string info in map.Infos)
	Console.WriteLine("Info: " + info);
foreach (Area area in map.AreasBuilt)
	Console.WriteLine("Area " + area.Name + ": " + (area.Settings.GetValueOrDefault("Mix") ?? area.Settings.GetValueOrDefault("TerrainType")));
foreach (Unit unit in map.Units)
	Console.WriteLine($"Unit {unit.Id} {unit.Proto} ({unit.Name}) player {unit.Owner} at {unit.X:0.#},{unit.Z:0.#}");
foreach (Army army in map.Armies)
	Console.WriteLine($"Army {army.Id} {army.Name} player {army.Player}: units {string.Join(" ", army.Units)}");
foreach (Trigger trigger in map.Triggers)
{
	Console.WriteLine($"Trigger {trigger.Id} {trigger.Name}: active {trigger.Active}, immediate {trigger.RunImmediately}, loop {trigger.Loop}, priority {trigger.Priority}, options {trigger.Option1} {trigger.Option2}");
	foreach (Step condition in trigger.Conditions)
		Console.WriteLine("  if " + condition);
	foreach (Step effect in trigger.Effects)
		Console.WriteLine("  do " + effect);
}
foreach (var replacement in map.Replacements)
	Console.WriteLine("Replacement " + replacement.Key + " -> " + replacement.Value);
foreach (Step tech in map.Techs)
	Console.WriteLine("Tech " + tech);
