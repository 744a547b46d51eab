/*
 * Builds a quest map from a scenario file, then scripts six villages that the human player
 * captures. Main checks the required variables and registers object replacements before loading
 * the scenario. It then places scenario objects with a 30-unit spacing rule and runs
 * PostInitSetup. That method fills villageList and builds three groups of triggers over it. First
 * comes a defender deployment, then a timed raider trigger for each village that has raiders, then
 * a capture trigger for each village. Each capture trigger grants rewards and fires that village's
 * raider trigger, looked up by village name in raiderTriggers.
 */
using System.Collections.Generic;

public partial class RMScript : RandomMap
{
    /// <summary>
    /// For each non-human player on team nTeam, raises the fortress's health and optionally brings
    /// walls, towers and tech levels forward. The loop starts at player 1, so player 0 is never
    /// touched.
    /// </summary>
    private void AddSpecialEnemyBoosts(bool bIsElite, bool bIsLegendary, int nTeam, bool upgradeTech)
    {
        for (int player = 1; player < cNumberPlayers; player++)
        {
            if (GetPlayerTeam(player) == nTeam)
            {
                if (IsPlayerHuman(player))
                {
                    continue;
                }
                // Every matching AI fortress gets this 15000 health change, whatever the
                // difficulty flags.
                UtilsCT_ModifyUnitHealth(player, UtilsCH_GetFortress(player), 15000f, 0f);
                
                if (bIsLegendary)
                {
                    UtilsCT_ModifyUnitRangedDPS(player, UtilsCH_GetFortress(player), 0f, 0.5f, 0.5f, 0.5f);
                }

                if (bIsLegendary)
                {
                    UtilsCT_ModifyUnitHealth(player, UtilsCH_GetGuardtower(player), 5000f, 0f);
                    UtilsCT_ModifyUnitRangedDPS(player, UtilsCH_GetGuardtower(player), 0f, 0.5f, 0.5f, 0.5f);
                }

                // The SetWallsAndTowersToAgeS variable takes priority. When it is set, the elite
                // and legendary wall branch below is skipped even if those flags are on.
                if (VariableGet("SetWallsAndTowersToAgeS", false))
                {
                    SetWallsAndTowersToAgeS(player);
                }
                else if (bIsElite || bIsLegendary)
                {
                    // The trigger name includes the player number, so each AI player gets its own
                    // trigger, such as p3setWallsAndTowersToAge4 for player 3.
                    CreateTrigger("p" + player + "setWallsAndTowersToAge4");

                    // Ages 1 to 4 inclusive, with one wall tech and one tower tech per age, so
                    // eight tech-status effects are issued for each player.
                    for (int techAge = 1; techAge <= 4; techAge++)
                    {
                        TriggerEffect_SetTechStatus(player, UtilsCH_GetMiscTechByTypeAndAge(player, MiscTechType.TechWAL, techAge), m_TechStatusActive);
                        TriggerEffect_SetTechStatus(player, UtilsCH_GetMiscTechByTypeAndAge(player, MiscTechType.TechTOW, techAge), m_TechStatusActive);
                    }

                }
                

                if (upgradeTech)
                {
                    // AI building too fast.  Slow up their tech rate.
                    float a2 = 8 * 60;
                    float a3 = 15 * 60;
                    float a4 = 20 * 60;
                    float a5 = 30 * 60;
                    // Legendary halves every value in the schedule: 240, 450, 600 and 900.
                    if (bIsLegendary)
                    {
                        a2 = 4 * 60;
                        a3 = 7.5f * 60;
                        a4 = 10 * 60;
                        a5 = 15 * 60;
                    }

                    // Each call pairs one TechLevelSet level with its own time value, so the four
                    // calls step the AI through levels 1 to 4 in order.
                    UtilsCH_UpgradeTech(player, new TechLevelSet(1), a2, true);
                    UtilsCH_UpgradeTech(player, new TechLevelSet(2), a3, true);
                    UtilsCH_UpgradeTech(player, new TechLevelSet(3), a4, true);
                    UtilsCH_UpgradeTech(player, new TechLevelSet(4), a5, true);
                }
            }
        }
    }


