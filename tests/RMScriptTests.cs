/*
 * xUnit tests that run RMScript the same way the example host does, with name=value variables and
 * the quest.scn scenario, and then check what the map recorded: log lines, object replacements,
 * external objects and triggers. Trigger conditions and effects are compared as the formatted
 * strings built by RandomMap.Line, so strings are quoted and numbers and bools use invariant
 * culture. Scenario variants are temp copies of quest.scn with one player line rewritten.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

// One class: the stand-in's armies are static, so these tests must not run in parallel.
public class RMScriptTests
{
    /// <summary>
    /// quest.scn is read from the test output directory, so it must be copied there at build time.
    /// </summary>
    static readonly string Quest = Path.Combine(AppContext.BaseDirectory, "quest.scn");

    // Runs the script as the host does: the variables are name=value pairs.
    static RMScript Run(params string[] variables)
    {
        var map = new RMScript();
        foreach (string variable in variables)
        {
            // A split limit of 2 keeps any further '=' inside the value.
            string[] pair = variable.Split('=', 2);
            map.Variables[pair[0]] = pair[1];
        }
        map.Main();
        return map;
    }

    /// <summary>
    /// The defaults come first in the collection expression, so a later "scenarioFile=" or
    /// "QuestID=" passed by a test overwrites them in Variables.
    /// </summary>
    static RMScript RunQuest(params string[] variables) => Run(["scenarioFile=" + Quest, "QuestID=1", .. variables]);

    // quest.scn with one player line replaced.
    static string Scenario(string playerLine, string newLine)
    {
        // If playerLine is not found, Replace leaves the text unchanged and the copy equals
        // quest.scn.
        string path = Path.GetTempFileName();
        File.WriteAllText(path, File.ReadAllText(Quest).Replace(playerLine, newLine));
        return path;
    }

    /// <summary>
    /// Single throws when no trigger or more than one has this name, so it also checks that trigger
    /// names are unique.
    /// </summary>
    static RandomMap.Trigger Trigger(RMScript map, string name) => map.Triggers.Single(trigger => trigger.Name == name);

    /// <summary>
    /// Joins the effects of every trigger whose name starts with the prefix, in the order the
    /// triggers were created.
    /// </summary>
    static List<string> Effects(RMScript map, string namePrefix) =>
        map.Triggers.Where(trigger => trigger.Name.StartsWith(namePrefix)).SelectMany(trigger => trigger.Effects).ToList();

    [Fact]
    public void QuestMapIsBuiltFromTheScenario()
    {
        var map = RunQuest();

        // Progress 1f prints as "1" under invariant culture.
        Assert.Equal("Status [1]: Done.", map.Log[^1]);
        Assert.Equal(5, map.ObjectReplacements.Count);
        Assert.Contains(("Pe_Spc_Magus", "CustomPriest"), map.ObjectReplacements);
        Assert.Equal(("questTargets", 0f), Assert.Single(map.ExternalObjects));
        Assert.Contains(map.Log, line => line.StartsWith("Info: MAP SETTINGS:") && line.EndsWith("region:[Egypt]"));
    }

    [Fact]
    public void MissingScenarioOrBadQuestIdStopsWithNoTrigger()
    {
        var noScenario = Run("QuestID=1");
        Assert.Equal("Status [1]: Failed to load. Invalid scenarioFile.", noScenario.Log[^1]);
        Assert.Empty(noScenario.Triggers);

        var badQuest = Run("scenarioFile=" + Quest, "QuestID=0");
        // Skip(1) drops the first log line, whatever it is; exactly these two lines must follow
        // it.
        Assert.Equal(["Error: QuestID is invalid!", "Status [1]: QuestID is invalid!"], badQuest.Log.Skip(1));
        Assert.Empty(badQuest.Triggers);
    }

    [Fact]
    public void DefendersOfEveryVillageDeployAtTheirAreas()
    {
        var defenders = Trigger(RunQuest(), "DeployDefenders");
        var deploys = defenders.Effects
            .Select(effect => Regex.Match(effect, "^ArmyDeploy\\(2, (\\d+), \"\\w+\", \"([^\"]+)\", \\d+, \"false\"\\)$"))
            .Select(match => match.Groups[1].Value + " " + match.Groups[2].Value);

        // Defender army, area and army count of villages 1 to 6; armies 2, 4 and 6 are raiders.
        var villages = new[] { ("1", "60,0,80", 2), ("3", "120,0,60", 4), ("5", "100,0,140", 5), ("7", "160,0,120", 6), ("8", "140,0,180", 7), ("9", "180,0,180", 6) };
        // Enumerable.Repeat expands each village into one expected deploy per army unit, so
        // village 1 gives "1 60,0,80" twice. Order and count must both match, and an effect that
        // fails the regex yields " ".
        Assert.Equal(villages.SelectMany(village => Enumerable.Repeat(village.Item1 + " " + village.Item2, village.Item3)), deploys);

        // Village 5, army 8: three early enemy units, two mid ones, then its two named units.
        var units = defenders.Effects.Where(effect => effect.StartsWith("ArmyDeploy(2, 8,")).Select(effect => Regex.Match(effect, "\"Pe_\\w+?_(\\w+)\"").Groups[1].Value);
        // The alternations accept either unit of the same MinAge in m_UnitData, because the early
        // and mid picks are random, while the age-3 pair must come in this exact order.
        Assert.Matches("^(Spearman|Bowman){3}(Sparabara|Takabara){2}CataphractWarWagon$", string.Concat(units));
    }

    [Fact]
    public void RaidersWaitForTheirVillageCaptureThenMoveToIt()
    {
        var map = RunQuest();
        Assert.Equal(["DeployRaiders_village1", "DeployRaiders_village2", "DeployRaiders_village3"],
            map.Triggers.Where(trigger => trigger.Name.StartsWith("DeployRaiders_")).Select(trigger => trigger.Name));

        // Raider army, raiders' area and the village's defender area.
        foreach (var (village, army, from, to) in new[] { (1, 2, "40,0,150", "60,0,80"), (2, 4, "190,0,40", "120,0,60"), (3, 6, "30,0,190", "100,0,140") })
        {
            var raid = Trigger(map, "DeployRaiders_village" + village);
            Assert.False(raid.Active);
            Assert.False(raid.RunImmediately);
            // The float 17 formats as "17" with no decimal part.
            Assert.Equal(["Timer(17)"], raid.Conditions);
            Assert.All(raid.Effects.SkipLast(1), effect => Assert.Matches($"^ArmyDeploy\\(2, {army}, \"\\w+\", \"{from}\", \\d+", effect));
            Assert.Equal($"ArmyMove(2, {army}, \"{to}\", \"true\")", raid.Effects[^1]);
            // The raid trigger is inactive and waits, so the only thing tying it to its village is
            // the capture trigger firing it by Id.
            Assert.Contains($"FireEvent({raid.Id})", Trigger(map, "Village_Captured_village" + village).Effects);
        }
    }

    [Fact]
    public void CapturingAVillageHasItsConditionsAndRewards()
    {
        var map = RunQuest();

        // Defender army, buildings to destroy, buildings converted, raiders, counter object.
        var villages = new[] { (1, 0, 2, true, true), (3, 0, 2, true, true), (5, 4, 5, true, true), (7, 5, 3, false, true), (8, 0, 0, false, false), (9, 17, 0, false, true) };
        for (int index = 0; index < villages.Length; index++)
        {
            var (army, destroy, convert, raiders, counter) = villages[index];
            var capture = Trigger(map, "Village_Captured_village" + (index + 1));

            Assert.Equal($"ArmyIsDead(2, {army})", capture.Conditions[0]);
            Assert.Equal(destroy, capture.Conditions.Count(condition => condition.StartsWith("IsDead(")));
            // A village with any converted building gets exactly three zero grants; one with none
            // gets no grants.
            Assert.Equal(convert > 0 ? 3 : 0, capture.Effects.Count(effect => Regex.IsMatch(effect, "^GrantResources\\(1, \"(Food|Wood|Gold)\", 0\\)$")));
            Assert.Equal(convert, capture.Effects.Count(effect => Regex.IsMatch(effect, "^Convert\\(\\d+, 1\\)$")));
            Assert.Equal(raiders, capture.Effects.Any(effect => effect.StartsWith("FireEvent(")));
            Assert.Equal(counter, capture.Effects.Contains("UnitCreate(1, \"Qst_CounterObject\", \"40,0,40\")"));
        }
        // The order of the IsDead conditions counts, not just the set.
        Assert.Equal(["IsDead(19)", "IsDead(20)", "IsDead(18)", "IsDead(26)"], Trigger(map, "Village_Captured_village3").Conditions.Skip(1));
    }

    [Fact]
    public void HumanPlayerTechsAreDisabledThenRaised()
    {
        // The default case expects player 1; MainPlayerID=3 moves the disabled techs to player 3.
        foreach (var (variables, player) in new[] { (new string[0], 1), (new[] { "MainPlayerID=3" }, 3) })
        {
            var map = RunQuest(variables);
            var disable = map.Triggers.Single(trigger => trigger.Name.StartsWith("UtilsCH_DisableAllCivTech_"));

            // The tower row 59,58,57,54 is followed by the wall row of m_TechData_WAL, with its
            // two -1 columns skipped, leaving 268 and 53.
            Assert.Equal(new[] { 59, 58, 57, 54, 268, 53 }.Select(tech => $"SetTechStatus({player}, {tech}, 0)"), disable.Effects);
            // Trigger Id equals its place in Triggers, so the raise trigger must be created
            // directly after the disable trigger.
            var raise = map.Triggers[disable.Id + 1];
            Assert.StartsWith($"UtilsCH_UpgradeTech_P{player}_", raise.Name);
            Assert.Equal(["Timer(0)"], raise.Conditions);
        }
    }

    [Fact]
    public void ComputerPlayersAreForcedToAgeFour()
    {
        var map = RunQuest();
        foreach (int player in new[] { 2, 3, 4 })
            Assert.Equal([$"SetTechStatus({player}, 830, 2)", $"SetTechStatus({player}, 831, 2)", $"SetTechStatus({player}, 832, 2)"], Trigger(map, "UtilsSelmevo_Force_Age_4_P" + player).Effects);
        Assert.DoesNotContain(map.Triggers, trigger => trigger.Name == "UtilsSelmevo_Force_Age_4_P1");

        // A civ 2 computer on its own team gets no age tech and no boost.
        map = RunQuest("scenarioFile=" + Scenario("player 3 4 2 computer", "player 3 2 3 computer"));
        Assert.Empty(Trigger(map, "UtilsSelmevo_Force_Age_4_P3").Effects);
        Assert.Empty(Effects(map, "UtilsCT_ModifyUnitHealth_P3"));
    }

    [Fact]
    public void EnemyBoostsFollowTheDifficulty()
    {
        // A bool argument formats as "False" or "True"; false marks a flat amount, true a fraction
        // of the current value.
        string fortressHealth = "ModifyProtounit(2, \"Pe_Bldg_Fortress\", \"Hitpoints\", 15000, False)";
        string[] towerHealth = ["ModifyProtounit(2, \"Pe_Bldg_GuardTower\", \"Hitpoints\", 5000, False)"];
        string[] Ranged(string protoUnit) => new[] { "Hack", "Pierce", "Crush" }.Select(type => $"ModifyProtounit(2, \"{protoUnit}\", \"RangedAttack{type}\", 0.5, True)").ToArray();

        var normal = RunQuest();
        Assert.Equal([fortressHealth], Effects(normal, "UtilsCT_ModifyUnitHealth_P2"));
        Assert.Empty(Effects(normal, "UtilsCT_ModifyUnitRangedDPS_P2"));
        Assert.DoesNotContain(normal.Triggers, trigger => trigger.Name.StartsWith("p2setWallsAndTowers"));

        var legendary = RunQuest("IsLEGENDARY=true");
        Assert.Equal([fortressHealth, .. towerHealth], Effects(legendary, "UtilsCT_ModifyUnitHealth_P2"));
        Assert.Equal([.. Ranged("Pe_Bldg_Fortress"), .. Ranged("Pe_Bldg_GuardTower")], Effects(legendary, "UtilsCT_ModifyUnitRangedDPS_P2"));

        var elite = RunQuest("IsELITE=true");
        // Unlike UtilsCH_SetTechStatus, this trigger keeps the -1 entries, so they show up among
        // the second arguments.
        Assert.Equal(["268", "59", "-1", "58", "-1", "57", "53", "54"], Trigger(elite, "p2setWallsAndTowersToAge4").Effects.Select(effect => effect.Split(", ")[1]));

        var wallsS = RunQuest("IsELITE=true", "SetWallsAndTowersToAgeS=true");
        Assert.Equal(["53", "54", "268", "57", "58", "59", "302"], Trigger(wallsS, "p2setWallsAndTowersToAgeS").Effects.Select(effect => effect.Split(", ")[1]));
        // Setting walls and towers to age S replaces the age-4 trigger instead of adding to it.
        Assert.DoesNotContain(wallsS.Triggers, trigger => trigger.Name == "p2setWallsAndTowersToAge4");

        // A human on the enemy team is left alone.
        var humanAlly = RunQuest("scenarioFile=" + Scenario("player 4 4 2 computer", "player 4 4 2 human"));
        Assert.DoesNotContain(humanAlly.Triggers, trigger => trigger.Name.Contains("_P4"));
    }

    [Fact]
    public void ComputerTechsComeSlowlyOrAtOnceOnARepeat()
    {
        // Single enforces that each upgrade trigger has exactly one condition, its timer.
        List<string> Timers(RMScript map) => map.Triggers.Where(trigger => trigger.Name.StartsWith("UtilsCH_UpgradeTech_P2_")).Select(trigger => trigger.Conditions.Single()).ToList();

        var normal = RunQuest();
        Assert.Equal(["Timer(480)", "Timer(900)", "Timer(1200)", "Timer(1800)"], Timers(normal));
        // Skip(2).Take(3) selects the third to fifth effects across all of player 2's upgrade
        // triggers.
        Assert.Equal(["SetTechStatus(2, 59, 1)", "SetTechStatus(2, 58, 1)", "SetTechStatus(2, 268, 1)"], Effects(normal, "UtilsCH_UpgradeTech_P2_").Skip(2).Take(3));
        Assert.Equal(["Timer(240)", "Timer(450)", "Timer(600)", "Timer(900)"], Timers(RunQuest("IsLEGENDARY=true")));

        var repeat = RunQuest("IsREPEAT=true");
        Assert.Equal(["Timer(0)"], Timers(repeat));
        // On a repeat, one trigger at Timer(0) sets all six tower and wall techs to status 2.
        Assert.Equal(new[] { 59, 58, 57, 54, 268, 53 }.Select(tech => $"SetTechStatus(2, {tech}, 2)"), Effects(repeat, "UtilsCH_UpgradeTech_P2_"));
    }

    [Fact]
    public void PlayerTierIsFourByDefaultAndAtMostEight()
    {
        // UtilsGT_PreInit clamps the tier, so 12 comes out as 8. The log line shows the value of
        // _gtPlayerTier and then the tier in brackets.
        foreach (var (variables, tier) in new[] { (new string[0], 4), (new[] { "GT_PlayerTier=6" }, 6), (new[] { "GT_PlayerTier=12" }, 8) })
            Assert.Contains($"Info: PLAYER INFO: GT_PlayerTier:[{tier}]", RunQuest(variables).Log);
    }

    [Fact]
    public void RandomAnimalIsNeverOneExcludedForTheRegion()
    {
        // ExcludeList names the region where this animal may not be picked; the allowed animal has
        // no exclusions.
        var excluded = new RMScript.AnimalCollective.AnimalData { Protounit = "Lion", ExcludeList = ["Egypt"] };
        var allowed = new RMScript.AnimalCollective.AnimalData { Protounit = "Gazelle" };

        for (int pick = 0; pick < 50; pick++)
            Assert.Equal("Gazelle", new RMScript.AnimalCollective().GetRandomAnimalData([excluded, allowed], "Egypt").Protounit);
    }
}
