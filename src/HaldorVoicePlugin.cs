/*
 * Lengthens how far a trader's sounds can be heard once the trader starts. The plugin's startup
 * binds a configurable distance and then applies the Harmony patches. After each trader's own
 * Start runs, the patch raises maxDistance on every AudioSource under the trader, inactive ones
 * included. It does the same for the sources inside the prefabs of its six random voice effect
 * lists. A distance of zero or less leaves every sound untouched.
 */
using BepInEx;
using BepInEx.Configuration;
using HarmonyLib;
using UnityEngine;

namespace HaldorVoice
{
    [BepInPlugin(PluginGuid, PluginName, PluginVersion)]
    public class HaldorVoicePlugin : BaseUnityPlugin
    {
        public const string PluginGuid = "SYVALIX.HaldorVoice";
        public const string PluginName = "HaldorVoice";
        public const string PluginVersion = "1.0.0";

        internal static ConfigEntry<float> HearDistance;

        private void Awake()
        {
            // The entry is bound before PatchAll, so it exists by the time any patched Start reads
            // its value.
            HearDistance = Config.Bind(
                "General", "HearDistance", 100f,
                "С какого расстояния слышно гудение торговца, м / Distance the trader's humming is audible from, meters");

            new Harmony(PluginGuid).PatchAll(typeof(HaldorVoicePlugin).Assembly);
            Logger.LogInfo($"[HaldorVoice] {PluginVersion} загружен: дальность звука торговца {HearDistance.Value} м");
        }
    }

    [HarmonyPatch(typeof(Trader), "Start")]
    internal static class Trader_Start_Patch
    {
        private static void Postfix(Trader __instance)
        {
            float range = HaldorVoicePlugin.HearDistance.Value;
            if (range <= 0f) return;

            // Counts every source visited, including those already at or beyond the range that are
            // left unchanged.
            int sources = 0;
            // Источники звука торговца
            foreach (AudioSource source in __instance.GetComponentsInChildren<AudioSource>(true))
            {
                Boost(source, range);
                sources++;
            }

            // FX-реплики Хальдора рождают свои собственные AudioSource-объекты при проигрывании -
            // расширяем и в их префабах, чтобы гудение слышалось на всём расстоянии.
            BoostFx(__instance.m_randomTalkFX, range, ref sources);
            BoostFx(__instance.m_randomGreetFX, range, ref sources);
            BoostFx(__instance.m_randomGoodbyeFX, range, ref sources);
            BoostFx(__instance.m_randomStartTradeFX, range, ref sources);
            BoostFx(__instance.m_randomBuyFX, range, ref sources);
            BoostFx(__instance.m_randomSellFX, range, ref sources);

            Debug.Log($"[HaldorVoice] {__instance.m_name}: дальность звука расширена до {range} м (источников: {sources})");
        }

        private static void BoostFx(EffectList list, float range, ref int sources)
        {
            // A missing list, prefab array, entry or prefab is skipped, so a trader lacking that
            // effect adds nothing to the count.
            if (list == null || list.m_effectPrefabs == null) return;
            foreach (EffectList.EffectData effect in list.m_effectPrefabs)
            {
                if (effect == null || effect.m_prefab == null) continue;
                foreach (AudioSource source in effect.m_prefab.GetComponentsInChildren<AudioSource>(true))
                {
                    Boost(source, range);
                    sources++;
                }
            }
        }

        /// <summary>
        /// With a range of 100, a maxDistance of 30 becomes 100, while a maxDistance of 150 stays
        /// 150.
        /// </summary>
        private static void Boost(AudioSource source, float range)
        {
            // Только расширяем, но не сужаем.
            if (source.maxDistance < range) source.maxDistance = range;
        }
    }
}
