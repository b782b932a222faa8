/*
 * Locks a map behind a coin price kept in PlayerPrefs. Start reads the coin balance, writes it to
 * LevelMapManager's coin text and calls IniteActive, which shows the price overlay while the key
 * "map" + id is 0. btnLevel runs CheckBuyLevel for a locked map, which spends coins and sets that
 * key to 1, or loads scene "lv" + id once it is unlocked.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class UnlockMap : MonoBehaviour
{
    public GameObject bgPrice;

    public GameObject unLock;
    public Text txtPrice;

    [SerializeField]
    private int getCoin;

    [SerializeField]
    private int priceLevel;

    [SerializeField]
    private int id = 2;

    private void Start()
    {
        getCoin = PlayerPrefs.GetInt("coin");
        LevelMapManager.Instance.txtCoin.text = "" + getCoin;
        IniteActive();
    }

    private void IniteActive()
    {
        // A missing key reads as 0, so every map starts locked until bought.
        if (PlayerPrefs.GetInt("map" + id) == 0)
        {
            bgPrice.SetActive(true);
            unLock.SetActive(true);
            txtPrice.text = "" + priceLevel;
        }
        else
        {
            bgPrice.SetActive(false);
            unLock.SetActive(false);
            txtPrice.text = "";
        }
    }

    private void CheckBuyLevel()
    {
        getCoin = PlayerPrefs.GetInt("coin");
        // With 1000 coins and priceLevel 800, the balance drops to 200; with 700 the out-of-money
        // panel opens and nothing is saved.
        if (getCoin >= priceLevel)
        {
            FirebaseAnalyticController.Instance.UnlockLevel("Unlock Map " + id);
            SoundManager.Instance.SoundLevel();

            getCoin -= priceLevel;
            PlayerPrefs.SetInt("coin", getCoin);
            LevelMapManager.Instance.txtCoin.text = "" + getCoin;

            // Storing 1 makes later IniteActive and btnLevel calls treat this map as unlocked.
            PlayerPrefs.SetInt("map" + id, 1);
            bgPrice.SetActive(false);
            unLock.SetActive(false);
            txtPrice.text = "";
        }
        else
        {
            LevelMapManager.Instance.txtCoin.text = "" + getCoin;
            LevelMapManager.Instance.ShowPanelOutOfMoney();
        }
    }

    public void btnLevel()
    {
        if (PlayerPrefs.GetInt("map" + id) == 0)
        {
            SoundManager.Instance.SoundSelect();
            CheckBuyLevel();
        }
        else
        {
            SoundManager.Instance.SoundSelect();
            LevelMapManager.Instance.ShowPanelLoading();
            LevelMapManager.sentLevelName = "lv" + id;
            SceneManager.LoadScene("lv" + id);
        }
    }
}