    private void SetWallsAndTowersToAgeS(int playerId)
    {
        // Name carries the player id so the trigger is distinct for each player. The effects below
        // are issued after this call.
        CreateTrigger("p" + playerId + "setWallsAndTowersToAgeS");

        TriggerEffect_SetTechStatus(playerId, 53, m_TechStatusActive); // HUGE_WALLS
        TriggerEffect_SetTechStatus(playerId, 54, m_TechStatusActive); // HUGE_TOWERS
        TriggerEffect_SetTechStatus(playerId, 268, m_TechStatusActive); // WOODEN_WALLS

        // The tech set depends on the civ check. A match on civ 5 activates a separate tower set
        // plus tech 302. Any other civ gets the three tower techs in the else branch plus the same
        // 302.
        if (UtilsCH_IsCivMatching(playerId, 5))
        {
            // chinese towers
            TriggerEffect_SetTechStatus(playerId, 1502, m_TechStatusActive);
            TriggerEffect_SetTechStatus(playerId, 1503, m_TechStatusActive);
            TriggerEffect_SetTechStatus(playerId, 1504, m_TechStatusActive);

            // additional walls
            TriggerEffect_SetTechStatus(playerId, 302, m_TechStatusActive);
        }
        else
        {
            TriggerEffect_SetTechStatus(playerId, 57, m_TechStatusActive); // MEDIUM_TOWERS
            TriggerEffect_SetTechStatus(playerId, 58, m_TechStatusActive); // SMALL_TOWERS
            TriggerEffect_SetTechStatus(playerId, 59, m_TechStatusActive); // TINY_TOWERS
            TriggerEffect_SetTechStatus(playerId, 302, m_TechStatusActive); // ADDITIONAL_WALLING
        }


    }

    /// <summary>
    /// Optionally upgrades a player's tech set to the given age, then activates each age tech from
    /// 2 up to that age.
    /// </summary>
    private void ForcePlayerAgeUp(int playerId, int age, bool upgradeTech)
    {
        // upgrade all the techs
        if (upgradeTech)
        {
            // The upgrade runs before the age check, so it still happens when age is below 1.
            UtilsCH_UpgradeTech(playerId, new TechLevelSet(age), 0);
        }


        // An age of 0 or less activates no age techs and creates no trigger.
        if (age < 1)
        {
            return;
        }

        CreateTrigger("UtilsSelmevo_Force_Age_" + age + "_P" + playerId);
        // Example: age 4 for a civ matching neither check activates the age techs for 2, 3 and 4,
        // which is three effects.
        for (int techAge = 2; techAge <= age; techAge++)
        {

            // For civ 2 the loop breaks on its first pass, so no age tech is activated. For civ 5
            // this happens only when the target age is 2. At higher ages civ 5 goes through the
            // loop as normal.
            if (UtilsCH_IsCivMatching(playerId, 2) || (age == 2 && UtilsCH_IsCivMatching(playerId, 5)))
            {
                break;
            }

            TriggerEffect_SetTechStatus(playerId, UtilsCH_GetAgeTechID(playerId, techAge), m_TechStatusActive);
        }
    }


    public override void Main()
    {
        // Do the one-time init stuff...
        UtilsGT_PreInit();

        // Shows an empty status at the start of progress. The later calls set 1.0 on either a
        // failure or success.
        SetStatusText("", 0.01f);

        string scen = VariableGet("scenarioFile", "");
        // Without a scenario file nothing can be built, so Main reports the failure and stops
        // before any setup.
        if (string.IsNullOrEmpty(scen))
        {
            SetStatusText("Failed to load. Invalid scenarioFile.", 1.0f);
            return;
        }

        int questID = VariableGet("QuestID", 0);
        // Any QuestID below 1, including the default 0 when the variable is missing, aborts the
        // build.
        if (questID < 1)
        {
            Error("QuestID is invalid!");
            SetStatusText("QuestID is invalid!", 1.0f);
            return;
        }
        
        
        Info("MAP DATA: scen:[" + scen + "]");

        // Pre config setup
        PreInitSetup();


        // The name matches the single key in terrainList.
        GetTerrain("Persian Valley");
        
        InitializeFromScenario(scen);
        
        SetSkipBeautify(true);
        
        // Need to avoid any initial objects
        Class avoidInitialObjects = new Class("questTargets");
        
        // Keeps anything placed with this constraint at least 30 units away from objects in the
        // questTargets class.
        new ClassDistanceConstraint("quest target constraint", avoidInitialObjects, 30f);
        
        // Scenario objects are placed into the questTargets class so that the constraint above can
        // refer to them.
        PlaceExternalObjects(avoidInitialObjects, 0f);
        
        // Setup our map element creation page
        UtilsGT_Init();

        // Postconfig setup
        PostInitSetup();
        
        SetStatusText("Done.", 1.0f);
    }

