using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Level-select screen: the coin text and the panels that the map tiles open.
/// </summary>
public class LevelMapManager : Singleton<LevelMapManager>
{
    /// <summary>
    /// Scene name of the last map opened; UiPanelGame.btnLoadSceneLevel loads it again.
    /// </summary>
    public static string sentLevelName;

    public Text txtCoin;
    public GameObject panelOutOfMoney;
    public GameObject panelLoading;

    public void ShowPanelOutOfMoney()
    {
        panelOutOfMoney.SetActive(true);
    }

    public void ShowPanelLoading()
    {
        panelLoading.SetActive(true);
    }
}
