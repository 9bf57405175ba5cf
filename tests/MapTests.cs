using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;

// Each test runs RMScript.Main() on the engine stand-in, as the example does, and reads the stand-in's record.
public class MapTests
{
	const string Sample = "Shared/Shared_BuildArmy";
	// The prefix of each of the sample's players' civilisation.
	static readonly string[] SamplePrefix = { "", "Gr", "Eg", "No", "Gr" };

	static RMScript Run(string scenario, params string[] variables)
	{
		// Seed 3 makes every RandInt draw and every area offset repeat from run to run, so exact
		// counts and names can be asserted.
		RMScript map = new RMScript { Random = new Random(3) };
		map.Variables["scenarioFile"] = scenario;
		foreach (string variable in variables)
			map.Variables[variable.Split('=')[0]] = variable.Split('=')[1];
		// As in the example, an empty scenario loads no players, which leaves Main to report the
		// failure.
		if (scenario != "")
			map.LoadPlayers(scenario);
		map.Main();
		return map;
	}

	// The sample, with every AI player of the one civilisation and the extra lines.
	static string Scenario(string enemyCiv, string extra = "")
	{
		// Path.Combine returns the second path unchanged when it is rooted, so Load finds this
		// temporary file even though it prefixes AppContext.BaseDirectory. The name has no
		// extension because Load appends ".txt".
		string name = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
		string[] lines = File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, Sample + ".txt"));
		// Extra lines joined with "\n" are written as one string; when Load reads the file back
		// they become separate scenario lines.
		File.WriteAllLines(name + ".txt", lines.Select(l => l.StartsWith("player ai") ? "player ai " + enemyCiv : l).Append(extra));
		return name;
	}

	static bool Inside(RMScript map, Unit unit, string area)
	{
		// The area's centre and half-width are converted to meters, and the unit must lie in the
		// square they span.
		Area a = map.FindArea(area);
		map.GetAreaPosition(a, out float x, out float z);
		float half = map.XFractionToMeters(a.mHalfWidth);
		return Math.Abs(unit.X - x) <= half && Math.Abs(unit.Z - z) <= half;
	}

	/// <summary>
	/// Single throws unless exactly one trigger has the name, so a bare call asserts the trigger is
	/// unique.
	/// </summary>
	static Trigger Named(RMScript map, string name) => map.Triggers.Single(t => t.Name == name);

	static string[] Texts(IEnumerable<Step> steps) => steps.Select(s => s.ToString()).ToArray();

	[Fact]
	public void DefaultRunBuildsTheQuestMap()
	{
		RMScript map = Run(Sample);
		Assert.Equal("Done.", map.Status.Last());
		// The first army belongs to the enemy. SamplePrefix maps players 2 to 4 to their
		// civilisation prefix.
		int enemy = map.Armies[0].Player;
		Assert.InRange(enemy, 2, 4);
		string civ = SamplePrefix[enemy] + "_";
		// Scenario objects take any replacement registered for their proto when they are loaded,
		// so the enemy's buildings carry its prefix.
		Assert.Equal(5, map.Units.Count(u => u.Name == "scenario" && u.Proto.StartsWith(civ + "Bldg_")));
		Assert.Equal("greek_coast_forest", map.AreasBuilt.Single(a => a.Name == "BaseMap").Settings["Mix"]);
		Assert.Equal(61, map.AreasBuilt.Count(a => a.Name.StartsWith("OT_P") && (string)a.Settings["Mix"] == "greek_coast_grass"));
		Assert.Equal(2, map.Units.Count(u => u.Name == "StartCarts" && u.Owner == 1 && Inside(map, u, "Player1")));
		Assert.Single(map.Units, u => u.Name == "Shrine" && u.Owner == 2 && Inside(map, u, "Quest_Area_C"));
		Assert.Equal("QuestVarSet(GT_PlayerTier, 0)", Named(map, "UtilsGT_1001_TRIGGER_TIER").Effects.Single().ToString());
		string[] techs = Texts(Named(map, "UtilsCH_1001_TRIGGER_TECH").Effects);
		Assert.Contains($"TechLineLevel({enemy}, Tower, 4)", techs);
		Assert.Contains($"TechLineLevel({enemy}, Wall, 4)", techs);
		Step health = Named(map, "UtilsCT_1001_TRIGGER_HEALTH").Effects.Single();
		Assert.Equal(new object[] { enemy, "Eg_Cav_WarElephant", 500f }, health.Args);

		map.GetAreaPosition(map.FindArea("Player1"), out float x, out float z);
		string player1 = map.GetTriggerLocationString(x, z);
		// Letter i is the quest area of camp 1001+i. For example, camps 1001 to 1005 are in A,
		// 1006 to 1015 in B, 1016 to 1020 in C, then D and E, for 22 camps in all.
		string areas = "AAAAABBBBBBBBBBCCCCCDE";
		for (int i = 0; i < areas.Length; i++)
		{
			string camp = "UtilsCA_CAMPA_" + (1001 + i);
			Unit factory = map.Units.Single(u => u.Name == camp + "_FACTORY");
			Assert.True(Inside(map, factory, "Quest_Area_" + areas[i]), camp);
			// The spawn army holds only the factory, which is the unit the spawn trigger's
			// distance condition checks.
			Assert.Equal(new[] { factory.Id }, map.Armies.Single(a => a.Name == camp + "_ARMY_SPAWN").Units);
			Army deploy = map.Armies.Single(a => a.Name == camp + "_ARMY_DEPLOY");
			Trigger spawn = Named(map, camp + "_TRIGGER_SPAWN");
			Assert.True(spawn.Loop);
			Assert.Equal("ArmyDeploy", spawn.Effects[0].Name);
			// ArmyDeploy's arguments are player, army, proto, location, count and enabled, so
			// index 1 is the deploy army and index 2 the unit proto.
			Assert.Equal(deploy.Id, spawn.Effects[0].Args[1]);
			Assert.StartsWith(civ, (string)spawn.Effects[0].Args[2]);
			// ArmyMove's location argument must be Player1's centre as a trigger string.
			Assert.Equal(player1, Named(map, camp + "_TRIGGER_MOVE").Effects.Single().Args[2]);
			Assert.Equal(player1, Named(map, camp + "_TRIGGER_LOOP").Effects.Single().Args[2]);
			Named(map, camp + "_TRIGGER_START");
		}
		Assert.Equal(22, map.Triggers.Count(t => t.Name.EndsWith("_TRIGGER_SPAWN")));
		// The camps that name a grouping: the towers' at the factory, the others 2 and 3 away.
		Unit[] groupings = map.Units.Where(u => u.Name.EndsWith("_GROUPING")).ToArray();
		Assert.Equal(8, groupings.Length);
		foreach (Unit grouping in groupings)
		{
			Unit factory = map.Units.Single(u => u.Name == grouping.Name.Replace("GROUPING", "FACTORY"));
			// Each grouping sits within 2 meters in X and 3 in Z of its factory. The extra 0.01
			// allows for float rounding.
			Assert.True(Math.Abs(grouping.X - factory.X) <= 2.01f && Math.Abs(grouping.Z - factory.Z) <= 3.01f, grouping.Name);
		}
	}

	[Fact]
	public void EmptyScenarioFileFailsAndBuildsNothing()
	{
		// The empty scenario name is also stored as scenarioFile, and nothing may be recorded
		// apart from the status.
		RMScript map = Run("");
		Assert.Equal("Failed to load. Invalid scenarioFile.", map.Status.Last());
		Assert.Empty(map.AreasBuilt);
		Assert.Empty(map.Units);
		Assert.Empty(map.Armies);
		Assert.Empty(map.Triggers);
		Assert.Empty(map.Replacements);
	}

	[Fact]
	public void QuestIDAddsTheCompletionTriggers()
	{
		RMScript map = Run(Sample, "QuestID=7");
		Trigger secondary = Named(map, "_CompleteSecondary");
		Trigger primary = Named(map, "_CompletePrimary");
		// The condition and effect lists are concatenated, so each trigger must have exactly one
		// condition and one effect, in this order.
		Assert.Equal(new[] { "PlayerUnitCount(1, Gr_Civ_Villager, >=, 100)", "QuestObjectiveComplete(7, CompleteSecondary)" }, Texts(secondary.Conditions.Concat(secondary.Effects)));
		Assert.Equal(new[] { "PlayerPopulation(1, >=, 200)", "QuestObjectiveComplete(7, CompletePrimary)" }, Texts(primary.Conditions.Concat(primary.Effects)));
		Assert.Empty(map.Infos);

		map = Run(Sample);
		Assert.Equal(new[] { "There wasn't a valid QuestID" }, map.Infos);
		Assert.DoesNotContain(map.Triggers, t => t.Name.StartsWith("_Complete"));
	}

	[Fact]
	public void ExternalObjectsSkipUnknownAreasEmptyDataAndNoCount()
	{
		// The four extern lines have, in turn, an unknown area, data that is empty once its quotes
		// are trimmed, and a count of 0 for a proto and for a grouping. None of them may place a
		// unit.
		RMScript map = Run(Scenario("norse",
			"extern Nowhere 2 proto Lost Gr_Prop_Box 1 false false None false\n" +
			"extern Quest_Area_A 2 group Empty \"\" 1 false false None false\n" +
			"extern Quest_Area_A 2 proto NoBox Gr_Prop_Box 0 false false None false\n" +
			"extern Quest_Area_A 2 group NoCamp Shared/Camp 0 false false None false"));
		Assert.DoesNotContain(map.Units, u => new[] { "Lost", "Empty", "NoBox", "NoCamp" }.Contains(u.Name));
		// The shrine is forced to its area's centre.
		Unit shrine = map.Units.Single(u => u.Name == "Shrine");
		map.GetAreaPosition(map.FindArea("Quest_Area_C"), out float x, out float z);
		// Exact equality holds only if the shrine sits at the area's centre with no random offset.
		Assert.Equal((x, z), (shrine.X, shrine.Z));
	}

	[Fact]
	public void CampSpawnWaitsForItsStartTriggerAndFiresItsMove()
	{
		RMScript map = Run(Sample);
		string camp = "UtilsCA_CAMPA_1001";
		Trigger spawn = Named(map, camp + "_TRIGGER_SPAWN"), start = Named(map, camp + "_TRIGGER_START");
		Trigger move = Named(map, camp + "_TRIGGER_MOVE"), loop = Named(map, camp + "_TRIGGER_LOOP");
		int enemy = (int)spawn.Effects[0].Args[0];
		Unit factory = map.Units.Single(u => u.Name == camp + "_FACTORY");
		int spawnArmy = map.Armies.Single(a => a.Name == camp + "_ARMY_SPAWN").Id;
		string at = map.GetTriggerLocationString(factory.X, factory.Z);

		Assert.False(spawn.Active);
		Assert.True(start.Active);
		// The spawn trigger starts inactive. The start trigger turns it on after 900 seconds by
		// firing its id.
		Assert.Equal(new[] { "Timer(900)", $"FireEvent({spawn.Id})" }, Texts(start.Conditions.Concat(start.Effects)));
		Assert.Equal(new[] { "Timer(49)", $"ArmyDistanceToPoint({enemy}, {spawnArmy}, {at}, <, 10)", $"PlayerPopulation({enemy}, <, 180)", "QuestVarCheck(ATTACK_COMPLETE, ==, 0)" }, Texts(spawn.Conditions));
		Assert.Equal($"FireEvent({move.Id})", spawn.Effects[1].ToString());
		Assert.False(move.Active);
		// Argument 4 of ArmyMove is the trigger to fire, which chains the move to the looping
		// trigger.
		Assert.Equal(loop.Id, move.Effects.Single().Args[4]);
		Assert.True(loop.Loop);
		Assert.Equal("Timer(19)", loop.Conditions.Single().ToString());
	}

	[Fact]
	public void ReplacementsAndCampUnitsFollowTheEnemyCivilisation()
	{
		RMScript map = Run(Scenario("norse"));
		Assert.Equal("No_Bldg_LookoutTower", map.Replacements["Eg_Bldg_LookoutTower"]);
		Assert.Equal("No_Bldg_House", map.Replacements["Eg_Bldg_House"]);
		Assert.Equal("No_Bldg_WallGate", map.Replacements["Gr_Bldg_WallGate"]);
		// Every registered replacement, walls included, must map to the norse proto.
		Assert.All(map.Replacements.Values, proto => Assert.StartsWith("No_", proto));
		// The units 1 to 3 or 2 to 4 after the factory's first, and unit 3 of the fortress.
		Dictionary<string, string> builds = new Dictionary<string, string>
		{
			["No_Bldg_Barracks"] = "No_Inf_Swordsman No_Inf_Axeman No_Inf_Maceman No_Inf_Guardsman",
			["No_Bldg_ArcheryRange"] = "No_Arc_Slinger No_Arc_Javelineer No_Arc_Crossbowman No_Arc_Longbowman",
			["No_Bldg_Stable"] = "No_Cav_Lancer No_Cav_Raider No_Cav_Knight No_Cav_WarElephant",
			["No_Bldg_Fortress"] = "No_Inf_TowerGuard",
		};
		foreach (Trigger spawn in map.Triggers.Where(t => t.Name.EndsWith("_TRIGGER_SPAWN")))
		{
			string factory = map.Units.Single(u => u.Name == spawn.Name.Replace("TRIGGER_SPAWN", "FACTORY")).Proto;
			// The deployed proto is m_FactoryKinds[n][1 + RandInt(first, last)], and RandInt
			// includes both ends. For example, the barracks range 1 to 4 gives Swordsman to
			// Guardsman, and the fortress's 3 to 3 gives TowerGuard.
			Assert.Contains((string)spawn.Effects[0].Args[2], builds[factory].Split(' '));
		}
	}

	[Theory]
	[InlineData(null, 0)]
	[InlineData("5", 0)]
	[InlineData("32", 2)]
	[InlineData("99", 4)]
	public void PlayerLevelGivesTheClampedTier(string level, int tier)
	{
		// A null level leaves PlayerLevel unset, so the starting level and tier 0 apply. Levels
		// outside the range are clamped before the tier is divided out.
		RMScript map = level == null ? Run(Sample) : Run(Sample, "PlayerLevel=" + level);
		Assert.Equal($"QuestVarSet(GT_PlayerTier, {tier})", Named(map, "UtilsGT_1001_TRIGGER_TIER").Effects.Single().ToString());
	}

	[Theory]
	[InlineData("egyptian", "113 110 442 111 443 112 444")]
	[InlineData("norse", "780 773 774 775")]
	public void TechTriggerRaisesTheCivilisationUpToPlayerAge(string civ, string techs)
	{
		RMScript map = Run(Scenario(civ));
		Trigger tech = Named(map, "UtilsCH_1001_TRIGGER_TECH");
		int enemy = (int)tech.Effects[0].Args[0];
		// The expected order is the start tech, then each age from 2 to 4 with its dummy tech when
		// one exists; the norse list has no dummies. The tower and wall levels come last.
		IEnumerable<string> expected = techs.Split(' ').Select(t => $"TechStatus({enemy}, {t}, 2)")
			.Append($"TechLineLevel({enemy}, Tower, 4)").Append($"TechLineLevel({enemy}, Wall, 4)");
		Assert.Equal(expected, Texts(tech.Effects));
	}
}
