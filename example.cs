#:project src
#:property PublishAot=false
// The host's part: the mod loader loads the plugin, the game starts one trader.
using System;
using HaldorVoice;
using UnityEngine;

new GameObject().AddComponent<HaldorVoicePlugin>();

GameObject trader = new GameObject(), voice = new GameObject();
AudioSource own = trader.AddComponent<AudioSource>();
AudioSource narrow = voice.AddComponent<AudioSource>();
AudioSource wide = voice.AddComponent<AudioSource>();
own.maxDistance = 30f;
narrow.maxDistance = 20f;
wide.maxDistance = 500f;

// The talk FX list is set, the others stay null.
Trader haldor = trader.AddComponent<Trader>();
haldor.m_name = "Haldor";
haldor.m_randomTalkFX = new EffectList
{
    m_effectPrefabs = new[] { new EffectList.EffectData { m_prefab = voice }, null }
};
trader.SendMessage("Start");

Console.WriteLine($"{own.maxDistance} {narrow.maxDistance} {wide.maxDistance}");