    private void PreInitSetup()
    {
        // Each pair swaps a scenario object type for a custom type with the given name.
        AddObjectReplacement("Pe_Spc_Magus", "CustomPriest");
        AddObjectReplacement("Pe_Bldg_SiegeWorkshop", "CustomSiegeBuilding");
        AddObjectReplacement("Pe_Bldg_ArcheryRange", "CustomArcheryRange");
        AddObjectReplacement("Pe_Bldg_Barracks", "CustomBarracks");
        AddObjectReplacement("Pe_Bldg_Stables", "CustomStables");
    }

    // Called at a known time during startup
    private void PostInitSetup()
    {
        // Each flag defaults to false when its variable is missing.
        bool bIsREPEAT = VariableGet("IsREPEAT", false);

        bool bIsELITE = VariableGet("IsELITE", false);
        bool bIsLEGENDARY = VariableGet("IsLEGENDARY", false);
        Info("MAP SETTINGS: bIsREPEAT:[" + bIsREPEAT + "], bIsELITE:[" + bIsELITE + "], bIsLEGENDARY:[" + bIsLEGENDARY + "], region:[" + region + "]");


        int humanPlayer = VariableGet("MainPlayerID", -1);
        // The default -1 marks a missing MainPlayerID, and player 1 is used instead.
        if (humanPlayer == -1)
        {
            Info("No MainPlayerID specified, defaulting to 1");
            humanPlayer = 1;
        }
        Info("PLAYER INFO: MainPlayerID:[" + humanPlayer + "]");

        CommonMapSetup(bIsREPEAT, bIsELITE, bIsLEGENDARY);

        // Must run before the three Handle methods, because they all iterate villageList.
        InitScenarioData();

        // Disable techs, player upgrades
        UtilsCH_DisableAllCivTech(humanPlayer);

        
        // Match technologies for humanPlayer to the researched techs for their civ.
        var humanTechLevels = new TechLevelSet();
        humanTechLevels.PlayerAge = 4;
        humanTechLevels.INF_TechLevel = 4;
        humanTechLevels.ARC_TechLevel = 4;
        humanTechLevels.CAV_TechLevel = 4;
        humanTechLevels.SIE_TechLevel = 4;
        humanTechLevels.SPC_TechLevel = 4;
        humanTechLevels.ARM_TechLevel = 4;
        UtilsCH_UpgradeTech(humanPlayer, humanTechLevels, 0);

        //phase 0 -- defenders
        HandleDefenders();
        
        //phase 1 -- raiders
        HandleRaiders();

        //phase 2 -- win challenge
        HandleCaptureVillage();
    }

