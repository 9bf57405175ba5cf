using System;
using System.Collections.Generic;
public partial class RMScript : RandomMap
{
	#region "Utils"
	//***********************************************
	//Types named by the fields of the script

	public struct TerrainData
	{
		public string BaseMix;
		public string ForestMix;
	}

	public enum TerrainPickerRegionType { }
	public class AnimalCollective { }
	private class FactoryTechInfo { }
	private class UnitTechInfo { }
	private class MiscTechInfo { }
	private class MilestoneTechInfo { }

	// The age and tech line levels that UtilsCH_UpgradeTech raises a player to.
	private struct TechLevelSet
	{
		public int PlayerAge;
		public int TOW_TechLevel;
		public int WAL_TechLevel;
	}

	//***********************************************
	//Terrain picker

	// The two mixes FinishMapVisuals paints with, set by GetTerrain.
	private string baseMix;
	private string forestMix;

	private void GetTerrain(string strTerrain)
	{
		if (!isTerrainPickerInitalized)
		{
			terrainList.Add("Greek Coast", new TerrainData { BaseMix = "greek_coast_grass", ForestMix = "greek_coast_forest" });
			isTerrainPickerInitalized = true;
		}

		selectedData = terrainList[strTerrain];
		baseMix = selectedData.BaseMix;
		forestMix = selectedData.ForestMix;
	}

	//***********************************************
	//UtilsCH: civilisation helpers
	//A civilisation's proto is its prefix, by its index in m_CivNameArray, and the unit's kind: "Eg_Bldg_House" is
	//the egyptian house, "No_Bldg_House" the norse one.

	private static string[] m_CivProtoPrefixArray =
	{
		"Gr", "Eg", "No"
	};

	// Each factory kind (INF01, ARC01, CAV01, FORT) followed by the units it builds, from index 0.
	private static string[][] m_FactoryKinds =
	{
		new string[] { "Bldg_Barracks", "Inf_Spearman", "Inf_Swordsman", "Inf_Axeman", "Inf_Maceman", "Inf_Guardsman" },
		new string[] { "Bldg_ArcheryRange", "Arc_Archer", "Arc_Slinger", "Arc_Javelineer", "Arc_Crossbowman", "Arc_Longbowman" },
		new string[] { "Bldg_Stable", "Cav_Scout", "Cav_Lancer", "Cav_Raider", "Cav_Knight", "Cav_WarElephant" },
		new string[] { "Bldg_Fortress", "Inf_Champion", "Arc_Champion", "Cav_Champion", "Inf_TowerGuard", "Sie_Ram" }
	};

	static RMScript()
	{
		m_WALL_UNITS = new string[] { "Gr_Bldg_Wall", "Gr_Bldg_WallGate", "Eg_Bldg_Wall", "Eg_Bldg_WallGate", "No_Bldg_Wall", "No_Bldg_WallGate" };
	}

	private int UtilsCH_GetCivIndex(int playerID)
	{
		return Array.IndexOf(m_CivNameArray, GetPlayerCiv(playerID));
	}

	// The player's civilisation's proto of a kind such as "Bldg_House".
	private string UtilsCH_GetCivProto(int playerID, string strKind)
	{
		return m_CivProtoPrefixArray[UtilsCH_GetCivIndex(playerID)] + "_" + strKind;
	}

	// Registers the replacement, when the scenario loads, of any civilisation's proto by the player's one.
	private void UtilsCH_ReplaceUnitToMatchPlayerCiv(string strProto, int playerID)
	{
		AddProtoReplacement(strProto, UtilsCH_GetCivProto(playerID, strProto.Substring(strProto.IndexOf('_') + 1)));
	}

	private void UtilsCH_ForceWallsToMatchPlayerCiv(int playerID)
	{
		foreach (string strWall in m_WALL_UNITS)
			UtilsCH_ReplaceUnitToMatchPlayerCiv(strWall, playerID);
	}

	private string UtilsCH_GetVillager(int playerID)
	{
		return UtilsCH_GetCivProto(playerID, "Civ_Villager");
	}

	private string UtilsCH_GetCivFactory(int playerID, int nFactory)
	{
		return UtilsCH_GetCivProto(playerID, m_FactoryKinds[nFactory][0]);
	}

	// One of the factory's units, at random from index nFirst to index nLast.
	private string UtilsCH_GetCivUnitBuiltBy(int playerID, int nFactory, int nFirst, int nLast)
	{
		return UtilsCH_GetCivProto(playerID, m_FactoryKinds[nFactory][1 + RandInt(nFirst, nLast)]);
	}

	private string UtilsCH_GetCivFactory_INF01(int playerID) { return UtilsCH_GetCivFactory(playerID, 0); }
	private string UtilsCH_GetCivFactory_ARC01(int playerID) { return UtilsCH_GetCivFactory(playerID, 1); }
	private string UtilsCH_GetCivFactory_CAV01(int playerID) { return UtilsCH_GetCivFactory(playerID, 2); }
	private string UtilsCH_GetCivFactory_FORT(int playerID) { return UtilsCH_GetCivFactory(playerID, 3); }
	private string UtilsCH_GetCivUnitBuiltBy_INF01(int playerID, int nFirst, int nLast) { return UtilsCH_GetCivUnitBuiltBy(playerID, 0, nFirst, nLast); }
	private string UtilsCH_GetCivUnitBuiltBy_ARC01(int playerID, int nFirst, int nLast) { return UtilsCH_GetCivUnitBuiltBy(playerID, 1, nFirst, nLast); }
	private string UtilsCH_GetCivUnitBuiltBy_CAV01(int playerID, int nFirst, int nLast) { return UtilsCH_GetCivUnitBuiltBy(playerID, 2, nFirst, nLast); }
	private string UtilsCH_GetCivUnitBuiltBy_FORT_MAIN(int playerID, int nFirst, int nLast) { return UtilsCH_GetCivUnitBuiltBy(playerID, 3, nFirst, nLast); }

