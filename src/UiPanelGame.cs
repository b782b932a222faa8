using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Opens and closes the gameplay panels; pause and upgrade freeze time with Time.timeScale.
/// </summary>
public class UiPanelGame : Singleton<UiPanelGame>
{
    // Define gameobject 
    public GameObject panelPause;
    public GameObject panelReward;
    public GameObject panelContinue;
    public GameObject panelOver;
    public GameObject panelWin;
    public GameObject panelUpgrade;
    public GameObject panelOutOfmoney;
    public GameObject panelAskVideo;
    public GameObject panelShop;
    public GameObject panelLoading;

    // Method closePanel Defeated
    public void btnNoContinueDefeated()
    {
        SoundManager.Instance.SoundSelect();
        panelContinue.SetActive(false);
        panelOver.SetActive(true);
    }
    // method show ads continute in game
    public void btnYesContinueDefeated()
    {
        SoundManager.Instance.SoundSelect();
        // The continue itself is granted by GameServicesManager after the video, not here.
        GameServicesManager.Instance.ShowVideoContinueDefeatGame();
    }

    // Mehtod open panel pause
    public void btnPause()
    {
        SoundManager.Instance.SoundSelect();

        // Ads are shown before time is frozen at pause.
        GameServicesManager.Instance.Admob.ShowBanner();
        GameServicesManager.Instance.Admob.ShowInterstitial(null);

        panelPause.SetActive(true);
        Time.timeScale = 0;
    }

    // Method resume game close panel Pause
    public void btnResume()
    {
        SoundManager.Instance.SoundSelect();
        GameServicesManager.Instance.Admob.HideBanner();
        panelPause.SetActive(false);
        Time.timeScale = 1;
    }
    
    // Method Load Scene 
    public void btnLoadScene(string nameLv)
    {
        panelLoading.SetActive(true);
        GameServicesManager.Instance.Admob.ShowInterstitial(null) ;
        SoundManager.Instance.SoundSelect();
        // timeScale is static and survives scene loads, so it must be restored before loading or
        // the next scene would start paused.
        Time.timeScale = 1;
        SceneManager.LoadScene(nameLv);

    }
    // Method Load Scene level
    public void btnLoadSceneLevel()
    {
        panelLoading.SetActive(true);
        GameServicesManager.Instance.Admob.ShowInterstitial(null) ;
        SoundManager.Instance.SoundSelect();
        Time.timeScale = 1;
        // Loads whatever level name LevelMapManager last stored.
        SceneManager.LoadScene(LevelMapManager.sentLevelName);
    }

    // Method show panel upgrade
    public void btnUpgrade()
    {
        SoundManager.Instance.SoundSelect();
        panelUpgrade.SetActive(true);
        // Freezes gameplay while upgrading; btnCloseUpgrade restores it.
        Time.timeScale = 0;
    }

    // Method close panel upgrade
    public void btnCloseUpgrade()
    {
        SoundManager.Instance.SoundSelect();
        panelUpgrade.SetActive(false);
        Time.timeScale = 1;
    }

    // Method show Panel out of money
    public void ShowOutOfMoney()
    {
        SoundManager.Instance.SoundSelect();
        panelOutOfmoney.SetActive(true);
    }

    // Method hide panel out of money
    public void HideOutOfmoney()
    {
        SoundManager.Instance.SoundSelect();
        panelOutOfmoney.SetActive(false);
    }


    // Method open panel shop
    public void ShowPanelShop()
    {
        // sound select
        SoundManager.Instance.SoundSelect();
        // active panel
        panelShop.SetActive(true);
        // hide panel out of money
        panelOutOfmoney.SetActive(false);
    }


    // Method close panel shop
    public void HidePanelShop()
    {
        SoundManager.Instance.SoundSelect();
        panelShop.SetActive(false);
    }

    // Method buy 10k coins
    public void btn10kCoins()
    {
        SoundManager.Instance.SoundSelect();
        // Purchase handling and coin crediting happen in the in-app purchase object.
        AllInOne.Instance.inappurchaseGame.Buy10000Coins();
    }

    // Method buy 20k coins
    public void btn20kCoins()
    {
        SoundManager.Instance.SoundSelect();
        AllInOne.Instance.inappurchaseGame.Buy20000Coins();

    }

    // Method buy 30k coins
    public void btn30kCoins()
    {
        SoundManager.Instance.SoundSelect();
        AllInOne.Instance.inappurchaseGame.Buy30000Coins();
    }

    // method ask show video ui
    public void btnFreeCoins()
    {
        SoundManager.Instance.SoundSelect();
        panelAskVideo.SetActive(true);
        // Replaces the out-of-money panel with the video prompt, so only one shows at a time.
        panelOutOfmoney.SetActive(false);
    }

    // method show ads free coins
    public void btnYesFreeCoin()
    {
        SoundManager.Instance.SoundSelect();
        panelAskVideo.SetActive(false);
        GameServicesManager.Instance.ShowVideoFreeCoinInGamePlay();
        
    }

    // method close panel free coins
    public void btnNoFreeCoins()
    {
        SoundManager.Instance.SoundSelect();
        panelAskVideo.SetActive(false);
    }
    // show panel win
    public void ShowWinGame(){
        panelWin.SetActive(true);
    }

    public void btnClosePanelReward(){
        SoundManager.Instance.SoundSelect();
        panelReward.SetActive(false);
    }
      

}
