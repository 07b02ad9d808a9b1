/*
 * A Valheim plugin that scales the level, paint and smoothing radii and the smoothing power of
 * each TerrainModifier when its Awake runs. Awake binds five config entries and copies their
 * clamped values into the patch class's static fields. It re-copies them whenever a setting
 * changes, then applies the Harmony patches. The postfix reads those fields, so a change affects
 * only modifiers created after it.
 */
using BepInEx;
using BepInEx.Configuration;
using HarmonyLib;
using UnityEngine;

namespace Lanteto.BetterHoe
{
    [BepInPlugin("Lanteto.BetterHoe", "BetterHoe", "1.0.0")]
    [BepInProcess("valheim.exe")]

    public class BetterHoe : BaseUnityPlugin
    {
        readonly Harmony harmony = new Harmony("Lanteto.BetterHoe");

        private ConfigEntry<bool>  Enabled;
        private ConfigEntry<float> LevelRadius;
        private ConfigEntry<float> SmoothRadius;
        private ConfigEntry<float> SmoothPower;
        private ConfigEntry<float> PaintRadius;

        private void Awake()
        {
            // Each default is read from a static field before that field is overwritten below, so
            // it equals the field's initializer; for example, smoothRadius defaults to 2.
            Enabled      = Config.Bind("BetterHoe Settings", "enableMod",    Patch_TerrainModifier_Awake.patchEnabled,  "Enable mod. All parameters change parameters of new created terrain modifications");
            LevelRadius  = Config.Bind("BetterHoe Settings", "levelRadius",  Patch_TerrainModifier_Awake.levelRadius,   "Multiplier for radius of 'Level'");
            SmoothRadius = Config.Bind("BetterHoe Settings", "smoothRadius", Patch_TerrainModifier_Awake.smoothRadius,  "Multiplier for smoothing radius");
            SmoothPower  = Config.Bind("BetterHoe Settings", "smoothPower",  Patch_TerrainModifier_Awake.smoothPower,   "Multiplier for smoothing power");
            PaintRadius  = Config.Bind("BetterHoe Settings", "paintRadius",  Patch_TerrainModifier_Awake.paintRadius,   "Multiplier for radius of terrain painting");

            Enabled.SettingChanged      += delegate { Patch_TerrainModifier_Awake.patchEnabled = Enabled.Value;                         };
            // Keeps each multiplier within 0.1 to 10: a typed 25 is stored as 10 and a 0 as 0.1,
            // while the config entry itself keeps the raw value.
            LevelRadius.SettingChanged  += delegate { Patch_TerrainModifier_Awake.levelRadius   = Mathf.Clamp(LevelRadius.Value,  0.1f, 10f); };
            SmoothRadius.SettingChanged += delegate { Patch_TerrainModifier_Awake.smoothRadius  = Mathf.Clamp(SmoothRadius.Value, 0.1f, 10f); };
            SmoothPower.SettingChanged  += delegate { Patch_TerrainModifier_Awake.smoothPower   = Mathf.Clamp(SmoothPower.Value,  0.1f, 10f); };
            PaintRadius.SettingChanged  += delegate { Patch_TerrainModifier_Awake.paintRadius   = Mathf.Clamp(PaintRadius.Value,  0.1f, 10f); };

            // This first copy is needed because SettingChanged fires only on later edits, not for
            // the value loaded at bind time.
            Patch_TerrainModifier_Awake.patchEnabled = Enabled.Value;
            Patch_TerrainModifier_Awake.levelRadius   = Mathf.Clamp(LevelRadius.Value,  0.1f, 10f);
            Patch_TerrainModifier_Awake.smoothRadius  = Mathf.Clamp(SmoothRadius.Value, 0.1f, 10f);
            Patch_TerrainModifier_Awake.smoothPower   = Mathf.Clamp(SmoothPower.Value,  0.1f, 10f);
            Patch_TerrainModifier_Awake.paintRadius   = Mathf.Clamp(PaintRadius.Value,  0.1f, 10f);

            // PatchAll finds the nested class through its HarmonyPatch attribute.
            harmony.PatchAll();
        }

        [HarmonyPatch(typeof(TerrainModifier), "Awake")]
        public static class Patch_TerrainModifier_Awake
        {
            public static bool  patchEnabled  = true;
            public static float levelRadius   = 1f;
            public static float smoothRadius  = 2f;
            public static float smoothPower   = 0.5f;
            public static float paintRadius   = 1f;

            /// <summary>
            /// Runs after the game's TerrainModifier.Awake and multiplies the values it set; a
            /// smooth radius of 3 with the default multiplier 2 becomes 6.
            /// </summary>
            static void Postfix(ref TerrainModifier __instance)
            {
                if (patchEnabled)
                {
                    __instance.m_levelRadius  *= levelRadius;
                    __instance.m_paintRadius  *= paintRadius;
                    __instance.m_smoothRadius *= smoothRadius;
                    __instance.m_smoothPower  *= smoothPower;
                }
            }
        }
    }
}
