/*
 * Builds the map from a scenario file, paints forest and base terrain over it, then fills five
 * quest areas with enemy camps that deploy units on repeating timers and march them at player 1's
 * area. Main runs the steps in a fixed order: PreInitSetup picks the enemy player and matches
 * civ-specific buildings, the scenario is loaded and external objects placed, FinishMapVisuals
 * paints terrain, PostInitSetup upgrades enemy tech and creates the camps, and
 * SetUpSecondaryCompletion adds the quest objective triggers. Core_MakeCampInArea and
 * Core_MakeCampAtLoc each build one camp from a factory, a spawn army and a set of triggers, and
 * share m_CurrentCampIndex to keep their object, army and trigger names unique. The
 * TriggerCondition_ and TriggerEffect_ calls take no trigger ID, so their position after each
 * CreateTrigger decides which trigger they join.
 */
using System.Collections.Generic;
public partial class RMScript : RandomMap
{
	#region "Shared_BuildArmy"
	//***********************************************
	//Core_MakeCampInArea
	//Made for use in CA_Camp*.rms.cs and similar

	private int Core_MakeCampInArea(int playerID, string strFactoryUnit, string strDeployUnit, float nStartDelay, float nSpawnInterval, string strTargetLoc, bool bForceArmy, Class cSpawnerClass, Area spawnArea, float nEdgeDist, float nClassDist, string strCampGrouping, float offsetX, float offsetZ, bool bRotate, string strReqQuestVar, int MaintainCount, int nPredefinedArmyID)
	{
		// Bails out with -1 before any army or trigger is made and before m_CurrentCampIndex
		// advances, so a failed call uses up no camp names.
		if (spawnArea == null || string.IsNullOrEmpty(strFactoryUnit))
		return -1;

		// If they haven't supplied one for us, build a new army for the camp.
		// Otherwise, use their ID
		int armyDeployID = 0;
		// -1 is the only value that asks for a new deploy army; any other value, 0 included, is
		// used as an existing army ID.
		if (nPredefinedArmyID == -1)
		armyDeployID = CreateArmy(playerID, "UtilsCA_CAMPA_"+m_CurrentCampIndex+"_ARMY_DEPLOY");
		else
		armyDeployID = nPredefinedArmyID;

		// Variables
		float fX = 0.0f;
		float fZ = 0.0f;
		string enabledStr = "true";
		string spawnLocStr;

		// trigger IDs
		int TRIGGERID_CAMP_PATHING = -1;
		int TRIGGERID_CAMP_LOOPING = -1;
		int TRIGGERID_CAMP = -1;

		// Army IDs
		int armyID_spawn = -1;

		// Make the spawning building
		ObjectDef camp_main = new ObjectDef("UtilsCA_CAMPA_"+m_CurrentCampIndex+"_FACTORY");
		// One factory per camp, placed as an item of count 1 and added to cSpawnerClass so later
		// camps in the same class can keep their distance from it.
		camp_main.AddItem(strFactoryUnit, 1, 0.0f);
		camp_main.AddToClass(cSpawnerClass);

		// A distance of 0 or less adds no edge constraint, so the factory may sit anywhere in
		// spawnArea.
		if (nEdgeDist > 0.0)
		{
			Constraint EdgeConstraint = new EdgeDistanceConstraint("UtilsCA_CAMPA_"+m_CurrentCampIndex+"_EDGE", spawnArea, nEdgeDist);
			camp_main.AddConstraint(EdgeConstraint);
		}
		// Spacing from other members of cSpawnerClass; PostInitSetup's larger values (60) keep
		// some camps well apart from earlier ones.
		if (nClassDist > 0.0)
		{
			Constraint ClassConstraint = new ClassDistanceConstraint("UtilsCA_CAMPA_"+m_CurrentCampIndex+"_CLASS", cSpawnerClass, nClassDist);
			camp_main.AddConstraint(ClassConstraint);
		}

		camp_main.PlaceInArea(playerID, spawnArea, 1);

		// Establish locations
		GetUnitPosition(camp_main.GetUnitPlacedOfPlayer(playerID), out fX, out fZ);
		// The spawn point is the factory's placed position, not the area centre; both the deploy
		// effect and the distance condition below use this string.
		spawnLocStr = GetTriggerLocationString(fX, fZ);

		// Spawning army
		armyID_spawn = CreateArmy(playerID, "UtilsCA_CAMPA_"+m_CurrentCampIndex+"_ARMY_SPAWN");
		// The spawn army holds only the factory, and the spawn trigger later requires that army to
		// be within 10 of spawnLocStr, which ties each deploy to the factory's army staying near
		// its placed point.
		AddUnitsToArmy(playerID, armyID_spawn, camp_main.mID);

		// Campsite Groupings
		if (!string.IsNullOrEmpty(strCampGrouping))
		UtilsAH_AddGrouping(playerID, strCampGrouping, fX+offsetX, fZ+offsetZ, "UtilsCA_CAMPA_", m_CurrentCampIndex, bRotate);

		// Create Triggers
		if (!string.IsNullOrEmpty(strTargetLoc))
		{
			// The loop trigger is created before the move trigger so that its ID exists when it is
			// handed to the move effect below.
			if (bForceArmy)
			{
				// The loop trigger reissues the move order every 19 seconds so deployed units keep
				// heading for the target. The move trigger below starts it.
				TRIGGERID_CAMP_LOOPING = CreateTrigger("UtilsCA_CAMPA_"+m_CurrentCampIndex+"_TRIGGER_LOOP", false, false, true);
				TriggerCondition_Timer(19.0f);
				TriggerEffect_ArmyMove(playerID, armyDeployID, strTargetLoc, "true");
			}

			// Made inactive and only fired by the spawn trigger, so each deploy re-sends the army;
			// TRIGGERID_CAMP_LOOPING stays -1 here when bForceArmy is false.
			TRIGGERID_CAMP_PATHING = CreateTrigger("UtilsCA_CAMPA_"+m_CurrentCampIndex+"_TRIGGER_MOVE", false, false);
			TriggerEffect_ArmyMove(playerID, armyDeployID, strTargetLoc, "true", TRIGGERID_CAMP_LOOPING);
		}

		// The spawn trigger is the camp's main loop; every condition and effect up to the
		// start-delay block attaches to it.
		TRIGGERID_CAMP = CreateTrigger("UtilsCA_CAMPA_"+m_CurrentCampIndex+"_TRIGGER_SPAWN", true, false, true);
		TriggerCondition_Timer(nSpawnInterval);
		if (armyID_spawn > -1)
		TriggerCondition_ArmyDistanceToPoint(playerID, armyID_spawn, spawnLocStr, "<", 10.0f);
		// MaintainCount 0 or below means no cap.
		if (MaintainCount > 0)
		TriggerCondition_PlayerUnitCount(playerID, strDeployUnit, "<", MaintainCount);
		if (!string.IsNullOrEmpty(strReqQuestVar))
		TriggerCondition_QuestVarCheck(strReqQuestVar, "==", 0);

		// Spawning stops once the enemy reaches m_MaxPopAllowed population, so camps can never fill
		// the population cap.
		TriggerCondition_PlayerPopulation(playerID, "<", m_MaxPopAllowed); //Opposite Max Pop gets the full quest pop space.
		// Setting the ATTACK_COMPLETE quest variable to any nonzero value halts every camp built
		// here at once.
		TriggerCondition_QuestVarCheck("ATTACK_COMPLETE", "==", 0);

		// Each firing deploys one unit of strDeployUnit at the factory's position into the deploy
		// army.
		TriggerEffect_ArmyDeploy(playerID, armyDeployID, strDeployUnit, spawnLocStr, 1, enabledStr);

		// Create Delay-trigger that enables the first spawn of the camp
		if (TRIGGERID_CAMP_PATHING > -1)
		TriggerEffect_FireEvent(TRIGGERID_CAMP_PATHING);

		// SetTriggerActive runs before the next CreateTrigger, so it turns off the spawn trigger;
		// the start trigger then fires it once after nStartDelay. With no delay the spawn trigger
		// stays active from the start.
		if (nStartDelay > 0.0f)
		{
			SetTriggerActive(false);
			CreateTrigger("UtilsCA_CAMPA_"+m_CurrentCampIndex+"_TRIGGER_START", true, false);
			TriggerCondition_Timer(nStartDelay);

			TriggerEffect_FireEvent(TRIGGERID_CAMP);
		}

		// Advanced only after a camp is fully built, so the next camp's names differ.
		m_CurrentCampIndex = m_CurrentCampIndex + 1;
		// Callers get the spawn trigger's ID, or -1 from the early exit.
		return TRIGGERID_CAMP;
	}

