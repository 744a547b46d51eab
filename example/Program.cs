// Does the map generator's part: the name=value arguments become the quest's variables, then it
// creates the script, runs Main() and prints what the map made.
using System;

var map = new RMScript();
foreach (string arg in args)
{
    string[] pair = arg.Split('=', 2);
    map.Variables[pair[0]] = pair[1];
}
map.Main();

Console.WriteLine("Skip beautify: " + map.SkipBeautify);
foreach (var (from, to) in map.ObjectReplacements)
    Console.WriteLine("Object replacement: " + from + " -> " + to);
foreach (var (className, distance) in map.ExternalObjects)
    Console.WriteLine("Scenario objects placed as class " + className + ", distance " + distance);
for (int army = 0; army < RandomMap.Armies.Count; army++)
    Console.WriteLine("Army " + (army + 1) + ": " + RandomMap.Armies[army].Name + ", player " + RandomMap.Armies[army].Owner);
foreach (var trigger in map.Triggers)
{
    Console.WriteLine("Trigger " + trigger.Id + ": " + trigger.Name + (trigger.Active ? "" : " (inactive)") + (trigger.RunImmediately ? "" : " (waits to be fired)"));
    foreach (string condition in trigger.Conditions)
        Console.WriteLine("  if " + condition);
    foreach (string effect in trigger.Effects)
        Console.WriteLine("  do " + effect);
}
