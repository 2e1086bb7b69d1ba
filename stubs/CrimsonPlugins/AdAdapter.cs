// Stand-in for the plugins' ad service: an ad is always ready and closes at once; SupportFullScreen false stops interstitials.
using System;
using UnityEngine;

namespace CrimsonPlugins
{
    public class AdAdapter
    {
        private static AdAdapter instance;

        public event Action OnIntersistialClosed;

        public bool SupportFullScreen { get; set; } = true;

        public static AdAdapter GetInstance()
        {
            return instance ?? (instance = new AdAdapter());
        }

        public bool IsInterstitialReady()
        {
            return SupportFullScreen;
        }

        public void ShowInterstitial()
        {
            Debug.Log("ads: interstitial shown");
            OnIntersistialClosed?.Invoke();
        }

        public bool IsRewardAdReady()
        {
            return true;
        }

        public void ShowRewardAds(object placement, Action<bool> onFinished)
        {
            Debug.Log("ads: rewarded video shown");
            onFinished(true);
        }
    }
}
