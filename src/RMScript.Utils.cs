using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

public partial class RMScript : RandomMap
{
    /// <summary>
    /// Set by InitScenarioData; read by the defender, raider and capture handlers.
    /// </summary>
    public List<VillageData> villageList;

    /// <summary>
    /// The region of the terrain last picked by GetTerrain.
    /// </summary>
    public TerrainPickerRegionType region;

    /// <summary>
    /// Units by civ; civ 4 is the quest's enemy and the only civ with units here.
    /// </summary>
    private Dictionary<int, UnitTechInfo[]> m_UnitData = new Dictionary<int, UnitTechInfo[]>()
    {
        { 4, new UnitTechInfo[] {
            new UnitTechInfo("Pe_Inf_Spearman", -1, 1, FactorySubType.INF01, false, UnitClassType.Infantry, UnitRoleType.Basic, UnitAttackInfo.Melee),
            new UnitTechInfo("Pe_Arc_Bowman", -1, 1, FactorySubType.ARC01, false, UnitClassType.Archery, UnitRoleType.Basic, UnitAttackInfo.Ranged),
            new UnitTechInfo("Pe_Inf_Sparabara", -1, 2, FactorySubType.INF02, false, UnitClassType.Infantry, UnitRoleType.Basic, UnitAttackInfo.Melee),
            new UnitTechInfo("Pe_Arc_Takabara", -1, 2, FactorySubType.ARC02, false, UnitClassType.Archery, UnitRoleType.Basic, UnitAttackInfo.Ranged),
            new UnitTechInfo("Pe_Cav_Cataphract", -1, 3, FactorySubType.CAV01, false, UnitClassType.Cavalry, UnitRoleType.Basic, UnitAttackInfo.Melee),
            new UnitTechInfo("Pe_Sie_WarWagon", -1, 3, FactorySubType.SIE01, false, UnitClassType.Siege, UnitRoleType.Basic, UnitAttackInfo.Ranged) } }
    };
    private Dictionary<int, string> m_FortressData = new Dictionary<int, string>() { { 4, "Pe_Bldg_Fortress" } };
    private Dictionary<int, string> m_GuardtowerData = new Dictionary<int, string>() { { 4, "Pe_Bldg_GuardTower" } };

    /// <summary>
    /// Tower and wall techs, one row per civ and one column per age from 1 to 4; -1 is no tech.
    /// The other MiscTechType lines have no techs.
    /// </summary>
    private int[,] m_TechData_TOW = new int[8, 4] { { 59, 58, 57, 54 }, { 59, 58, 57, 54 }, { 59, 58, 57, 54 }, { 59, 58, 57, 54 }, { 1504, 1503, 1502, 54 }, { 59, 58, 57, 54 }, { 59, 58, 57, 54 }, { 59, 58, 57, 54 } };
    private int[,] m_TechData_WAL = new int[8, 4] { { 268, -1, -1, 53 }, { 268, -1, -1, 53 }, { 268, -1, -1, 53 }, { 268, -1, -1, 53 }, { 268, -1, -1, 53 }, { 268, -1, -1, 53 }, { 268, -1, -1, 53 }, { 268, -1, -1, 53 } };

    private int _gtCurrentPlayerTier;

    public TerrainData GetTerrain(string terrainName)
    {
        TerrainData terrain = terrainList[terrainName];
        region = terrain.RegionType;
        return terrain;
    }

    public string GetRandomUnit(int playerId, EnumGameOfUnit stage)
    {
        UnitTechInfo[] units = m_UnitData[GetPlayerCiv(playerId)].Where(unit => unit.MinAge == (int) stage).ToArray();
        return units[RandInt(0, units.Length - 1)].UnitType;
    }

    /// <summary>
    /// Every computer player is forced up to age 4; then the enemy team, player 2's, gets its
    /// boosts. On a repeat the computer gets its techs at once, else on the slowed timings.
    /// </summary>
    private void CommonMapSetup(bool bIsREPEAT, bool bIsELITE, bool bIsLEGENDARY)
    {
        for (int player = 1; player < cNumberPlayers; player++)
        {
            if (!IsPlayerHuman(player))
            {
                ForcePlayerAgeUp(player, 4, bIsREPEAT);
            }
        }

        AddSpecialEnemyBoosts(bIsELITE, bIsLEGENDARY, GetPlayerTeam(2), !bIsREPEAT);
    }

    private string UtilsAH_ConvertAreaToTriggerString(string areaName)
    {
        var location = GetAreaLocation(areaName);
        return string.Format(CultureInfo.InvariantCulture, "{0},0,{1}", location.X, location.Z);
    }

    private bool UtilsCH_IsCivMatching(int playerId, int civ)
    {
        return GetPlayerCiv(playerId) == civ;
    }

    private int UtilsCH_GetAgeTechID(int playerId, int age)
    {
        return m_TechData_Age[GetPlayerCiv(playerId) - 1, age - 2];
    }

