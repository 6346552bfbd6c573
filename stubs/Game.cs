// Stand-in for the game's own classes that the plugin patches and reads.
using UnityEngine;

public class Trader : MonoBehaviour
{
    public string m_name;
    public EffectList m_randomTalkFX;
    public EffectList m_randomGreetFX;
    public EffectList m_randomGoodbyeFX;
    public EffectList m_randomStartTradeFX;
    public EffectList m_randomBuyFX;
    public EffectList m_randomSellFX;

    private void Start()
    {
    }
}

public class EffectList
{
    public EffectData[] m_effectPrefabs;

    public class EffectData
    {
        public GameObject m_prefab;
    }
}