    private void InitScenarioData()
    {
        // The villages pass different sets of constructor arguments. Only village1 to village3
        // pass a second area and army list. Village1 to village4 pass a Food, Wood and Gold
        // dictionary with every amount at 0. Village3, village4 and village6 pass arrays of fixed
        // integers. VillageData decides what each argument sets.
        VillageData village1 = new VillageData(
                    "village1",
                    UtilsAH_ConvertAreaToTriggerString("Quest_Area_A"),
                    new List<ArmyData>() {
                        new ArmyData("Pe_Inf_Sparabara", RandInt(3, 4)),
                        new ArmyData("Pe_Inf_Spearman", RandInt(3, 4))
                     },
                     UtilsAH_ConvertAreaToTriggerString("Quest_Area_F"),
                     new List<ArmyData>() {
                         new ArmyData(GetRandomUnit(2, EnumGameOfUnit.Early), RandInt(3, 5)),
                         new ArmyData(GetRandomUnit(2, EnumGameOfUnit.Early), RandInt(3, 5)),
                         new ArmyData(GetRandomUnit(2, EnumGameOfUnit.Mid), RandInt(3, 4))
                     },
                     new Dictionary<string, int>()
                         {
                             { "Food", 0 }, { "Wood", 0 }, {"Gold", 0 }
                         },
                         new int[2]
                    );

        VillageData village2 = new VillageData(
                    "village2",
                    UtilsAH_ConvertAreaToTriggerString("Quest_Area_B"),
                    new List<ArmyData>() {
                        new ArmyData(GetRandomUnit(2, EnumGameOfUnit.Early), RandInt(3, 5)),
                        new ArmyData(GetRandomUnit(2, EnumGameOfUnit.Early), RandInt(3, 5)),
                        new ArmyData(RandInt(1,2) == 1 ? "Pe_Arc_Bowman" : "Pe_Arc_Takabara", RandInt(2, 4)),
                        new ArmyData(GetRandomUnit(2, EnumGameOfUnit.Mid), RandInt(1, 2))
                     },
                     UtilsAH_ConvertAreaToTriggerString("Player3"),
                     new List<ArmyData>() {
                         new ArmyData(GetRandomUnit(2, EnumGameOfUnit.Early), RandInt(4, 6)),
                         new ArmyData(GetRandomUnit(2, EnumGameOfUnit.Early), RandInt(5, 7)),
                         new ArmyData(GetRandomUnit(2, EnumGameOfUnit.Mid), RandInt(3, 4)),
                         new ArmyData(GetRandomUnit(2, EnumGameOfUnit.Mid), RandInt(2, 4)),
                         new ArmyData("Pe_Spc_Magus", RandInt(1, 3)),
                         new ArmyData(GetRandomUnit(2, EnumGameOfUnit.Late), RandInt(1, 2))
                        
                     },
                     new Dictionary<string, int>()
                         {
                             { "Food", 0 }, { "Wood", 0 }, {"Gold", 0 }
                         },
                         new int[2]
                    );

        VillageData village3 = new VillageData(
                    "village3",
                    UtilsAH_ConvertAreaToTriggerString("Quest_Area_C"),
                    new List<ArmyData>() {
                        new ArmyData("Pe_Spc_Magus", RandInt(1, 2)),
                        new ArmyData(GetRandomUnit(2, EnumGameOfUnit.Early), RandInt(5, 7)),
                        new ArmyData(GetRandomUnit(2, EnumGameOfUnit.Early), RandInt(5, 7)),
                        new ArmyData(GetRandomUnit(2, EnumGameOfUnit.Mid), RandInt(3, 5)),
                        new ArmyData(GetRandomUnit(2, EnumGameOfUnit.Mid), RandInt(3, 5)),
                     },
                     UtilsAH_ConvertAreaToTriggerString("Player4"),
                     new List<ArmyData>() {
                         new ArmyData(GetRandomUnit(2, EnumGameOfUnit.Early), RandInt(3, 6)),
                         new ArmyData(GetRandomUnit(2, EnumGameOfUnit.Early), RandInt(3, 6)),
                         new ArmyData(GetRandomUnit(2, EnumGameOfUnit.Early), RandInt(3, 6)),
                         new ArmyData(GetRandomUnit(2, EnumGameOfUnit.Mid), RandInt(2, 5)),
                         new ArmyData(GetRandomUnit(2, EnumGameOfUnit.Mid), RandInt(2, 5)),
                         new ArmyData(GetRandomUnit(2, EnumGameOfUnit.Mid), RandInt(2, 5)),
                         new ArmyData(GetRandomUnit(2, EnumGameOfUnit.Late), RandInt(1, 2)),
                         new ArmyData(GetRandomUnit(2, EnumGameOfUnit.Late), RandInt(1, 2))
                        
                     },
                     new Dictionary<string, int>()
                         {
                         { "Food", 0 }, { "Wood", 0 }, {"Gold", 0 }
                     },
                     new int[5],
                     new int[4] { 19, 20, 18, 26 }
                    );

        VillageData village4 = new VillageData(
                "village4",
                UtilsAH_ConvertAreaToTriggerString("Quest_Area_D"),
                new List<ArmyData>() {
                    new ArmyData(GetRandomUnit(2, EnumGameOfUnit.Early), RandInt(5, 7)),
                    new ArmyData(GetRandomUnit(2, EnumGameOfUnit.Early), RandInt(5, 7)),
                    new ArmyData(GetRandomUnit(2, EnumGameOfUnit.Early), RandInt(5, 7)),
                    new ArmyData(GetRandomUnit(2, EnumGameOfUnit.Mid), RandInt(3, 5)),
                    new ArmyData(GetRandomUnit(2, EnumGameOfUnit.Mid), RandInt(3, 5)),
                    new ArmyData(GetRandomUnit(2, EnumGameOfUnit.Late), RandInt(3, 5)),
                 },
                 new Dictionary<string, int>()
                 {
                     { "Food", 0 }, { "Wood", 0 }, {"Gold", 0 }
                 },
                 new int[3],
                 new int[5] { 209, 46, 210, 45, 43 }
                );

        VillageData village5 = new VillageData(
                "village5",
                UtilsAH_ConvertAreaToTriggerString("Quest_Area_E"),
                new List<ArmyData>() {
                    new ArmyData(GetRandomUnit(2, EnumGameOfUnit.Early), RandInt(6, 8)),
                    new ArmyData(GetRandomUnit(2, EnumGameOfUnit.Early), RandInt(6, 8)),
                    new ArmyData(GetRandomUnit(2, EnumGameOfUnit.Early), RandInt(6, 10)),
                    new ArmyData(GetRandomUnit(2, EnumGameOfUnit.Mid), RandInt(7, 8)),
                    new ArmyData(GetRandomUnit(2, EnumGameOfUnit.Mid), RandInt(7, 8)),
                    new ArmyData("Pe_Cav_Cataphract", RandInt(4, 6)),
                    new ArmyData("Pe_Sie_WarWagon", RandInt(2, 3)),
                 }
                );

        VillageData village6 = new VillageData(
                "village6",
                UtilsAH_ConvertAreaToTriggerString("Player2"),
                new List<ArmyData>() {
                    new ArmyData(GetRandomUnit(2, EnumGameOfUnit.Early), RandInt(6, 8)),
                    new ArmyData(GetRandomUnit(2, EnumGameOfUnit.Early), RandInt(6, 10)),
                    new ArmyData(GetRandomUnit(2, EnumGameOfUnit.Mid), RandInt(7, 8)),
                    new ArmyData(GetRandomUnit(2, EnumGameOfUnit.Mid), RandInt(7, 8)),
                    new ArmyData("Pe_Cav_Cataphract", RandInt(4, 8)),
                    new ArmyData("Pe_Sie_WarWagon", RandInt(1, 4)),
                 },
                 new int[17] { 
                    69, 103, 116, 
                    63, 105, 120, 
                    217, 67, 66, 
                    121, 119, 61, 
                    117, 42, 208, 
                    60, 218
               }
                );

        // The village names must stay unique. HandleRaiders uses them as dictionary keys, and Add
        // throws on a repeated key.
        villageList = new List<VillageData>() { village1, village2, village3, village4, village5, village6 };
    }

