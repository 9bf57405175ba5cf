using System.IO;
using System.Collections.Generic;

public partial class RMScript : RandomMap
{ 
  // Class variables
  private bool isMapSkirmish = false;
  
  // Terrain Picker variables
  private bool isTerrainPickerInitalized = false;
  private RMScript.TerrainData selectedData;
  // Starting terrain choice by region and quest map size
  private string region;
  private string questMapSize;
  
  // Nugget variables
  private int m_NextNuggetIndex = 0;
  private bool areNuggetsLegendary = false;
 
  // Trickle-over-time variable
  private bool m_TODStarted = false;
  
  private static Dictionary<string, int> dTechList = null; 
  private int m_TechStatusInactive;
 
  private static string[] m_CivPrefixArray =
  {
    "gk", "gp", "il"
  };  
  private static string[] m_CivNameArray =
  {
    "greek", "egyptian", "norse"
  }; 
  private static Dictionary<string, int> m_COMMON_UNITS = null;
  private static Dictionary<string, int>[] m_CUSTOM_UNITS; // Unit strings keyed to their indexes
  private static List<FactoryTechInfo>[] m_MILITARY_FACTORIES;
  private static List<UnitTechInfo>[] m_MILITARY_UNITS;
  private static string[,] m_SKIRMISH_GUARD_UNITS;
  private static string[] m_SKIRMISH_HIGH_RESOURCES_UNIT;
  private static string[] m_CONVERTING_PRIEST_UNITS;
  private static string[] m_CUSTOM_SURVIVAL_UNIT;
  private static string[] m_CUSTOM_SIEGE_BUILDING;
  private static string[] m_CUSTOM_SIEGE_UNIT;
  private static List<Dictionary<string, int>> m_NODE_CAPTURE_UNITS;
  private static string[] m_WALL_UNITS; 
					
  private static List<MiscTechInfo>[] m_MISC_TECH;
  
  private static Dictionary<string, List<int>> dAdvisorList = null;
  
    // These are under Other Tech in the Army Developer Tab
  private static List<MilestoneTechInfo>[] m_MILESTONE_TECH;


  // GlobalTheater player data
  bool _gtInitComplete = false;
  bool _gtPreInitComplete = false;
  private bool m_MaxTroopCountSet = false;
  private bool m_AttackManagementSet = false;
  
  // ---- Script-specific class members -------------------------
  private int m_EnemyPlayerID;
  private Class m_CampClass;
  private Area m_AreaA;
  private Area m_AreaB;
  private Area m_AreaC;
  private Area m_AreaD;
  private Area m_AreaE;
  
  // External object grouping list declaration
  struct ExternalObjectSet
  {
           public Dictionary<string, ObjectDef> ObjectList;
           public Dictionary<string, Grouping> GroupingList;
  };




