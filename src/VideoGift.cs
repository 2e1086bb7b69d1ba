/*
 * OnVideoButtonClick mutes the music, logs the display and asks the ad service for a rewarded
 * video. Its callback unmutes the music and stops there unless the video was fully watched. After
 * a full watch it adds the coins, then runs onVideoAdWatched either at the end of the exit
 * animation or at once when no animations were given.
 */
using System;
using UnityEngine;

// Offers coins for watching a rewarded video; after a full watch adds them, then (past the exit
// animation, if any) calls back.
public class VideoGift : MonoBehaviour
{
    [SerializeField]
    private int coins = 50;

    private Action onVideoAdWatched;
    private MainSceneUpperMenuAnimation animations;

    /// <summary>
    /// This asks the ad service on every read, so the answer can change between frames.
    /// </summary>
    public bool IsReady { get { return CrimsonPlugins.AdAdapter.GetInstance().IsRewardAdReady(); } }

    public void Init(ISessionInfo sessionInfo, bool isFirstLoading, Action onVideoAdWatched, MainSceneUpperMenuAnimation animations)
    {
        this.onVideoAdWatched = onVideoAdWatched;
        this.animations = animations;
    }

    public void Show()
    {
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    public void OnVideoButtonClick()
    {
        Singleton<SoundManager>.Instance.MuteMusicWhenMinimised();
        SelbeDor.Transaction.RewardedVideo.Displayed.LogEvent();
        CrimsonPlugins.AdAdapter.GetInstance().ShowRewardAds(null, (bool wasFullWatched) =>
        {
            Singleton<SoundManager>.Instance.UnmuteMusicWhenMaximised();
            if (!wasFullWatched)
            {
                return;
            }
            // The coins are added as a read-modify-write on the saved count: for example, 120
            // coins plus the default 50 are stored as 170.
            PlayerData.Instance.SetCoinsCount(PlayerData.Instance.GetCoinsCount() + coins);
            if (animations != null)
            {
                animations.Exit(onVideoAdWatched);
            }
            else
            {
                // Init must have run before this point, or the callback is null here.
                onVideoAdWatched();
            }
        });
    }
}