	//***********************************************
	//Core_MakeCampAtLoc
	//Uses specific location rather than an Area
	//Made for use in CA_Camp*.rms.cs and similar

	private int Core_MakeCampAtLoc(int playerID, string strFactoryUnit, string strDeployUnit, float nStartDelay, float nSpawnInterval, string strTargetLoc, bool bForceArmy,
		Class cSpawnerClass, float locX, float locZ, string strCampGrouping, float offsetX, float offsetZ, bool bRotate, string strReqQuestVar, int MaintainCount, List<Constraint> factoryConstraints, float minFactoryDistance, float maxFactoryDistance, float nLoopDelay, int nPredefinedArmyID)
	{
		// If they haven't supplied one for us, build a new army for the camp.
		// Otherwise, use their ID
		int armyDeployID = 0;
		// -1 requests a fresh deploy army; any other value is used as given.
		if (nPredefinedArmyID == -1)
		armyDeployID = CreateArmy(playerID, "UtilsCA_CAMPL_"+m_CurrentCampIndex+"_ARMY_DEPLOY");
		else
		armyDeployID = nPredefinedArmyID;

		//Variables
		float fX = 0.0f;
		float fZ = 0.0f;
		string enabledStr = "true";
		string spawnLocStr = null;

		//trigger IDs
		int TRIGGERID_CAMP_PATHING = -1;
		int TRIGGERID_CAMP_LOOPING = -1;
		int TRIGGERID_CAMP = -1;

		//Army IDs
		int armyID_spawn = -1;

		// An empty factory unit still yields a camp: it deploys at a plain point, has no spawn
		// army, and so skips the distance condition below.
		if (!string.IsNullOrEmpty(strFactoryUnit))
		{
			//Make the spawning building
			ObjectDef camp_main = new ObjectDef("UtilsCA_CAMPL_"+m_CurrentCampIndex+"_FACTORY");
			camp_main.AddItem(strFactoryUnit, 1, 0.0f);
			// The factory may land between these two distances from (locX, locZ), after the
			// optional extra constraints.
			camp_main.SetMinDistance(minFactoryDistance);
			camp_main.SetMaxDistance(maxFactoryDistance);
			camp_main.AddToClass(cSpawnerClass);

			// A null list simply adds no constraints.
			if (factoryConstraints != null)
			foreach(Constraint c in factoryConstraints)
			camp_main.AddConstraint(c);

			camp_main.PlaceAtLoc(playerID, locX, locZ, 1);

			//Establish locations
			GetUnitPosition(camp_main.GetUnitPlacedOfPlayer(playerID), out fX, out fZ);
			spawnLocStr = GetTriggerLocationString(fX, fZ);

			//Spawning Army
			armyID_spawn = CreateArmy(playerID, "UtilsCA_CAMPL_"+m_CurrentCampIndex+"_ARMY_SPAWN");
			AddUnitsToArmy(playerID, armyID_spawn, camp_main.mID);
		}
		else
		{
			// No object to place so just do a location
			fX = XFractionToMeters(locX);
			fZ = ZFractionToMeters(locZ);
			spawnLocStr = GetTriggerLocationString(fX, fZ);
		}

		//Grouping Changes
		if (!string.IsNullOrEmpty(strCampGrouping))
		UtilsAH_AddGrouping(playerID, strCampGrouping, fX+offsetX, fZ+offsetZ, "UtilsCA_CAMPL_", m_CurrentCampIndex, bRotate);

		//Create Triggers
		if (!string.IsNullOrEmpty(strTargetLoc))
		{
			if (bForceArmy)
			{
				TRIGGERID_CAMP_LOOPING = CreateTrigger("UtilsCA_CAMPL_"+m_CurrentCampIndex+"_TRIGGER_LOOP", false, false, true);
				// Unlike the area version, the loop interval is the caller's nLoopDelay, not a
				// fixed value.
				TriggerCondition_Timer(nLoopDelay);
				TriggerEffect_ArmyMove(playerID, armyDeployID, strTargetLoc, "true");
			}

			TRIGGERID_CAMP_PATHING = CreateTrigger("UtilsCA_CAMPL_"+m_CurrentCampIndex+"_TRIGGER_MOVE", false, false);
			TriggerEffect_ArmyMove(playerID, armyDeployID, strTargetLoc, "true", TRIGGERID_CAMP_LOOPING);
		}

		TRIGGERID_CAMP = CreateTrigger("UtilsCA_CAMPL_"+m_CurrentCampIndex+"_TRIGGER_SPAWN", true, false, true);
		// Spawn intervals of 5 seconds or less get trigger priority 4; longer intervals keep the
		// default.
		if (nSpawnInterval <= 5.0f)
		SetTriggerPriority(4);

		TriggerCondition_Timer(nSpawnInterval);
		// armyID_spawn stays -1 when no factory was placed, so only factory camps wait on the
		// spawn-army distance check.
		if (armyID_spawn > -1)
		TriggerCondition_ArmyDistanceToPoint(playerID, armyID_spawn, spawnLocStr, "<", 10.0f);
		if (MaintainCount > 0)
		TriggerCondition_PlayerUnitCount(playerID, strDeployUnit, "<", MaintainCount);
		if (!string.IsNullOrEmpty(strReqQuestVar))
		TriggerCondition_QuestVarCheck(strReqQuestVar, "==", 0);

		TriggerCondition_PlayerPopulation(playerID, "<", m_MaxPopAllowed); //Opposite Max Pop gets the full quest pop space.
		TriggerCondition_QuestVarCheck("ATTACK_COMPLETE", "==", 0);

		TriggerEffect_ArmyDeploy(playerID, armyDeployID, strDeployUnit, spawnLocStr, 1, enabledStr);

		//Create Delay-trigger that enables the first spawn of the camp
		if (TRIGGERID_CAMP_PATHING > -1)
		TriggerEffect_FireEvent(TRIGGERID_CAMP_PATHING);

		// Same hand-off as the area version: the spawn trigger is switched off and a one-shot
		// start trigger fires it after nStartDelay.
		if(nStartDelay > 0.0f)
		{
			SetTriggerActive(false);
			CreateTrigger("UtilsCA_CAMPL_"+m_CurrentCampIndex+"_TRIGGER_START", true, false);
			TriggerCondition_Timer(nStartDelay);

			TriggerEffect_FireEvent(TRIGGERID_CAMP); //Begin the looping
		}

		m_CurrentCampIndex = m_CurrentCampIndex + 1;
		return TRIGGERID_CAMP;
	}