    private int UtilsCH_GetMiscTechByTypeAndAge(int playerId, MiscTechType type, int age)
    {
        switch (type)
        {
            case MiscTechType.TechTOW:
                return m_TechData_TOW[GetPlayerCiv(playerId) - 1, age - 1];
            case MiscTechType.TechWAL:
                return m_TechData_WAL[GetPlayerCiv(playerId) - 1, age - 1];
            default:
                return -1;
        }
    }

    /// <summary>
    /// After delay seconds, gives each tech line its techs up to the lower of its level and the
    /// player's age, as obtainable only or active.
    /// </summary>
    private void UtilsCH_UpgradeTech(int playerId, TechLevelSet levels, float delay, bool obtainableOnly = false)
    {
        CreateTrigger("UtilsCH_UpgradeTech_P" + playerId + "_" + m_CurrentCHTriggerIndex++);
        TriggerCondition_Timer(delay);
        UtilsCH_SetTechStatus(playerId, levels, obtainableOnly ? m_TechStatusObtainable : m_TechStatusActive);
    }

    private void UtilsCH_DisableAllCivTech(int playerId)
    {
        CreateTrigger("UtilsCH_DisableAllCivTech_P" + playerId + "_" + m_CurrentCHTriggerIndex++);
        UtilsCH_SetTechStatus(playerId, new TechLevelSet(4), 0);
    }

    private void UtilsCH_SetTechStatus(int playerId, TechLevelSet levels, int status)
    {
        int[] lineLevels = { levels.TOW_TechLevel, levels.WAL_TechLevel, levels.ECO_TechLevel, levels.ARM_TechLevel, levels.HAL_TechLevel, levels.INF_TechLevel,
                             levels.ARC_TechLevel, levels.CAV_TechLevel, levels.NAV_TechLevel, levels.SIE_TechLevel, levels.SPC_TechLevel };
        foreach (MiscTechType type in Enum.GetValues<MiscTechType>())
        {
            for (int age = 1; age <= Math.Min(lineLevels[(int) type], levels.PlayerAge); age++)
            {
                int techId = UtilsCH_GetMiscTechByTypeAndAge(playerId, type, age);
                if (techId != -1)
                {
                    TriggerEffect_SetTechStatus(playerId, techId, status);
                }
            }
        }
    }

    private string UtilsCH_GetFortress(int playerId)
    {
        return m_FortressData[GetPlayerCiv(playerId)];
    }

    private string UtilsCH_GetGuardtower(int playerId)
    {
        return m_GuardtowerData[GetPlayerCiv(playerId)];
    }

    private void UtilsCT_ModifyUnitHealth(int playerId, string protoUnit, float hitpoints, float hitpointsPercent)
    {
        CreateTrigger("UtilsCT_ModifyUnitHealth_P" + playerId + "_" + m_CurrentCTTriggerIndex++);
        UtilsCT_ModifyUnitField(playerId, protoUnit, ModifyProtoUnitFields.Hitpoints, hitpoints, hitpointsPercent);
    }

    private void UtilsCT_ModifyUnitRangedDPS(int playerId, string protoUnit, float damage, float hackPercent, float piercePercent, float crushPercent)
    {
        CreateTrigger("UtilsCT_ModifyUnitRangedDPS_P" + playerId + "_" + m_CurrentCTTriggerIndex++);
        UtilsCT_ModifyUnitField(playerId, protoUnit, ModifyProtoUnitFields.RangedAttackHack, damage, hackPercent);
        UtilsCT_ModifyUnitField(playerId, protoUnit, ModifyProtoUnitFields.RangedAttackPierce, damage, piercePercent);
        UtilsCT_ModifyUnitField(playerId, protoUnit, ModifyProtoUnitFields.RangedAttackCrush, damage, crushPercent);
    }

    /// <summary>
    /// Raises the field by amount, then by the fraction percent; a zero adds no effect.
    /// </summary>
    private void UtilsCT_ModifyUnitField(int playerId, string protoUnit, ModifyProtoUnitFields field, float amount, float percent)
    {
        if (amount != 0f)
        {
            TriggerEffect_ModifyProtounit(playerId, protoUnit, field.ToString(), amount, false);
        }
        if (percent != 0f)
        {
            TriggerEffect_ModifyProtounit(playerId, protoUnit, field.ToString(), percent, true);
        }
    }

    /// <summary>
    /// The player's tier: the quest's GT_PlayerTier, else the tier of the starting level, kept
    /// within the tiers that the maximum level allows.
    /// </summary>
    private void UtilsGT_PreInit()
    {
        int tier = VariableGet(_gtPlayerTier, (_gtStartingPlayerLevel - 1) / _gtLevelsPerTier + 1);
        _gtCurrentPlayerTier = Math.Clamp(tier, 1, _gtMaxPlayerLevel / _gtLevelsPerTier);
    }

    private void UtilsGT_Init()
    {
        Info("PLAYER INFO: " + _gtPlayerTier + ":[" + _gtCurrentPlayerTier + "]");
    }
}