    private void HandleDefenders()
    {
        // One trigger covers the defenders of all villages, so every defender army is deployed
        // through it at once.
        CreateTrigger("DeployDefenders", true, true);
        foreach (VillageData village in villageList)
        {
            foreach (ArmyData armyData in village.ArmyDefendersData)
            {

                TriggerEffect_ArmyDeploy(armyData.ArmyOwner, armyData.ArmyId, armyData.UnitType, armyData.SpawnLoc, armyData.UnitCount, armyData.Clear);
            }
        }
    }

    private void HandleRaiders()
    {
        foreach (var village in villageList)
        {
            if (village.HasRaiders)
            {
                // The trigger is created with both flags false, and its returned id is stored
                // under the village name. The matching capture trigger later fires it through that
                // key.
                raiderTriggers.Add(village.VillageName, CreateTrigger("DeployRaiders_" + village.VillageName, false, false));
                // This timer condition is attached after the trigger is created and before its
                // deploy effects.
                TriggerCondition_Timer(17);

                foreach (ArmyData armyData in village.ArmyRaidersData)
                {
                    TriggerEffect_ArmyDeploy(armyData.ArmyOwner, armyData.ArmyId, armyData.UnitType, armyData.SpawnLoc, armyData.UnitCount, armyData.Clear);
                }

                // Once deployed, the raider army of player 2 is sent to the village's defender
                // area.
                TriggerEffect_ArmyMove(2, village.ArmyRaidersId, village.AreaDefenders, "true");
            }
        }
    }

    /// <summary>
    /// Builds one capture trigger per village. Its conditions are that the player-2 defender army
    /// is dead, plus that each listed building is dead when the village has such a list. When it
    /// fires, it pays rewards and converts buildings for player 1 and starts any follow-up.
    /// </summary>
    private void HandleCaptureVillage()
    {

        foreach (var village in villageList)
        {
            //each village captured
            CreateTrigger("Village_Captured_" + village.VillageName, true, true);
            TriggerCondition_ArmyIsDead(2, village.ArmyDefendersId);

            if (village.HasBuildingsToDestroy)
            {
                foreach (int target in village.BuildingsToDestroy)
                {
                    TriggerCondition_IsDead(target);
                }
            }

            if (village.HasReward)
            {
                // Each resource entry is granted to player 1. The dictionaries set up in
                // InitScenarioData hold zero for every resource.
                foreach (KeyValuePair<string, int> keyValue in village.ResourceReward)
                    TriggerEffect_GrantResources(1, keyValue.Key, keyValue.Value);

                foreach (int target in village.BuildingsToConvert)
                    TriggerEffect_Convert(target, 1);
            }

            if (village.HasRaiders)
            {
                // The indexer throws if the village name was never added in HandleRaiders.
                // HasRaiders must therefore give the same answer here as it did there.
                TriggerEffect_FireEvent(raiderTriggers[village.VillageName]);
            }

            if (village.HasIncrementObjective)
            {
                // Creates a Qst_CounterObject for player 1 at 40,0,40 each time a village with an
                // increment objective is captured.
                TriggerEffect_UnitCreate(1, "Qst_CounterObject", "40,0,40");
            }

        }
    }

