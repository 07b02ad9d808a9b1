// The host's part, then the player's.
using System;
using HarmonyLib;
using Lanteto.BetterHoe;

// Awake is private, so Traverse invokes it by reflection, as the engine would when the plugin
// loads.
var plugin = new BetterHoe();
Traverse.Create(plugin).Method("Awake").GetValue();
string line;
while ((line = Console.ReadLine()) != null)
{
    // A line with exactly one '=' is a setting such as levelRadius = 5, and any other line is read
    // as the hoe's numbers.
    string[] pair = line.Split('=', StringSplitOptions.TrimEntries);
    if (pair.Length == 2)
    {
        // A setting changed in the game.
        plugin.Config.Set(pair[0], pair[1]);
        continue;
    }
    // The hoe used.
    float[] values = Array.ConvertAll(line.Split(' ', StringSplitOptions.RemoveEmptyEntries), s => float.Parse(s, System.Globalization.CultureInfo.InvariantCulture));
    // The numbers come in the order level, smooth, power, paint, as in "1 2 30 0". Awake runs so
    // that any patch on it changes them before they are printed.
    var terrain = new TerrainModifier { m_levelRadius = values[0], m_smoothRadius = values[1], m_smoothPower = values[2], m_paintRadius = values[3] };
    Traverse.Create(terrain).Method("Awake").GetValue();
    Console.WriteLine($"level {terrain.m_levelRadius} smooth {terrain.m_smoothRadius} power {terrain.m_smoothPower} paint {terrain.m_paintRadius}");
}