  // --- From original layer script to create player area(s)
  /// <summary>
  /// CREATE_EXTERNAL_OBJECTS
  /// Place external objects into the scene
  /// </summary>
  /// <param name="questTargetClass">Class to add to external objects marked for for quests</param>
  /// <param name="clusterDistance">Distance for placing external objects</param>
  private ExternalObjectSet PlaceExternalObjects(Class questTargetClass, float clusterDistance)
  {
    // Both dictionaries are keyed by external object name and may hold definitions that were never
    // placed.
    ExternalObjectSet set;
    set.ObjectList = new Dictionary<string, ObjectDef>();
    set.GroupingList = new Dictionary<string, Grouping>();

    for (int i = 0; i < base.cNumberExternalObjects; i++)
    {
      // Find the area where the external object is going.
      string strArea = ExternObjGetArea(i);
      Area area = FindArea(strArea);
      // Entries naming an unknown area are skipped without registering anything.
      if (area != null){
        // Check to get the team.
        int team = ExternObjGetTeam(i);
        if (team >= 0) {
          // Get data string.
          string dataStr = ExternObjGetData(i);
          // An empty data string skips the entry entirely; it is neither registered nor placed.
          if (dataStr != "") {
            // Check to see if we have any quest target constraints.
            List<Constraint> questTargetConstraints = null;
            // Stays null when the area has no constraints; both placement branches test for
            // that.
            mQuestTargetConstraints.TryGetValue(strArea, out questTargetConstraints);

            // Check to see if we should force the object to the center of the area.
            bool forceToAreaCenter = ExternObjGetForceToCenter(i);
            if (!forceToAreaCenter)
              mQuestTargetPlaceAtCenter.TryGetValue(strArea, out forceToAreaCenter);

            string type = ExternObjGetType(i);
            string name = ExternObjGetName(i);
            if (type == "proto")
            {
              // Add a new object.
              ObjectDef def = new ObjectDef(name);
              // Dictionary.Add throws on a duplicate name, so two proto entries sharing a name
              // abort the whole placement pass.
              set.ObjectList.Add(name, def);

              // Set the count.
              int count = ExternObjGetCount(i);
              // A count of zero or less keeps the definition in the returned set but places
              // nothing.
              if (count > 0)
              {
                // Check to see if we need to make this into a quest target object.
                if (ExternObjGetUseQuestTargetIndicator(i))
                  def.SetQuestTargetIndicator("Effects\\GamePlay\\Highlight\\Highlight.xml");

                // Class, constraints and placement are applied only when AddItem reports
                // success.
                if (def.AddItem(dataStr, 1, clusterDistance))
                {
                  if (questTargetClass != null)
                    def.AddToClass(questTargetClass);

                  // Add the quest target constraints.
                  if (questTargetConstraints != null)
                  {
                    foreach (Constraint pConst in questTargetConstraints)
                      def.AddConstraint(pConst);
                  }

                  // Place the object.
                  if (forceToAreaCenter)
                    def.PlaceAtAreaLoc(team, area, count);
                  else
                    def.PlaceInArea(team, area, count);
                }
              }
            }
            else if (type == "group")
            {
              // Add a new object.
              Grouping grouping = new Grouping(name, dataStr);
              // Set before the count check, so it applies to every registered grouping.
              grouping.SetGroupingPlaceOffMapOK(true);
              // Same duplicate-name rule as for protos; the grouping is registered before the
              // count check, so a zero count still claims the name.
              set.GroupingList.Add(name, grouping);

              // Set the count.
              int count = ExternObjGetCount(i);
              if (count > 0)
              {
                // Add any classes.
                if (questTargetClass != null)
                  grouping.AddToClass(questTargetClass);

                // Set more properties.
                GroupingRotationType rotType = ExternObjGetGroupingRotationType(i);
                grouping.SetRotationType(rotType);

                bool rotateUnitOri = ExternObjGetGroupingRotateUnitOrientations(i);
                grouping.SetRotateUnitOrientations(rotateUnitOri);

                // Add the quest target constraints.
                if (questTargetConstraints != null)
                {
                  foreach (Constraint pConst in questTargetConstraints)
                    grouping.AddConstraint(pConst);
                }

                // Place the object.
                if (forceToAreaCenter)
                  grouping.PlaceAtAreaLoc(team, area, count);
                else
                  grouping.PlaceInArea(team, area, count);
              }
            }
          }
        }
      }
    }

    return set;
  }

  private ExternalObjectSet PlaceExternalObjects(Class questTargetClass)
  {
    // Defaults to no cluster distance.
    return PlaceExternalObjects(questTargetClass, 0.0f);
  }



  /// <summary>
  /// CREATE_PLAYER_AREAS
  /// Creates a square area around each human player.
  /// </summary>
  /// <param name="playerAreaClass">Class to add players to</param>
  /// <param name="tiles">Areas</param>
  private void CreatePlayerAreas(Class playerAreaClass, int tiles, bool debug, bool ignoreAI)
  {
    // Only advances when an area is actually built, so area names run Player1, Player2, … without
    // gaps even when players are skipped.
    int areaCount = 1;
    // Converted once; every player area gets the same tile-derived size.
    float fraction = AreaTilesToFraction(tiles);
    // Player 0 is never given an area; the loop starts at 1.
    for (int i=1; i < base.cNumberPlayers; i++)
    {
      // If the player is not human and the ignoreAI variable is set, skip this.
      if (ignoreAI && (IsPlayerHuman(i) == false))
      {
        continue;
      }
      
      // If the player is a spectator, skip this.
      if (IsPlayerSpectator(i))
      {
        continue;
      }

      // Create an area.
      Area area = new Area("Player" + areaCount);
      areaCount++;
      area.SetAsPlayersArea(i);
      area.SetSize(fraction, fraction);
      area.AddToClass(playerAreaClass);
      area.SetCoherence(1.0f);
      if (debug)
        area.SetTerrainType("greek\\citytile01_df");
      // Exactly one blob per area, centred on the player's location below.
      area.SetMinBlobs(1);
      area.SetMaxBlobs(1);
      area.SetToPlayerLoc(i);
      area.SetWarnFailure(false);
      area.SetQuest(true);
      area.Build();
      // Keyed by the area's own name; areaCount has already moved past it.
      SetQuestTargetPlaceAtCenter("Player" + (areaCount - 1), true);
    }
  }

  private void CreatePlayerAreas(Class playerAreaClass, int tiles, bool debug)
  {
    // Defaults to ignoring AI players.
    CreatePlayerAreas(playerAreaClass, tiles, debug, true);
  }

  private void CreatePlayerAreas(Class playerAreaClass, int tiles)
  {
    // Defaults to no debug terrain, which also means AI players are ignored.
    CreatePlayerAreas(playerAreaClass, tiles, false);
  }
}
