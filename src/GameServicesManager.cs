using GoogleMobileAds.Api;
using UnityEngine;

/// <summary>
/// Ads for the whole game; it lives across scene loads. Rewards are given once a rewarded video
/// ends.
/// </summary>
public class GameServicesManager : DevOne.Patterns.Singleton<GameServicesManager>
{
    // Coins given for watching the free-coin video.
    public int coinFreeVideo = 500;

    public Admob Admob;

    public override void InitInAwake()
    {
        Admob = new Admob();
    }

    /// <summary>
    /// After the video the player stands again at full health and the continue panel closes.
    /// </summary>
    public void ShowVideoContinueDefeatGame()
    {
        Admob.ShowRewardedVideo(() =>
        {
            PlayerControler.Instance.ResetDie();
            UiPanelGame.Instance.panelContinue.SetActive(false);
        });
    }

    public void ShowVideoFreeCoinInGamePlay()
    {
        Admob.ShowRewardedVideo(() =>
        {
            PlayerPrefs.SetInt("coin", PlayerPrefs.GetInt("coin") + coinFreeVideo);
            UiPanelGame.Instance.panelReward.SetActive(true);
        });
    }
}