	// A trigger that sets the civilisation's start tech and its age techs up to PlayerAge active, and the tower and
	// wall lines to their levels. Age 1 is the start tech; the age tables hold ages 2 to 4, where -1 is none.
	private void UtilsCH_UpgradeTech(int playerID, TechLevelSet t)
	{
		int civ = UtilsCH_GetCivIndex(playerID);
		CreateTrigger("UtilsCH_"+m_CurrentCHTriggerIndex+"_TRIGGER_TECH", true, true);
		m_CurrentCHTriggerIndex = m_CurrentCHTriggerIndex + 1;

		TriggerEffect_TechStatus(playerID, m_TechData_Start[civ], m_TechStatusActive);
		for (int age = 2; age <= t.PlayerAge; age++)
		{
			TriggerEffect_TechStatus(playerID, m_TechData_Age[civ, age - 2], m_TechStatusActive);
			if (m_TechData_DummyAge[civ, age - 2] != -1)
				TriggerEffect_TechStatus(playerID, m_TechData_DummyAge[civ, age - 2], m_TechStatusActive);
		}
		TriggerEffect_TechLineLevel(playerID, "Tower", t.TOW_TechLevel);
		TriggerEffect_TechLineLevel(playerID, "Wall", t.WAL_TechLevel);
	}

	//***********************************************
	//UtilsCT_ModifyUnitHealth
	//Changes the player's proto hitpoints by fAmount, fDelay seconds in

	private void UtilsCT_ModifyUnitHealth(int playerID, string strProto, float fAmount, float fDelay)
	{
		CreateTrigger("UtilsCT_"+m_CurrentCTTriggerIndex+"_TRIGGER_HEALTH", true, false);
		m_CurrentCTTriggerIndex = m_CurrentCTTriggerIndex + 1;
		TriggerCondition_Timer(fDelay);
		TriggerEffect_ModifyProtoHitpoints(playerID, strProto, fAmount);
	}

	//***********************************************
	//UtilsAH: area helpers

	// The area's centre as a trigger location, or "" when there is no such area.
	private string UtilsAH_ConvertAreaToTriggerString(string strArea)
	{
		Area area = FindArea(strArea);
		if (area == null)
			return "";

		float fX = 0.0f;
		float fZ = 0.0f;
		GetAreaPosition(area, out fX, out fZ);
		return GetTriggerLocationString(fX, fZ);
	}

	// Places the grouping for the player at (fX, fZ) in meters, at a random rotation when bRotate.
	private void UtilsAH_AddGrouping(int playerID, string strGroupingFile, float fX, float fZ, string strPrefix, int nIndex, bool bRotate)
	{
		Grouping grouping = new Grouping(strPrefix+nIndex+"_GROUPING", strGroupingFile);
		if (bRotate)
			grouping.SetRotationType(GroupingRotationType.Random);
		grouping.PlaceAtLoc(playerID, fX / XFractionToMeters(1.0f), fZ / ZFractionToMeters(1.0f), 1);
	}

	//***********************************************
	//UtilsCA_MakeCampInArea
	//A camp whose army is always forced to the target, with no required quest variable, no MaintainCount cap and
	//a new deploy army

	private int UtilsCA_MakeCampInArea(int playerID, string strFactoryUnit, string strDeployUnit, float nStartDelay, float nSpawnInterval, string strTargetLoc, Class cSpawnerClass, Area spawnArea, float nEdgeDist, float nClassDist, string strCampGrouping, float offsetX, float offsetZ, bool bRotate)
	{
		return Core_MakeCampInArea(playerID, strFactoryUnit, strDeployUnit, nStartDelay, nSpawnInterval, strTargetLoc, true, cSpawnerClass, spawnArea, nEdgeDist, nClassDist, strCampGrouping, offsetX, offsetZ, bRotate, "", 0, -1);
	}

	private int UtilsCA_MakeCampInArea(int playerID, string strFactoryUnit, string strDeployUnit, float nStartDelay, float nSpawnInterval, string strTargetLoc, Class cSpawnerClass, Area spawnArea, float nEdgeDist, float nClassDist)
	{
		// Defaults to no camp grouping.
		return UtilsCA_MakeCampInArea(playerID, strFactoryUnit, strDeployUnit, nStartDelay, nSpawnInterval, strTargetLoc, cSpawnerClass, spawnArea, nEdgeDist, nClassDist, "", 0.0f, 0.0f, false);
	}

	//***********************************************
	//UtilsGT: the player's tier, one for every _gtLevelsPerTier levels above _gtStartingPlayerLevel

	private int _gtPlayerTierValue = 0;

	private void UtilsGT_PreInit()
	{
		int level = Math.Clamp(VariableGet("PlayerLevel", _gtStartingPlayerLevel), _gtStartingPlayerLevel, _gtMaxPlayerLevel);
		_gtPlayerTierValue = (level - _gtStartingPlayerLevel) / _gtLevelsPerTier;
		_gtPreInitComplete = true;
	}

	// Sets the quest variable _gtPlayerTier to the tier worked out by UtilsGT_PreInit.
	private void UtilsGT_Init()
	{
		CreateTrigger("UtilsGT_"+_gtCurrentTrackingIndex+"_TRIGGER_TIER", true, true);
		_gtCurrentTrackingIndex = _gtCurrentTrackingIndex + 1;
		TriggerEffect_QuestVarSet(_gtPlayerTier, _gtPlayerTierValue);
		_gtInitComplete = true;
	}
	#endregion
}
