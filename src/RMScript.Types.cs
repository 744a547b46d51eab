/*
 * Holds the data types that RMScript works with: animal pools with a random pick, per-category
 * tech levels, descriptors for units, factories, misc techs and milestones, a two-axis vector,
 * unit counts with tier selection, army and village records, and the enums these refer to. Most
 * types are plain value holders. There are two exceptions: AnimalCollective draws entries through
 * RandomMap.RandInt, and every VillageData constructor calls RandomMap.CreateArmy. Each
 * VillageData constructor then rewrites the caller's ArmyData templates so that every entry
 * carries the new army id and spawn area.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RandomMapBuilder;

public partial class RMScript : RandomMap
{
	/// <summary>
	/// Pairs object definitions with groupings under string keys. It stores the dictionaries it is
	/// given, not copies of them, so later edits through either reference are seen by both.
	/// </summary>
	private struct ExternalObjectSet
	{
		public Dictionary<string, ObjectDef> ObjectList;
		public Dictionary<string, Grouping> GroupingList;
		
		public ExternalObjectSet(Dictionary<string, ObjectDef> ObjectDefIDList, Dictionary<string, Grouping> GroupingIDList)
		{
			ObjectList = ObjectDefIDList;
			GroupingList = GroupingIDList;
		}
	}
	
	/// <summary>
	/// Four animal pools, one per role, that GetRandomAnimalData picks from.
	/// </summary>
	public struct AnimalCollective
	{
		public List<AnimalData> Predators; //tiger
		public List<AnimalData> Dangerous; //lion, rhino
		public List<AnimalData> Herdables; //ibex, gazelle, zebra
		public List<AnimalData> Huntables; //moose, boar, deer
		
		/// <summary>
		/// Draws random indices from dataList until it reaches an entry whose ExcludeList is null
		/// or lacks regionName. The loop ends only if at least one entry in dataList passes that
		/// test, and picks may repeat along the way.
		/// </summary>
		public AnimalData GetRandomAnimalData(List<AnimalData> dataList, string regionName)
		{
			bool bValidFound = false;
			// This default value is always overwritten inside the loop before it is returned.
			AnimalData data = new AnimalData();
			do
			{
				int randID = RandomMap.RandInt(0, dataList.Count - 1);
				data = dataList[randID];
				if (data.ExcludeList == null || !data.ExcludeList.Contains(regionName))
				{
					bValidFound = true;
				}
			} while (!bValidFound);
			
			return data;
		}
		
		/// <summary>
		/// SuggestedNumber is a suggestion carried with the pick and is not used by the selection.
		/// A null ExcludeList lets the entry appear in every region.
		/// </summary>
		public struct AnimalData
		{
			public string Protounit;
			public int SuggestedNumber;
			public List<string> ExcludeList;
		}
	}
	
	/// <summary>
	/// One level per tech category, plus the player's age. The category fields follow the same
	/// order as the MiscTechType members.
	/// </summary>
	public struct TechLevelSet
	{
		public int PlayerAge;
		public int TOW_TechLevel;
		public int WAL_TechLevel;
		public int ECO_TechLevel;
		public int ARM_TechLevel;
		public int HAL_TechLevel;
		public int INF_TechLevel;
		public int ARC_TechLevel;
		public int CAV_TechLevel;
		public int NAV_TechLevel;
		public int SIE_TechLevel;
		public int SPC_TechLevel;
		
		/// <summary>
		/// Puts the same value into all twelve fields, PlayerAge included. The struct's implicit
		/// parameterless form leaves every field at 0 instead.
		/// </summary>
		public TechLevelSet(int defaultLevel)
		{
			PlayerAge = defaultLevel;
			TOW_TechLevel = defaultLevel;
			WAL_TechLevel = defaultLevel;
			ECO_TechLevel = defaultLevel;
			ARM_TechLevel = defaultLevel;
			HAL_TechLevel = defaultLevel;
			INF_TechLevel = defaultLevel;
			ARC_TechLevel = defaultLevel;
			CAV_TechLevel = defaultLevel;
			NAV_TechLevel = defaultLevel;
			SIE_TechLevel = defaultLevel;
			SPC_TechLevel = defaultLevel;
		}
	}
	
	/// <summary>
	/// Describes a trainable unit by type name, age gate, producing factory subtype, class, role
	/// and attack kind.
	/// </summary>
	public struct UnitTechInfo
	{
		public string UnitType;
		public int ChampionTech;
		public int MinAge;
		public FactorySubType SubType;
		public bool IsAdvisor;
		public UnitClassType UnitClass;
		public UnitRoleType UnitRole;
		public UnitAttackInfo Attack;
		
		public UnitTechInfo(string strUnitType, int nChampionTech, int nMinAge, FactorySubType nSubType, bool bIsAdvisor, UnitClassType nClass, UnitRoleType nRole, UnitAttackInfo nUnitAttackInfo)
		{
			UnitType = strUnitType;
			ChampionTech = nChampionTech;
			MinAge = nMinAge;
			SubType = nSubType;
			IsAdvisor = bIsAdvisor;
			UnitClass = nClass;
			UnitRole = nRole;
			Attack = nUnitAttackInfo;
		}
	}
	
	/// <summary>
	/// SubType classifies the factory itself, while UnitProductionType names the FactorySubType of
	/// the units it makes.
	/// </summary>
	public struct FactoryTechInfo
	{
		public string FactoryType;
		public int MinAge;
		public FactorySubType SubType;
		public FactorySubType UnitProductionType;
		
		public FactoryTechInfo(string strFactoryType, int nMinAge, FactorySubType nSubType, FactorySubType nUnitProductionType)
		{
			FactoryType = strFactoryType;
			MinAge = nMinAge;
			SubType = nSubType;
			UnitProductionType = nUnitProductionType;
		}
	}
	
	/// <summary>
	/// Links a building to a tech id, the minimum age for it, its category and whether it is
	/// granted automatically.
	/// </summary>
	public struct MiscTechInfo
	{
		public string BuildingType;
		public int TechID;
		public int MinAge;
		public MiscTechType TechType;
		public bool IsAutoGranted;
		
		public MiscTechInfo(string strBuildingType, int nTechID, int nMinAge, MiscTechType nTechType, bool bIsAutoGranted)
		{
			BuildingType = strBuildingType;
			TechID = nTechID;
			MinAge = nMinAge;
			TechType = nTechType;
			IsAutoGranted = bIsAutoGranted;
		}
	}
	
	public struct MilestoneTechInfo
	{
		public string MilestoneTech;
		public int TechID;
		
		public MilestoneTechInfo (string strMilestoneTech, int nTechID)
		{
			MilestoneTech = strMilestoneTech;
			TechID = nTechID;
		}
	}
	
	//I'm surprised this doesn't already exist.
	public class Vector<T>
	{
		public T X { get; set; }
		public T Z { get; set; }
		
		/// <summary>
		/// Leaves X and Z at default(T), which is 0 for numeric T and null for reference types.
		/// </summary>
		public Vector() {}
		
		public Vector(T newX, T newZ)
		{
			X = newX;
			Z = newZ;
		}
	}
	
	/// <summary>
	/// A unit type with a count. MaintainCount is -1 unless the three-argument constructor supplies
	/// one.
	/// </summary>
	public struct UnitDataSet
	{
		public string UnitType;
		public int UnitCount;
		public int MaintainCount;
		
		public UnitDataSet(string strUnitType, int nUnitCount)
		{
			UnitType = strUnitType;
			UnitCount = nUnitCount;
			MaintainCount = -1;
		}
		
		//Used for custom garrison
		public UnitDataSet(string strUnitType, int nUnitCount, int nMaintainCount)
		{
			UnitType = strUnitType;
			UnitCount = nUnitCount;
			MaintainCount = nMaintainCount;
		}
		
		//Used for alternative custom garrison thing for Kingdoms
		//Selects the number depending on nTier value
		public UnitDataSet(string strUnitType, int nUnitCountT1, int nUnitCountT2, int nUnitCountT3, int nUnitCountT4, int nUnitCountT5, int nTier)
		{
			UnitType = strUnitType;
			// Fallback count, kept when nTier is outside 1 to 5.
			UnitCount = 1;
			MaintainCount = -1;
			
			// Picks the count that matches the tier. For example, counts 2,4,6,8,10 with nTier 3
			// give UnitCount 6, and nTier 0 leaves it at 1.
			switch(nTier)
			{
				case 1:
					UnitCount = nUnitCountT1;
					break;
				case 2:
					UnitCount = nUnitCountT2;
					break;
				case 3:
					UnitCount = nUnitCountT3;
					break;
				case 4:
					UnitCount = nUnitCountT4;
					break;
				case 5:
					UnitCount = nUnitCountT5;
					break;
				default:
					break;
			}
		}
	}
	
	/// <summary>
	/// Fields are readonly, so every value must be given through a constructor.
	/// </summary>
	public class ArmyData
	{
		public readonly int ArmyOwner;
		public readonly int ArmyId;
		public readonly string UnitType;
		public readonly string SpawnLoc;
		public readonly int UnitCount;
		public readonly string Clear;
		
		/// <summary>
		/// Template form: ArmyId, ArmyOwner and SpawnLoc stay at 0, 0 and null, and Clear stays
		/// null. buildContextArmyData reads only UnitType and UnitCount from such entries.
		/// </summary>
		public ArmyData(string unitType, int unitCount)
		{
			UnitType = unitType;
			UnitCount = unitCount;
		}
		
		/// <summary>
		/// Full form used once an army exists: ArmyOwner is fixed at 2 and Clear at the string
		/// "false".
		/// </summary>
		public ArmyData(int armyId, string unitType, string spawnLoc, int unitCount)
		{
			ArmyId = armyId;
			UnitType = unitType;
			SpawnLoc = spawnLoc;
			UnitCount = unitCount;
			ArmyOwner = 2;
			Clear = "false";
		}
	}
	
	
	/// <summary>
	/// A village encounter record. Constructing one creates its defender army, and also its raider
	/// army when raiders are given. Constructing the same village twice therefore creates duplicate
	/// armies.
	/// </summary>
	public class VillageData
	{
		public readonly string VillageName;
		
		public readonly string AreaDefenders;
		public readonly int ArmyDefendersId;
		public readonly List<ArmyData> ArmyDefendersData;
		
		public readonly bool HasRaiders;
		public readonly string AreaRaiders;
		public readonly int ArmyRaidersId;
		public readonly List<ArmyData> ArmyRaidersData;
		
		public readonly bool HasReward;
		public readonly Dictionary<string, int> ResourceReward;
		public readonly int[] BuildingsToConvert;
		
		public readonly bool HasBuildingsToDestroy;
		public readonly int[] BuildingsToDestroy;
		
		/// <summary>
		/// Defaults to true and is cleared only by the three-argument constructor. Each of the
		/// other constructors leaves it true.
		/// </summary>
		public readonly bool HasIncrementObjective = true;
		
		//Sets the army and spawn area of each unit entry
		private List<ArmyData> buildContextArmyData(string areaArmy, int armyId, List<ArmyData> armyData)
		{
			List<ArmyData> retArmyData = new List<ArmyData>();
			
			foreach(ArmyData data in armyData)
			{
				retArmyData.Add(new ArmyData(armyId, data.UnitType, areaArmy, data.UnitCount));
			}
			
			return retArmyData;
		}
		
		//No raiders, reward, buildings to destroy, no increment objective
		public VillageData(string villageName, string areaDefenders, List<ArmyData> armyDefendersData)
		{
			VillageName = villageName;
			
			AreaDefenders = areaDefenders; 
			// Passes owner 2 and names the army from the village, so a village named North gets
			// Army_Defenders_North.
			ArmyDefendersId = RandomMap.CreateArmy(2, "Army_Defenders_" + villageName);
			// Runs after CreateArmy because it needs ArmyDefendersId.
			ArmyDefendersData = buildContextArmyData(AreaDefenders, ArmyDefendersId, armyDefendersData);
			HasRaiders = false;
			
			HasReward = false;
			
			HasBuildingsToDestroy = false;
			
			HasIncrementObjective = false;
		}
		
		//No raiders, reward
		public VillageData(string villageName, string areaDefenders, List<ArmyData> armyDefendersData, int[] buildingsToDestroy)
		{
			VillageName = villageName;
			
			AreaDefenders = areaDefenders; 
			ArmyDefendersId = RandomMap.CreateArmy(2, "Army_Defenders_" + villageName);
			ArmyDefendersData = buildContextArmyData(AreaDefenders, ArmyDefendersId, armyDefendersData);
			HasRaiders = false;
			
			HasReward = false;
			
			HasBuildingsToDestroy = true;
			BuildingsToDestroy = buildingsToDestroy;
		}
		
		//No raiders
		public VillageData(string villageName, string areaDefenders, List<ArmyData> armyDefendersData, Dictionary<string, int> resourceReward, int[] buildingsToConvert, int[] buildingsToDestroy)
		{
			VillageName = villageName;
			
			AreaDefenders = areaDefenders; 
			ArmyDefendersId = RandomMap.CreateArmy(2, "Army_Defenders_" + villageName);
			ArmyDefendersData = buildContextArmyData(AreaDefenders, ArmyDefendersId, armyDefendersData);
			HasRaiders = false;
			
			HasReward = true;
			ResourceReward = resourceReward;
			BuildingsToConvert = buildingsToConvert;
			
			HasBuildingsToDestroy = true;
			BuildingsToDestroy = buildingsToDestroy;
		}
		
		//With raiders
		public VillageData(string villageName, string areaDefenders, List<ArmyData> armyDefendersData, string areaRaiders, List<ArmyData> armyRaiderData, Dictionary<string, int> resourceReward, int[] buildingsToConvert)
		{
			VillageName = villageName;
			
			AreaDefenders = areaDefenders; 
			ArmyDefendersId = RandomMap.CreateArmy(2, "Army_Defenders_" + villageName);
			ArmyDefendersData = buildContextArmyData(AreaDefenders, ArmyDefendersId, armyDefendersData);
			
			HasRaiders = true;
			AreaRaiders = areaRaiders;
			// A second army for the same village, named with the Raiders prefix.
			ArmyRaidersId = RandomMap.CreateArmy(2, "Army_Raiders_" + villageName);
			ArmyRaidersData = buildContextArmyData(AreaRaiders, ArmyRaidersId, armyRaiderData);
			
			HasReward = true;
			ResourceReward = resourceReward;
			BuildingsToConvert = buildingsToConvert;
		}
		
		//With raiders, buildings to destroy
		public VillageData(string villageName, string areaDefenders, List<ArmyData> armyDefendersData, string areaRaiders, List<ArmyData> armyRaiderData, Dictionary<string, int> resourceReward, int[] buildingsToConvert, int[] buildingsToDestroy)
		{
			VillageName = villageName;
			
			AreaDefenders = areaDefenders; 
			ArmyDefendersId = RandomMap.CreateArmy(2, "Army_Defenders_" + villageName);
			ArmyDefendersData = buildContextArmyData(AreaDefenders, ArmyDefendersId, armyDefendersData);
			
			HasRaiders = true;
			AreaRaiders = areaRaiders;
			ArmyRaidersId = RandomMap.CreateArmy(2, "Army_Raiders_" + villageName);
			ArmyRaidersData = buildContextArmyData(AreaRaiders, ArmyRaidersId, armyRaiderData);
			
			HasReward = true;
			ResourceReward = resourceReward;
			BuildingsToConvert = buildingsToConvert;
			
			HasBuildingsToDestroy = true;
			BuildingsToDestroy = buildingsToDestroy;
		}
	}
	//end new structs.
	
	public enum EnumGameOfUnit
	{
		Early = 1,
		Mid,
		Late
	}
	
	/// <summary>
	/// Values are implicit from 0 in declaration order, so inserting a member shifts the numbers of
	/// every member after it.
	/// </summary>
	public enum FactorySubType
	{
		INF01,
		INF02,
		ARC01,
		ARC02,
		CAV01,
		CAV02,
		NAV01,
		SIE01,
		SPC01,
		SPC02,
		SPC03,
		OFC01,
		FORT,
		PALI
	}
	
	/// <summary>
	/// Same member order as the category fields of TechLevelSet, TOW through SPC.
	/// </summary>
	public enum MiscTechType
	{
		TechTOW,
		TechWAL,
		TechECO,
		TechARM,
		TechHAL,
		TechINF,
		TechARC,
		TechCAV,
		TechNAV,
		TechSIE,
		TechSPC
	}
	
	/// <summary>
	/// Values are implicit from 0, starting with Hitpoints. The comment groups show which members
	/// apply to armies, units or buildings, and reordering a member changes its number.
	/// </summary>
	public enum ModifyProtoUnitFields
	{
		//shared with armies
		Hitpoints,
		Speed,
		LOS,
		TrainPoints,
		BuildPoints,
		MaxContained,
		PopulationCount,
		PopCapAddition,
		Lifespan,
		RechargeTime,
		BuildLimit,
		Range,
		MinimumRange,
		HealingRate,
		HealingRange,
		CostGold,
		CostWood,
		CostFood,
		CostStone,
		CostHomeCityResources,
		CostXP,
		CostShips,
		CarryCapacityGold,
		CarryCapacityWood,
		CarryCapacityFood,
		CarryCapacityStone,
		CarryCapacityHomeCityResources,
		CarryCapacityXP,
		CarryCapacityShips,
		ArmorHack,
		ArmorPierce,
		ArmorCrush,
		HandAttackHack,
		HandAttackPierce,
		HandAttackCrush,
		RangedAttackHack,
		RangedAttackPierce,
		RangedAttackCrush,
		HandBonusVsHero,
		HandBonusVsAbstractCavalry,
		HandBonusVsAbstractInfantry,
		HandBonusVsAbstractArcher,
		HandBonusVsAbstractSiege,
		HandBonusVsTower,
		HandBonusVsShip,
		HandBonusVsBuilding,
		HandBonusVsAbstractVillager,
		HandBonusVsHuntable,
		RangedBonusVsHero,
		RangedBonusVsAbstractCavalry,
		RangedBonusVsAbstractInfantry,
		RangedBonusVsAbstractArcher,
		RangedBonusVsAbstractSiege,
		RangedBonusVsTower,
		RangedBonusVsShip,
		RangedBonusVsBuilding,
		RangedBonusVsAbstractVillager,
		RangedBonusVsHuntable,
		HitPercent,
		HitPercentDamageMultiplier,
		HitPercentType,
		
		//units only
		BuildingWorkRate,
		ResearchPoints,
		
		//buildings only
		BuildBounty,
		PopulationCapBonus,
		PopulationCapExtra,
		RevealLOS,
		WorkRateSpecific,
		XPRate,
	}
	
	/// <summary>
	/// A factory subtype together with an age window given by MinAge and MaxAge.
	/// </summary>
	public struct RandomInfo
	{
		public FactorySubType ThisFactory;
		public int MinAge;
		public int MaxAge;
	}
	
	//recreated in C#
	public struct TerrainData
	{
		public string BaseMix;
		public string ForestMix;
		public string ForestType;
		public string WaterType;
		public string CliffType;
		public string Standard01TreeType;
		public string Standard02TreeType;
		public string Standard2x2TreeType;
		public string Alt2x2TreeType;
		public string StragglerTreeType;
		public string GrassBladesType;
		public string ForestTerrainTexture;
		public string FishType;
		public string PredatorType;
		public string DangerousType;
		public string HerdableType;
		public string HuntableType;
		public int SuggestedPredatorNum;
		public int SuggestedDangerousNum;
		public int SuggestedHerdableNum;
		public int SuggestedHuntableNum;
		public string BirdType;
		public List<string> LightingSets;
		public bool AllowedInPvP;
		public TerrainPickerRegionType RegionType;
		public bool PlaceHerdablesInSkirmish;
	}
	
	/// <summary>
	/// Values are explicit, so the numbers stay fixed even if the members are reordered.
	/// </summary>
	public enum TerrainPickerRegionType
	{
		Greek = 0,
		Egypt = 1,
		Celt = 2
	}
	
	public enum UnitAttackInfo
	{
		None,
		Melee,
		Ranged,
		Both
	}
	
	public enum UnitClassType
	{
		Infantry,
		Archery,
		Cavalry,
		Siege,
		Priest,
		Ship
	}
	
	public enum UnitRoleType
	{
		Basic,
		AntiInfantry,
		AntiArchery,
		AntiCavalry,
		Ranged,
		Heavy,
		Ram,
		RangedSiege,
		Trebuchet,
		HealOnly,
		Unique,
		Convert,
		AntiShip,
		AdvisorUnit,
		Any
	}
	
	/// <summary>
	/// eNumTimesOfDay is 5, equal to the number of members before it, Random included.
	/// </summary>
	public enum timeOfDay
    {
       eTimeOfDayMorning = 0,
       eTimeOfDayNoon = 1,
       eTimeOfDayAfternoon = 2,
       eTimeOfDayEvening = 3,
       eTimeOfDayRandom = 4,
       eNumTimesOfDay = 5
    };
}