	/// <summary>
	/// The call order matters: the enemy player must be chosen before unit swaps and tech changes,
	/// and the quest areas must exist from the scenario before PostInitSetup looks them up.
	/// </summary>
	public override void Main()
	{
		UtilsGT_PreInit();
		SetStatusText("", 0.01f);

		// Create the scenario
		string scenarioName = VariableGet("scenarioFile", m_ScenarioFile);
		// A missing or empty scenario variable stops here with a status message and builds
		// nothing.
		if (string.IsNullOrEmpty(scenarioName))
		{
			SetStatusText("Failed to load. Invalid scenarioFile.", 1.0f);
			return;
		}

		PreInitSetup();

		// The default terrain is set before the scenario is loaded over it, and beautify is left
		// enabled.
		GetTerrain(m_DefaultTerrain);
		InitializeFromScenario(scenarioName);
		SetSkipBeautify(false);

		// External Objects
		Class ExternalClass = new Class("questTargets");
		Constraint TargetConstraint = new ClassDistanceConstraint("quest target constraint", ExternalClass, 30.0f);
		// Objects from outside the map are placed into the questTargets class before the terrain
		// passes run.
		PlaceExternalObjects(ExternalClass);

		UtilsGT_Init();
		FinishMapVisuals();

		PostInitSetup();

		// Set up objectives complete
		SetUpSecondaryCompletion();

		SetStatusText("Done.", 1.0f);
	}

