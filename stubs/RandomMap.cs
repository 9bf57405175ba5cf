// Stand-in for the game engine's scripting API: the engine is not part of this project. It loads a scenario from
// a plain text file of its own format and keeps a record of what the script asks of it. It paints no terrain,
// enforces no constraint and runs no trigger.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

public record Unit(int Id, int Def, string Name, string Proto, int Owner, float X, float Z);
public record Army(int Id, int Player, string Name, List<int> Units);
// A trigger's condition or effect, or a tech change, with the arguments it was given.
public record Step(string Name, params object[] Args)
{
	public override string ToString() => Name + "(" + string.Join(", ", Args) + ")";
}

public class Trigger
{
	public int Id;
	public string Name;
	public bool Active, RunImmediately, Loop, Option1, Option2;
	public int Priority;
	public List<Step> Conditions = new List<Step>(), Effects = new List<Step>();
}

public abstract class RandomMap
{
	// The map being built on this thread; Area, ObjectDef and Grouping record into it.
	[ThreadStatic] internal static RandomMap Current;

	// Set by whoever plays the engine's part, before Main.
	public Dictionary<string, string> Variables = new Dictionary<string, string>();
	public Random Random = new Random();

	// The record.
	public List<string> Status = new List<string>(), Infos = new List<string>();
	public List<Area> AreasBuilt = new List<Area>();
	public List<Unit> Units = new List<Unit>();
	public List<Army> Armies = new List<Army>();
	public List<Trigger> Triggers = new List<Trigger>();
	public Dictionary<string, string> Replacements = new Dictionary<string, string>();
	public List<Step> Techs = new List<Step>();

	public Dictionary<string, List<Constraint>> mQuestTargetConstraints = new Dictionary<string, List<Constraint>>();
	public Dictionary<string, bool> mQuestTargetPlaceAtCenter = new Dictionary<string, bool>();

	private readonly List<string[]> mPlayers = new List<string[]>(), mExterns = new List<string[]>();
	private readonly Dictionary<string, Area> mAreas = new Dictionary<string, Area>();
	private float mWidth, mDepth;
	private Trigger mTrigger;
	internal int mDefCount;

	protected RandomMap()
	{
		Current = this;
	}

	public abstract void Main();

	//***********************************************
	// Scenario file, a line each: "size WIDTH DEPTH" in meters; "player human|ai|spectator|nature CIV" from player 0
	// on; "area NAME X Z HALFWIDTH" as fractions of the map; "object PROTO OWNER X Z"; "extern AREA TEAM TYPE NAME
	// DATA COUNT FORCETOCENTER QUESTINDICATOR ROTATIONTYPE ROTATEUNITS". "" is an empty field, # a comment.

	// The game knows its players before the script runs: this is the game's setup, from the scenario's player lines.
	public void LoadPlayers(string scenarioName) => Load(scenarioName, true);

	public void InitializeFromScenario(string scenarioName) => Load(scenarioName, false);

