/*
 * Tests write the config file, start the plugin, run Awake on a TerrainModifier whose four values
 * start at 1, and check what Awake leaves, both for settings read at start and for settings
 * changed later.
 */
using System.IO;
using HarmonyLib;
using Lanteto.BetterHoe;
using Xunit;

public class BetterHoeTests
{
    static BetterHoe Start(string text)
    {
        // With no id, UnpatchAll removes every Harmony patch, so patches from an earlier test
        // don't stack.
        new Harmony("test").UnpatchAll();
        // DirectoryInfo prints as the path given, so this writes
        // BepInEx/config/Lanteto.BetterHoe.cfg.
        File.WriteAllText(Directory.CreateDirectory("BepInEx/config") + "/Lanteto.BetterHoe.cfg", text);
        return Awake(new BetterHoe());
    }

    static float[] Hoe()
    {
        var terrain = Awake(new TerrainModifier { m_levelRadius = 1, m_smoothRadius = 1, m_smoothPower = 1, m_paintRadius = 1 });
        return [terrain.m_levelRadius, terrain.m_smoothRadius, terrain.m_smoothPower, terrain.m_paintRadius];
    }

    static T Awake<T>(T target)
    {
        Traverse.Create(target).Method("Awake").GetValue();
        return target;
    }

    [Fact]
    public void SettingsReadAtStart()
    {
        Start("enableMod=true\nlevelRadius=3\nsmoothPower=20\npaintRadius=0");
        // An unset smoothRadius gives 2, smoothPower 20 gives 10, and paintRadius 0 gives 0.1.
        Assert.Equal([3f, 2f, 10f, 0.1f], Hoe());
    }

    [Fact]
    public void SettingsChangedInGame()
    {
        var config = Start("").Config;
        config.Set("levelRadius", "20");
        Assert.Equal(10f, Hoe()[0]);
        config.Set("enableMod", "false");
        // With the mod off, Awake leaves the starting 1.
        Assert.Equal(1f, Hoe()[0]);
    }
}