	//Set up any civilization-specific changes
	private void PreInitSetup()
	{
		// Set Up The Civs (They won't vary, but civ-specific units might exist in the map)
		m_EnemyPlayerID = RandInt(m_MinEnemyPlayerID, m_MaxEnemyPlayerID);

		//Units
		UtilsCH_ReplaceUnitToMatchPlayerCiv("Eg_Bldg_LookoutTower", m_EnemyPlayerID);
		// These swaps use m_EnemyPlayerID, so the enemy must already be picked above.
		UtilsCH_ReplaceUnitToMatchPlayerCiv("Eg_Bldg_GuardTower", m_EnemyPlayerID);
		UtilsCH_ReplaceUnitToMatchPlayerCiv("Eg_Bldg_House", m_EnemyPlayerID);

		//Walls
		UtilsCH_ForceWallsToMatchPlayerCiv(m_EnemyPlayerID);
	}

	/// <summary>
	/// Paints the whole map with forestMix, then stamps small baseMix patches on two offset grids
	/// so clearings and paths form between the trees.
	/// </summary>
	private void FinishMapVisuals()
	{
		Constraint AvoidForest = new TypeDistanceConstraint("AvoidForest", "Tree", 6.0f);

		//BaseMap
		Area BaseMap = new Area("BaseMap");
		// Size 1 at centre 0.5 covers the full map.
		BaseMap.SetSize(1.0f, 1.0f);
		BaseMap.SetLocation(0.5f, 0.5f);
		BaseMap.SetMix(forestMix);
		BaseMap.Build();

		//Forest + Base to weave paths into
		for (int x = 1; x <= 5; x++)
		{
			for (int z = 1; z <= 5; z++)
			{
				// Cell centres of a 5×5 grid: x = 1 gives 0.1, and x = 3 gives 0.1 + 2×0.2 = 0.5.
				float fX = 0.1f+(x-1)*0.2f;
				float fZ = 0.1f+(z-1)*0.2f;

				Area forest = new Area("OT_P1_"+x+"_"+z+"_Main");
				// Each patch is up to 8% of the map, kept 6 away from Tree objects by AvoidForest.
				forest.SetSize(0.0f, 0.08f);
				forest.SetLocation(fX, fZ);
				forest.SetCoherence(0.3f);
				forest.SetSmoothDistance(1);
				forest.AddConstraint(AvoidForest);
				forest.SetMix(baseMix);
				forest.Build();
			}
		}

		//Forest + Base to weave paths into
		for (int x = 0; x <= 5; x++)
		{
			for (int z = 0; z <= 5; z++)
			{
				// The second pass uses the 6×6 lattice points 0.0 to 1.0, between and on the edges
				// of the first grid's cells.
				float fX = x*0.2f;
				float fZ = z*0.2f;

				// The P1 and P2 prefixes with x and z keep all 61 area names distinct.
				Area forest = new Area("OT_P2_"+x+"_"+z+"_Main");
				forest.SetSize(0.0f, 0.08f);
				forest.SetLocation(fX, fZ);
				forest.SetCoherence(0.3f);
				forest.SetSmoothDistance(1);
				forest.AddConstraint(AvoidForest);
				forest.SetMix(baseMix);
				forest.Build();
			}
		}
	}

