/*
 * Writes a config file, loads the plugin against the stub engine and starts one trader, then
 * checks the maximum distance of the trader's two sound sources and what the plugin printed to the
 * console.
 */
using System;
using System.IO;
using HaldorVoice;
using UnityEngine;
using Xunit;

// One class: the tests share the config file and Harmony's patches.
public class HaldorVoicePluginTests
{
    /// <summary>
    /// Receives console output, since StartTrader redirects Console to it and the stub logger
    /// prints there.
    /// </summary>
    private readonly StringWriter log = new StringWriter();

    // Loads the plugin, then starts a trader as the game does.
    private float[] StartTrader(string config)
    {
        Directory.CreateDirectory("BepInEx/config");
        // The file name must match the path the stub base class builds from the plugin's GUID.
        File.WriteAllText("BepInEx/config/SYVALIX.HaldorVoice.cfg", config);
        Console.SetOut(log);
        // Created only after the file is written, because Bind reads the file at the moment it is
        // called.
        new GameObject().AddComponent<HaldorVoicePlugin>();

        GameObject trader = new GameObject(), voice = new GameObject();
        AudioSource wide = trader.AddComponent<AudioSource>();
        AudioSource narrow = voice.AddComponent<AudioSource>();
        wide.maxDistance = 500f;
        narrow.maxDistance = 20f;
        // Only the buy list is filled, with a null entry ahead of the voice object; the other
        // effect lists stay null.
        trader.AddComponent<Trader>().m_randomBuyFX = new EffectList
        {
            m_effectPrefabs = new[] { null, new EffectList.EffectData { m_prefab = voice } }
        };
        // Calls the private Start on each component of the trader, as the engine would.
        trader.SendMessage("Start");
        return new[] { wide.maxDistance, narrow.maxDistance };
    }

    [Fact]
    public void RaisesNarrowerSourcesToTheDefaultAndLogsTheCount()
    {
        Assert.Equal(new[] { 500f, 100f }, StartTrader(""));
        // Expects a count of 2 even though only the 20 m source changes.
        Assert.Contains("100 м (источников: 2)", log.ToString());
    }

    [Fact]
    public void ZeroFromTheConfigFileLeavesEverySource()
    {
        Assert.Equal(new[] { 500f, 20f }, StartTrader("HearDistance = 0"));
        Assert.DoesNotContain("источников", log.ToString());
    }
}