	private void Load(string scenarioName, bool players)
	{
		foreach (string line in File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, scenarioName + ".txt")))
		{
			string[] f = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (f.Length == 0 || f[0].StartsWith("#") || (f[0] == "player") != players)
				continue;
			if (f[0] == "player")
				mPlayers.Add(f);
			else if (f[0] == "size")
			{
				mWidth = Number(f[1]);
				mDepth = Number(f[2]);
			}
			else if (f[0] == "area")
				mAreas[f[1]] = new Area(f[1]) { mX = Number(f[2]), mZ = Number(f[3]), mHalfWidth = Number(f[4]) };
			else if (f[0] == "object")
				AddUnit(-1, "scenario", Replacements.GetValueOrDefault(f[1], f[1]), int.Parse(f[2]), Number(f[3]), Number(f[4]));
			else if (f[0] == "extern")
				mExterns.Add(f);
			else
				throw new FormatException(scenarioName + ": " + line);
		}
	}

	private static float Number(string s) => float.Parse(s, CultureInfo.InvariantCulture);

	// x and z are fractions of the map.
	internal void AddUnit(int def, string name, string proto, int owner, float x, float z) =>
		Units.Add(new Unit(Units.Count, def, name, proto, owner, XFractionToMeters(x), ZFractionToMeters(z)));

	//***********************************************
	// Players, map and variables

	public int cNumberPlayers => mPlayers.Count;
	public bool IsPlayerHuman(int player) => mPlayers[player][1] == "human";
	public bool IsPlayerSpectator(int player) => mPlayers[player][1] == "spectator";
	public string GetPlayerCiv(int player) => mPlayers[player][2];
	public int RandInt(int min, int max) => Random.Next(min, max + 1);
	public float XFractionToMeters(float fraction) => fraction * mWidth;
	public float ZFractionToMeters(float fraction) => fraction * mDepth;
	// A tile is a square meter here.
	public float AreaTilesToFraction(int tiles) => tiles / (mWidth * mDepth);

	public string VariableGet(string name, string defaultValue) => Variables.GetValueOrDefault(name, defaultValue);
	public int VariableGet(string name, int defaultValue) => Variables.TryGetValue(name, out string value) && int.TryParse(value, out int number) ? number : defaultValue;
	public void SetStatusText(string text, float progress) => Status.Add(text);
	public void Info(string text) => Infos.Add(text);
	public void SetSkipBeautify(bool skip) { }
	public Area FindArea(string name) => mAreas.GetValueOrDefault(name);
	public void AddProtoReplacement(string proto, string replacement) => Replacements[proto] = replacement;

	//***********************************************
	// External objects

	public int cNumberExternalObjects => mExterns.Count;
	public string ExternObjGetArea(int i) => mExterns[i][1];
	public int ExternObjGetTeam(int i) => int.Parse(mExterns[i][2]);
	public string ExternObjGetType(int i) => mExterns[i][3];
	public string ExternObjGetName(int i) => mExterns[i][4];
	public string ExternObjGetData(int i) => mExterns[i][5].Trim('"');
	public int ExternObjGetCount(int i) => int.Parse(mExterns[i][6]);
	public bool ExternObjGetForceToCenter(int i) => bool.Parse(mExterns[i][7]);
	public bool ExternObjGetUseQuestTargetIndicator(int i) => bool.Parse(mExterns[i][8]);
	public GroupingRotationType ExternObjGetGroupingRotationType(int i) => Enum.Parse<GroupingRotationType>(mExterns[i][9]);
	public bool ExternObjGetGroupingRotateUnitOrientations(int i) => bool.Parse(mExterns[i][10]);
	public void SetQuestTargetPlaceAtCenter(string area, bool placeAtCenter) => mQuestTargetPlaceAtCenter[area] = placeAtCenter;

	//***********************************************
	// Units, armies and locations; positions in meters

	public int CreateArmy(int player, string name)
	{
		Armies.Add(new Army(Armies.Count, player, name, new List<int>()));
		return Armies.Count - 1;
	}

	public void AddUnitsToArmy(int player, int army, int objectDefID) =>
		Armies[army].Units.AddRange(Units.Where(u => u.Def == objectDefID && u.Owner == player).Select(u => u.Id));

	public void GetUnitPosition(int unit, out float x, out float z)
	{
		x = Units[unit].X;
		z = Units[unit].Z;
	}

	public void GetAreaPosition(Area area, out float x, out float z)
	{
		x = XFractionToMeters(area.mX);
		z = ZFractionToMeters(area.mZ);
	}

	public string GetTriggerLocationString(float x, float z) => string.Format(CultureInfo.InvariantCulture, "{0:0.##},0,{1:0.##}", x, z);

	//***********************************************
	// Triggers: the one created last is the current one, which the rest apply to.

	public int CreateTrigger(string name, bool active, bool runImmediately, bool loop = false, int priority = 0, bool option1 = false, bool option2 = false)
	{
		mTrigger = new Trigger { Id = Triggers.Count, Name = name, Active = active, RunImmediately = runImmediately, Loop = loop, Priority = priority, Option1 = option1, Option2 = option2 };
		Triggers.Add(mTrigger);
		return mTrigger.Id;
	}

	public void SetTriggerActive(bool active) => mTrigger.Active = active;
	public void SetTriggerPriority(int priority) => mTrigger.Priority = priority;

	private void Condition(string name, params object[] args) => mTrigger.Conditions.Add(new Step(name, args));
	public void TriggerCondition_Timer(float seconds) => Condition("Timer", seconds);
	public void TriggerCondition_ArmyDistanceToPoint(int player, int army, string location, string op, float distance) => Condition("ArmyDistanceToPoint", player, army, location, op, distance);
	public void TriggerCondition_PlayerUnitCount(int player, string proto, string op, int count) => Condition("PlayerUnitCount", player, proto, op, count);
	public void TriggerCondition_PlayerPopulation(int player, string op, int count) => Condition("PlayerPopulation", player, op, count);
	public void TriggerCondition_QuestVarCheck(string name, string op, int value) => Condition("QuestVarCheck", name, op, value);

	private Step Effect(string name, params object[] args)
	{
		Step step = new Step(name, args);
		mTrigger.Effects.Add(step);
		return step;
	}
	public void TriggerEffect_ArmyMove(int player, int army, string location, string flag, int triggerToFire = -1) => Effect("ArmyMove", player, army, location, flag, triggerToFire);
	public void TriggerEffect_ArmyDeploy(int player, int army, string proto, string location, int count, string enabled) => Effect("ArmyDeploy", player, army, proto, location, count, enabled);
	public void TriggerEffect_FireEvent(int trigger) => Effect("FireEvent", trigger);
	public void TriggerEffect_QuestObjectiveComplete(int questID, string objective) => Effect("QuestObjectiveComplete", questID, objective);
	public void TriggerEffect_QuestVarSet(string name, int value) => Effect("QuestVarSet", name, value);
	public void TriggerEffect_ModifyProtoHitpoints(int player, string proto, float amount) => Effect("ModifyProtoHitpoints", player, proto, amount);
	public void TriggerEffect_TechStatus(int player, int tech, int status) => Techs.Add(Effect("TechStatus", player, tech, status));
	public void TriggerEffect_TechLineLevel(int player, string line, int level) => Techs.Add(Effect("TechLineLevel", player, line, level));
}