	//Set up post-map data (Camps, beacons, units)
	private void PostInitSetup()
	{
		// Keep tech consistent with the player and what they have access to
		TechLevelSet t = default(TechLevelSet);
		// Sets the enemy to age 4 with tower and wall tech levels of 4; other TechLevelSet fields
		// stay at their defaults.
		t.PlayerAge = 4;

		t.TOW_TechLevel = 4;
		t.WAL_TechLevel = 4;
		UtilsCH_UpgradeTech(
		m_EnemyPlayerID,
		t
		);

		// Make the desert magnitude units tougher - it's somewhat thematic and introduces a check for the shipment!
		UtilsCT_ModifyUnitHealth(m_EnemyPlayerID, "Eg_Cav_WarElephant", 500, 0);

		// Camps + Locations
		m_CampClass = new Class("CampClass");

		// These names must match areas in the scenario, since camps are placed in them by
		// reference.
		m_AreaA = FindArea("Quest_Area_A");
		m_AreaB = FindArea("Quest_Area_B");
		m_AreaC = FindArea("Quest_Area_C");
		m_AreaD = FindArea("Quest_Area_D");
		m_AreaE = FindArea("Quest_Area_E");
		// Every camp targets player 1's area, so all deployed units head for the human base.
		string strLocPlayer1 = UtilsAH_ConvertAreaToTriggerString("Player1");

		// Player 2/Enemy Determines their architectural units, tech level, as well as consequently deciding the creatures around them.

		string inf1_factory = UtilsCH_GetCivFactory_INF01(m_EnemyPlayerID);
		// Unit types follow the enemy civ's infantry, archer, cavalry and fort lines; each line's
		// two picks use the argument pairs (1, 3) and (2, 4).
		string inf1_unit1 = UtilsCH_GetCivUnitBuiltBy_INF01(m_EnemyPlayerID, 1, 3);
		string inf1_unit2 = UtilsCH_GetCivUnitBuiltBy_INF01(m_EnemyPlayerID, 2, 4);
		string arc1_factory = UtilsCH_GetCivFactory_ARC01(m_EnemyPlayerID);
		string arc1_unit1 = UtilsCH_GetCivUnitBuiltBy_ARC01(m_EnemyPlayerID, 1, 3);
		string arc1_unit2 = UtilsCH_GetCivUnitBuiltBy_ARC01(m_EnemyPlayerID, 2, 4);
		string cav1_factory = UtilsCH_GetCivFactory_CAV01(m_EnemyPlayerID);
		string cav1_unit1 = UtilsCH_GetCivUnitBuiltBy_CAV01(m_EnemyPlayerID, 1, 3);
		string cav1_unit2 = UtilsCH_GetCivUnitBuiltBy_CAV01(m_EnemyPlayerID, 2, 4);
		string tower_factory = UtilsCH_GetCivFactory_FORT(m_EnemyPlayerID);
		string tower_unit = UtilsCH_GetCivUnitBuiltBy_FORT_MAIN(m_EnemyPlayerID, 3, 3);

		//Camp In Region A
		UtilsCA_MakeCampInArea(m_EnemyPlayerID, tower_factory, tower_unit, 900, 49.0f, strLocPlayer1, m_CampClass, m_AreaA, 20.0f, 0.0f, "Shared/Shared_Camp_4_Towers", 0, 0, false);

		// The fourth arguments vary per camp, e.g. 643, 583, 493 and 363 in area A, so these camps
		// do not all act together.
		UtilsCA_MakeCampInArea(m_EnemyPlayerID, inf1_factory, inf1_unit2, 643, 49.0f, strLocPlayer1, m_CampClass, m_AreaA, 20.0f, 60.0f, "Shared/Shared_Camp_1_Tower", -2, +3, false);
		UtilsCA_MakeCampInArea(m_EnemyPlayerID, inf1_factory, inf1_unit1, 583, 49.0f, strLocPlayer1, m_CampClass, m_AreaA, 12.0f, 2.0f);
		UtilsCA_MakeCampInArea(m_EnemyPlayerID, inf1_factory, inf1_unit1, 493, 49.0f, strLocPlayer1, m_CampClass, m_AreaA, 12.0f, 2.0f);
		UtilsCA_MakeCampInArea(m_EnemyPlayerID, inf1_factory, inf1_unit1, 363, 49.0f, strLocPlayer1, m_CampClass, m_AreaA, 12.0f, 2.0f);

		//Camp In Region B

		UtilsCA_MakeCampInArea(m_EnemyPlayerID, tower_factory, tower_unit, 720, 49.0f, strLocPlayer1, m_CampClass, m_AreaB, 20.0f, 0.0f, "Shared/Shared_Camp_4_Towers", 0, 0, false);
		UtilsCA_MakeCampInArea(m_EnemyPlayerID, tower_factory, tower_unit, 600, 49.0f, strLocPlayer1, m_CampClass, m_AreaB, 16.0f, 60.0f, "Shared/Shared_Camp_4_Towers", 0, 0, false);

		// In area B the archer camps' fourth arguments step down by 60 (211, 151, 91, 31), as do
		// the infantry camps' (313 to 133).
		UtilsCA_MakeCampInArea(m_EnemyPlayerID, arc1_factory, arc1_unit2, 211, 49.0f, strLocPlayer1, m_CampClass, m_AreaB, 12.0f, 2.0f);
		UtilsCA_MakeCampInArea(m_EnemyPlayerID, arc1_factory, arc1_unit1, 151, 49.0f, strLocPlayer1, m_CampClass, m_AreaB, 12.0f, 2.0f);
		UtilsCA_MakeCampInArea(m_EnemyPlayerID, arc1_factory, arc1_unit1, 91, 49.0f, strLocPlayer1, m_CampClass, m_AreaB, 12.0f, 2.0f);
		UtilsCA_MakeCampInArea(m_EnemyPlayerID, arc1_factory, arc1_unit1, 31, 49.0f, strLocPlayer1, m_CampClass, m_AreaB, 12.0f, 2.0f);

		UtilsCA_MakeCampInArea(m_EnemyPlayerID, inf1_factory, inf1_unit2, 313, 49.0f, strLocPlayer1, m_CampClass, m_AreaB, 12.0f, 2.0f);
		UtilsCA_MakeCampInArea(m_EnemyPlayerID, inf1_factory, inf1_unit1, 253, 49.0f, strLocPlayer1, m_CampClass, m_AreaB, 12.0f, 2.0f);
		UtilsCA_MakeCampInArea(m_EnemyPlayerID, inf1_factory, inf1_unit1, 193, 49.0f, strLocPlayer1, m_CampClass, m_AreaB, 12.0f, 2.0f);
		UtilsCA_MakeCampInArea(m_EnemyPlayerID, inf1_factory, inf1_unit1, 133, 49.0f, strLocPlayer1, m_CampClass, m_AreaB, 12.0f, 2.0f);

		//Camp In Region C + Guardians
		UtilsCA_MakeCampInArea(m_EnemyPlayerID, tower_factory, tower_unit, 420, 49.0f, strLocPlayer1, m_CampClass, m_AreaC, 20.0f, 0.0f, "Shared/Shared_Camp_4_Towers", 0, 0, false);
		// Cavalry camps in area C use 47 where the other camps pass 49.
		UtilsCA_MakeCampInArea(m_EnemyPlayerID, cav1_factory, cav1_unit2, 721, 47.0f, strLocPlayer1, m_CampClass, m_AreaC, 16.0f, 60.0f, "Shared/Shared_Camp_1_Tower", 2, 3, true);

		UtilsCA_MakeCampInArea(m_EnemyPlayerID, cav1_factory, cav1_unit1, 541, 47.0f, strLocPlayer1, m_CampClass, m_AreaC, 12.0f, 2.0f);
		UtilsCA_MakeCampInArea(m_EnemyPlayerID, cav1_factory, cav1_unit1, 281, 47.0f, strLocPlayer1, m_CampClass, m_AreaC, 12.0f, 2.0f);
		UtilsCA_MakeCampInArea(m_EnemyPlayerID, cav1_factory, cav1_unit1, 121, 47.0f, strLocPlayer1, m_CampClass, m_AreaC, 12.0f, 2.0f);

		// Areas D and E each get one infantry camp with the smallest fourth arguments (30 and 29)
		// and 29 in place of 49.
		UtilsCA_MakeCampInArea(m_EnemyPlayerID, inf1_factory, inf1_unit1, 30, 29.0f, strLocPlayer1, m_CampClass, m_AreaD, 12.0f, 0.0f, "Shared/Shared_Camp_1_Tower", -2, 3, false);
		UtilsCA_MakeCampInArea(m_EnemyPlayerID, inf1_factory, inf1_unit1, 29, 29.0f, strLocPlayer1, m_CampClass, m_AreaE, 12.0f, 2.0f, "Shared/Shared_Camp_1_Tower", 2, 3, true);
	}