    /// <summary>
    /// One terrain entry whose key is the name Main passes to GetTerrain.
    /// </summary>
    public Dictionary<string, TerrainData> terrainList = new Dictionary<string, TerrainData>() { { "Persian Valley", new TerrainData() { RegionType = TerrainPickerRegionType.Egypt } } };
    public Dictionary<TerrainPickerRegionType, AnimalCollective> animalList = new Dictionary<TerrainPickerRegionType, AnimalCollective>();
    
    private string m_PopupTextResourceBonus = "{61954}";
    /// <summary>
    /// Trigger index counters start at 1001.
    /// </summary>
    private int m_CurrentCTTriggerIndex = 1001;
    private int m_CurrentCHTriggerIndex = 1001;
    private int m_TechStatusActive = 2;
    private int m_TechStatusObtainable = 1;
    /// <summary>
    /// Eight start entries, matching the eight rows of each per-age table below.
    /// </summary>
    private int[] m_TechData_Start = new int[8] { 74, 113, 780, 833, 1916, 1420, 1576, 2364 };
    /// <summary>
    /// Eight rows of three entries each, which fits one row per start entry and one column per age.
    /// </summary>
    private int[,] m_TechData_Age = new int[8, 3] { { 0, 1, 2 }, { 110, 111, 112 }, { 773, 774, 775 }, { 830, 831, 832 }, { 1917, 1918, 1919 }, { 1483, 1418, 1419 }, { 1573, 1574, 1575 }, { 2365, 2366, 2367 } };
    private int[,] m_TechData_ChampionAge = new int[8, 3] { { 0, 1498, 1179 }, { 110, 111, 112 }, { 1777, 1499, 1181 }, { 1757, 1500, 1180 }, { 1917, 1992, 1993 }, { 1483, 1501, 1505 }, { 1744, 1646, 1648 }, { 2365, 2467, 2468 } };
    /// <summary>
    /// -1 fills every slot that has no dummy tech. Only two rows hold real values.
    /// </summary>
    private int[,] m_TechData_DummyAge = new int[8, 3] { { -1, -1, -1 }, { 442, 443, 444 }, { -1, -1, -1 }, { -1, -1, -1 }, { -1, -1, -1 }, { 1484, -1, -1 }, { -1, -1, -1 }, { -1, -1, -1 } };
    
    private int _gtCurrentTrackingIndex = 1001;
    private readonly int _gtLevelsPerTier = 5;
    private readonly int _gtMaxPlayerLevel = 40;
    
    /// <summary>
    /// Five tiers of nugget stats, with one value per tier in each of these three arrays.
    /// </summary>
    private readonly float[] _gtNuggetHp = new float[5] { 150, 180, 225, 450, 700 };
    private readonly float[] _gtNuggetMeleeDps = new float[5] { .18f, .18f, .27f, .55f, .7f };
    private readonly float[] _gtNuggetRangedDps = new float[5] { .15f, .15f, .27f, .55f, .7f };

    private readonly string _gtPlayerTier = "GT_PlayerTier";
    private readonly int _gtStartingPlayerLevel = 20;

    private int m_CurrentCampIndex = 1001;
    private int m_CurrentGroupIndex = 1001;
    private int m_CurrentForceCompleteIndex = 1;
    private int m_CurrentObjectIndex = 1;
    private int m_CurrentAreaIndex = 1;
    private int m_MaxPopAllowed = 180;

    /// <summary>
    /// Filled by HandleRaiders with trigger ids keyed by village name. HandleCaptureVillage reads
    /// it to fire the matching raider trigger.
    /// </summary>
    public Dictionary<string, int> raiderTriggers = new Dictionary<string, int>();
}
