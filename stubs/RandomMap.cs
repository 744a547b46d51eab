// A plain stand-in for the game engine's map generator, which is not part of this project and is
// not rebuilt here. It holds only what the map script calls, and records what the script asks of
// the engine (log lines, object replacements, armies, triggers with their conditions and effects)
// so that the example can print it and the tests can read it. Scenarios are read in the stand-in's
// own plain format: see quest.scn beside this file.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

public class RandomMap
{
    public class Trigger
    {
        public int Id;
        public string Name;
        public bool Active;
        public bool RunImmediately;
        public List<string> Conditions = new List<string>();
        public List<string> Effects = new List<string>();
    }

    /// <summary>Owner and name of each army; an army's id is its place in the list plus 1.</summary>
    public static List<(int Owner, string Name)> Armies = new List<(int Owner, string Name)>();

    /// <summary>The quest's variables, filled by the host before Main().</summary>
    public Dictionary<string, string> Variables = new Dictionary<string, string>();
    public List<string> Log = new List<string>();
    public bool SkipBeautify;
    public List<(string From, string To)> ObjectReplacements = new List<(string From, string To)>();
    public List<(string ClassName, float Distance)> ExternalObjects = new List<(string ClassName, float Distance)>();
    public List<Trigger> Triggers = new List<Trigger>();

    protected int cNumberPlayers;
    private Dictionary<int, (int Civ, int Team, bool Human)> players = new Dictionary<int, (int Civ, int Team, bool Human)>();
    private Dictionary<string, (float X, float Z)> areas = new Dictionary<string, (float X, float Z)>();

    public RandomMap()
    {
        Armies.Clear();
    }

    public virtual void Main()
    {
    }

    public T VariableGet<T>(string name, T defaultValue)
    {
        return Variables.TryGetValue(name, out string text) ? (T) Convert.ChangeType(text, typeof(T), CultureInfo.InvariantCulture) : defaultValue;
    }

    public void InitializeFromScenario(string path)
    {
        foreach (string line in File.ReadAllLines(path))
        {
            string[] words = line.Split('#')[0].Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 5 && words[0] == "player")
                players[int.Parse(words[1])] = (int.Parse(words[2]), int.Parse(words[3]), words[4] == "human");
            else if (words.Length == 4 && words[0] == "area")
                areas[words[1]] = (float.Parse(words[2], CultureInfo.InvariantCulture), float.Parse(words[3], CultureInfo.InvariantCulture));
        }
        cNumberPlayers = players.Count + 1;
    }

    public int GetPlayerTeam(int player) => players[player].Team;
    public bool IsPlayerHuman(int player) => players[player].Human;
    public int GetPlayerCiv(int player) => players[player].Civ;
    public (float X, float Z) GetAreaLocation(string areaName) => areas[areaName];

    public void SetStatusText(string text, float progress) => Print("Status [" + progress.ToString(CultureInfo.InvariantCulture) + "]: " + text);
    public void Info(string text) => Print("Info: " + text);
    public void Error(string text) => Print("Error: " + text);

    private void Print(string line)
    {
        Log.Add(line);
        Console.WriteLine(line);
    }

    public void SetSkipBeautify(bool skip) => SkipBeautify = skip;
    public void AddObjectReplacement(string from, string to) => ObjectReplacements.Add((from, to));
    public void PlaceExternalObjects(Class cls, float distance) => ExternalObjects.Add((cls.Name, distance));

    /// <summary>Both bounds are inclusive.</summary>
    public static int RandInt(int min, int max) => Random.Shared.Next(min, max + 1);

    public static int CreateArmy(int player, string name)
    {
        Armies.Add((player, name));
        return Armies.Count;
    }

    /// <summary>The conditions and effects that follow go to the new trigger.</summary>
    public int CreateTrigger(string name, bool active = true, bool runImmediately = true)
    {
        Triggers.Add(new Trigger { Id = Triggers.Count, Name = name, Active = active, RunImmediately = runImmediately });
        return Triggers.Count - 1;
    }

    public void TriggerCondition_Timer(float seconds) => Condition("Timer", seconds);
    public void TriggerCondition_ArmyIsDead(int player, int armyId) => Condition("ArmyIsDead", player, armyId);
    public void TriggerCondition_IsDead(int unitId) => Condition("IsDead", unitId);

    public void TriggerEffect_SetTechStatus(int player, int techId, int status) => Effect("SetTechStatus", player, techId, status);
    public void TriggerEffect_ArmyDeploy(int player, int armyId, string protoUnit, string location, int count, string clear) => Effect("ArmyDeploy", player, armyId, protoUnit, location, count, clear);
    public void TriggerEffect_ArmyMove(int player, int armyId, string location, string run) => Effect("ArmyMove", player, armyId, location, run);
    public void TriggerEffect_GrantResources(int player, string resource, float amount) => Effect("GrantResources", player, resource, amount);
    public void TriggerEffect_Convert(int unitId, int player) => Effect("Convert", unitId, player);
    public void TriggerEffect_FireEvent(int triggerId) => Effect("FireEvent", triggerId);
    public void TriggerEffect_UnitCreate(int player, string protoUnit, string location) => Effect("UnitCreate", player, protoUnit, location);

    /// <summary>Field is a field's name; relative says the amount is a fraction of the current value.</summary>
    public void TriggerEffect_ModifyProtounit(int player, string protoUnit, string field, float amount, bool relative) => Effect("ModifyProtounit", player, protoUnit, field, amount, relative);

    private void Condition(string name, params object[] args) => Triggers[^1].Conditions.Add(Line(name, args));
    private void Effect(string name, params object[] args) => Triggers[^1].Effects.Add(Line(name, args));

    private static string Line(string name, object[] args)
    {
        return name + "(" + string.Join(", ", args.Select(arg => arg is string text ? "\"" + text + "\"" : Convert.ToString(arg, CultureInfo.InvariantCulture))) + ")";
    }
}

public class Class
{
    public readonly string Name;

    public Class(string name)
    {
        Name = name;
    }
}

public class ClassDistanceConstraint
{
    public ClassDistanceConstraint(string name, Class cls, float distance)
    {
    }
}

namespace RandomMapBuilder
{
    public class ObjectDef
    {
    }

    public class Grouping
    {
    }
}