	private void SetUpSecondaryCompletion()
	{
		// Objective progress counts this civ's villager type for the human player.
		string units_to_track = UtilsCH_GetVillager(m_HumanPlayerID);
		int questID = VariableGet("QuestID", 0);

		// A QuestID of 0 means no quest is attached, so no objective triggers are made.
		if (questID == 0)
		{
			Info("There wasn't a valid QuestID");
			return;
		}

		CreateTrigger("_CompleteSecondary", true, true, false, 3, false, false);
		// The secondary objective completes once the human has at least 100 villagers.
		TriggerCondition_PlayerUnitCount(m_HumanPlayerID, units_to_track, ">=", 100);
		TriggerEffect_QuestObjectiveComplete(questID, "CompleteSecondary");

		CreateTrigger("_CompletePrimary", true, false, false, 1, false, false);
		// The primary objective completes at a human population of 200 or more.
		TriggerCondition_PlayerPopulation(m_HumanPlayerID, ">=", 200);
		TriggerEffect_QuestObjectiveComplete(questID, "CompletePrimary");
	}

	public Dictionary<string, TerrainData> terrainList = new Dictionary<string, TerrainData>();
	public Dictionary<TerrainPickerRegionType, AnimalCollective> animalList = new Dictionary<TerrainPickerRegionType, AnimalCollective>();
	private Class playerGroupingClass = new Class("player Grouping");
	private string m_PopupTextResourceBonus = "{61954}";
	/// <summary>
	/// Trigger index counters start at 1001 and, like the camp index, feed unique names.
	/// </summary>
	private int m_CurrentCTTriggerIndex = 1001;
	private int m_CurrentCHTriggerIndex = 1001;
	private int m_TechStatusActive = 2;
	private int m_TechStatusObtainable = 1;
	/// <summary>
	/// Each tech table has eight rows; the age tables hold three entries per row, with -1 filling
	/// unused slots in the dummy table.
	/// </summary>
	private int[] m_TechData_Start = new int[] { 74, 113, 780, 833, 1916, 1420, 1576, 2364 };
	private int[,] m_TechData_Age = new int[,] { { 0, 1, 2 }, { 110, 111, 112 }, { 773, 774, 775 }, { 830, 831, 832 }, { 1917, 1918, 1919 }, { 1483, 1418, 1419 }, { 1573, 1574, 1575 }, { 2365, 2366, 2367 } };
	private int[,] m_TechData_ChampionAge = new int[,] { { 0, 1498, 1179 }, { 110, 111, 112 }, { 1777, 1499, 1181 }, { 1757, 1500, 1180 }, { 1917, 1992, 1993 }, { 1483, 1501, 1505 }, { 1744, 1646, 1648 }, { 2365, 2467, 2468 } };
	private int[,] m_TechData_DummyAge = new int[,] { { -1, -1, -1 }, { 442, 443, 444 }, { -1, -1, -1 }, { -1, -1, -1 }, { -1, -1, -1 }, { 1484, -1, -1 }, { -1, -1, -1 }, { -1, -1, -1 } };
	private int _gtCurrentTrackingIndex = 1001;
	private readonly int _gtLevelsPerTier = 5;
	private readonly int _gtMaxPlayerLevel = 40;
	/// <summary>
	/// The three nugget arrays each hold five entries, one per tier.
	/// </summary>
	private readonly float[] _gtNuggetHp = new float[] { 150f, 180f, 225f, 450f, 700f };
	private readonly float[] _gtNuggetMeleeDps = new float[] { 0.18f, 0.18f, 0.27f, 0.55f, 0.7f };
	private readonly float[] _gtNuggetRangedDps = new float[] { 0.15f, 0.15f, 0.27f, 0.55f, 0.7f };
	private readonly string _gtPlayerTier = "GT_PlayerTier";
	private readonly int _gtStartingPlayerLevel = 20;
	/// <summary>
	/// Appended to every camp's names; advanced once per finished camp.
	/// </summary>
	private int m_CurrentCampIndex = 1001;
	private int m_CurrentGroupIndex = 1001;
	private int m_CurrentForceCompleteIndex = 1;
	private int m_CurrentObjectIndex = 1;
	private int m_CurrentAreaIndex = 1;
	/// <summary>
	/// Spawn triggers only fire while the enemy population is below this value.
	/// </summary>
	private int m_MaxPopAllowed = 180;
	private int m_HumanPlayerID = 1;
	/// <summary>
	/// The enemy player ID is drawn with RandInt between these bounds in PreInitSetup.
	/// </summary>
	private int m_MinEnemyPlayerID = 2;
	private int m_MaxEnemyPlayerID = 4;
	private string m_DefaultTerrain = "Greek Coast";
	/// <summary>
	/// Used when the scenarioFile variable is absent.
	/// </summary>
	private string m_ScenarioFile = "Shared/Shared_BuildArmy";
	#endregion
}
