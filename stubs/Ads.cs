// Stand-in for the ads service: no ad network is reached; each call prints which ad it would
// load or show.
using UnityEngine;

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static void Show(string placement) => Debug.Log("Ads: would show " + placement);
    }
}

public class CallingAdds : MonoBehaviour
{
    public static CallingAdds instance;

    void Awake()
    {
        instance = this;
        DontDestroyOnLoad(gameObject);
    }
    public void intersetialload() => Debug.Log("Ads: would load an interstitial");
    public void intersetial() => UnityEngine.Advertisements.Advertisement.Show("interstitial");
    public void unityadd() => UnityEngine.Advertisements.Advertisement.Show("video");
    public void chartboostadd() => UnityEngine.Advertisements.Advertisement.Show("Chartboost interstitial");
}
