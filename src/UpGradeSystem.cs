/*
 * Runs an upgrade shop for HP, fight, kick and five skills, keeping each price and stat in
 * PlayerPrefs. Start calls SetInitValue, which seeds defaults for any price key still at 0, then
 * copies prices into fields and prices and stats into labels. Each btnUpGrade method re-reads the
 * coin balance; when it covers the price, it raises the stat, deducts coins, raises the price and
 * refreshes both labels, and otherwise it opens UiPanelGame's out-of-money panel. Until
 * SetInitValue runs, the buttons compare against the inspector values of the price fields.
 */
using UnityEngine;
using UnityEngine.UI;

public class UpGradeSystem : MonoBehaviour
{
    /// <summary>
    /// Replaced from PlayerPrefs by SetInitValue; 400 matches the default price it seeds.
    /// </summary>
    public int priceHp = 400;

    /// <summary>
    /// Scratch copy of the coin balance, reloaded from PlayerPrefs by each purchase button before
    /// the comparison.
    /// </summary>
    private int getCoin;

    /// <summary>
    /// Price fields hold the cost each button checks, loaded by SetInitValue and raised after every
    /// purchase.
    /// </summary>
    public int priceFight;

    public int priceKick;

    public int priceSkill1;

    public int priceSkill2;

    public int priceSkill3;

    public int priceSkill4;

    public int priceSkill5;

    /// <summary>
    /// Labels showing the current price of each upgrade.
    /// </summary>
    public Text txtPriceHp;

    public Text txtPriceFight;

    public Text txtPriceKick;

    public Text txtPriceSkill1;

    public Text txtPriceSkill2;

    public Text txtPriceSkill3;

    public Text txtPriceSkill4;

    public Text txtPriceSkill5;

    /// <summary>
    /// Labels showing each stat's stored value after an "HP : " or "Damage : " prefix.
    /// </summary>
    public Text txtNoteHp;

    public Text txtNoteFight;

    public Text txtNoteKick;

    public Text txtNoteSkill1;

    public Text txtNoteSkill2;

    public Text txtNoteSkill3;

    public Text txtNoteSkill4;

    public Text txtNoteSkill5;

    private void Start()
    {
        SetInitValue();
    }

    /// <summary>
    /// Treats a stored price of 0 as never set, since GetInt returns 0 for a missing key. That
    /// branch then writes a default price and, for every entry but HP, a default stat value; both
    /// branches finish by loading the price field and filling the two labels.
    /// </summary>
    public void SetInitValue()
    {
        //hp
        if (PlayerPrefs.GetInt("pricehp") == 0)
        {
            // Only the HP price is seeded here, so the HP label shows whatever "hp" holds, which
            // is 0 when unset.
            PlayerPrefs.SetInt("pricehp", 400);
            priceHp = PlayerPrefs.GetInt("pricehp");
            txtPriceHp.text = "" + priceHp;
            txtNoteHp.text = "HP : " + PlayerPrefs.GetFloat("hp");
        }
        else
        {
            priceHp = PlayerPrefs.GetInt("pricehp");
            txtPriceHp.text = "" + priceHp;
            txtNoteHp.text = "HP : " + PlayerPrefs.GetFloat("hp");
        }
        //fight
        if (PlayerPrefs.GetInt("pricefight") == 0)
        {
            // The stat is written only on this branch, so a price key set back to 0 also puts its
            // stat back to the default.
            PlayerPrefs.SetInt("pricefight", 400);
            // Fight starts at 40 damage with a price of 400.
            PlayerPrefs.SetFloat("fight", 40f);
            priceFight = PlayerPrefs.GetInt("pricefight");
            txtPriceFight.text = "" + priceFight;
            txtNoteFight.text = "Damage : " + PlayerPrefs.GetFloat("fight");
        }
        else
        {
            priceFight = PlayerPrefs.GetInt("pricefight");
            txtPriceFight.text = "" + priceFight;
            txtNoteFight.text = "Damage : " + PlayerPrefs.GetFloat("fight");
        }
        //kick
        if (PlayerPrefs.GetInt("pricekick") == 0)
        {
            // Kick starts at 45 damage with a price of 500.
            PlayerPrefs.SetInt("pricekick", 500);
            PlayerPrefs.SetFloat("kick", 45f);
            priceKick = PlayerPrefs.GetInt("pricekick");
            txtPriceKick.text = "" + priceKick;
            txtNoteKick.text = "Damage : " + PlayerPrefs.GetFloat("kick");
        }
        else
        {
            priceKick = PlayerPrefs.GetInt("pricekick");
            txtPriceKick.text = "" + priceKick;
            txtNoteKick.text = "Damage : " + PlayerPrefs.GetFloat("kick");
        }
        //skill 1
        if (PlayerPrefs.GetInt("priceskill1") == 0)
        {
            // Skill 1 starts at 50 damage with a price of 500.
            PlayerPrefs.SetInt("priceskill1", 500);
            PlayerPrefs.SetFloat("skill1", 50f);
            priceSkill1 = PlayerPrefs.GetInt("priceskill1");
            txtPriceSkill1.text = "" + priceSkill1;
            txtNoteSkill1.text = "Damage : " + PlayerPrefs.GetFloat("skill1");
        }
        else
        {
            priceSkill1 = PlayerPrefs.GetInt("priceskill1");
            txtPriceSkill1.text = "" + priceSkill1;
            txtNoteSkill1.text = "Damage : " + PlayerPrefs.GetFloat("skill1");
        }
        //skill 2
        if (PlayerPrefs.GetInt("priceskill2") == 0)
        {
            // Skills 2 and 3 start at 40 damage with a price of 500.
            PlayerPrefs.SetInt("priceskill2", 500);
            PlayerPrefs.SetFloat("skill2", 40f);
            priceSkill2 = PlayerPrefs.GetInt("priceskill2");
            txtPriceSkill2.text = "" + priceSkill2;
            txtNoteSkill2.text = "Damage : " + PlayerPrefs.GetFloat("skill2");
        }
        else
        {
            priceSkill2 = PlayerPrefs.GetInt("priceskill2");
            txtPriceSkill2.text = "" + priceSkill2;
            txtNoteSkill2.text = "Damage : " + PlayerPrefs.GetFloat("skill2");
        }
        //skill 3
        if (PlayerPrefs.GetInt("priceskill3") == 0)
        {
            PlayerPrefs.SetInt("priceskill3", 500);
            PlayerPrefs.SetFloat("skill3", 40f);
            priceSkill3 = PlayerPrefs.GetInt("priceskill3");
            txtPriceSkill3.text = "" + priceSkill3;
            txtNoteSkill3.text = "Damage : " + PlayerPrefs.GetFloat("skill3");
        }
        else
        {
            priceSkill3 = PlayerPrefs.GetInt("priceskill3");
            txtPriceSkill3.text = "" + priceSkill3;
            txtNoteSkill3.text = "Damage : " + PlayerPrefs.GetFloat("skill3");
        }
        //skill 4
        if (PlayerPrefs.GetInt("priceskill4") == 0)
        {
            // Skills 4 and 5 start at 40 damage with a higher price of 600.
            PlayerPrefs.SetInt("priceskill4", 600);
            PlayerPrefs.SetFloat("skill4", 40f);
            priceSkill4 = PlayerPrefs.GetInt("priceskill4");
            txtPriceSkill4.text = "" + priceSkill4;
            txtNoteSkill4.text = "Damage : " + PlayerPrefs.GetFloat("skill4");
        }
        else
        {
            priceSkill4 = PlayerPrefs.GetInt("priceskill4");
            txtPriceSkill4.text = "" + priceSkill4;
            txtNoteSkill4.text = "Damage : " + PlayerPrefs.GetFloat("skill4");
        }
        //skill 5
        if (PlayerPrefs.GetInt("priceskill5") == 0)
        {
            PlayerPrefs.SetInt("priceskill5", 600);
            PlayerPrefs.SetFloat("skill5", 40f);
            priceSkill5 = PlayerPrefs.GetInt("priceskill5");
            txtPriceSkill5.text = "" + priceSkill5;
            txtNoteSkill5.text = "Damage : " + PlayerPrefs.GetFloat("skill5");
        }
        else
        {
            priceSkill5 = PlayerPrefs.GetInt("priceskill5");
            txtPriceSkill5.text = "" + priceSkill5;
            txtNoteSkill5.text = "Damage : " + PlayerPrefs.GetFloat("skill5");
        }
    }

    /// <summary>
    /// Adds 50 HP per purchase and raises the next price by 100. With 1000 coins and a price of
    /// 400, coins drop to 600, HP rises by 50 and the price becomes 500.
    /// </summary>
    public void btnUpGradeHP()
    {
        SoundManager.Instance.SoundSelect();

        // The stat is read before the balance check but only saved when the purchase goes through.
        float newValue = PlayerPrefs.GetFloat("hp");
        getCoin = PlayerPrefs.GetInt("coin");
        // ">=" lets a purchase spend the balance down to exactly 0.
        if (getCoin >= priceHp)
        {
            newValue += 50;
            PlayerPrefs.SetFloat("hp", newValue);
            getCoin -= priceHp;
            priceHp += 100;
            PlayerPrefs.SetInt("coin", getCoin);
            PlayerPrefs.SetInt("pricehp", priceHp);
            // Reads the price back from PlayerPrefs, so the field and label match what was stored.
            priceHp = PlayerPrefs.GetInt("pricehp");
            txtPriceHp.text = "" + priceHp;
            // Called only after the new "hp" value has been saved.
            HealthManager.Instance.ResetHealth();
            txtNoteHp.text = "HP : " + PlayerPrefs.GetFloat("hp");
        }
        else
        {
            // When the balance is short, no stat, coin or price is changed.
            UiPanelGame.Instance.ShowOutOfMoney();
        }
    }

    /// <summary>
    /// Adds 10 damage and 100 to the price; the first purchase at 400 takes fight from 40 to 50 and
    /// the price to 500.
    /// </summary>
    public void btnUpGradeFight()
    {
        SoundManager.Instance.SoundSelect();

        float newValue = PlayerPrefs.GetFloat("fight");
        getCoin = PlayerPrefs.GetInt("coin");
        if (getCoin >= priceFight)
        {
            newValue += 10;
            PlayerPrefs.SetFloat("fight", newValue);
            getCoin -= priceFight;
            priceFight += 100;
            PlayerPrefs.SetInt("coin", getCoin);
            PlayerPrefs.SetInt("pricefight", priceFight);
            priceFight = PlayerPrefs.GetInt("pricefight");
            txtPriceFight.text = "" + priceFight;
            txtNoteFight.text = "Damage : " + PlayerPrefs.GetFloat("fight");
        }
        else
        {
            UiPanelGame.Instance.ShowOutOfMoney();
        }
    }

    /// <summary>
    /// Adds 10 damage and 100 to the price; the first purchase at 500 takes kick from 45 to 55 and
    /// the price to 600.
    /// </summary>
    public void btnUpGradeKick()
    {
        SoundManager.Instance.SoundSelect();

        float newValue = PlayerPrefs.GetFloat("kick");
        getCoin = PlayerPrefs.GetInt("coin");
        if (getCoin >= priceKick)
        {
            newValue += 10;
            PlayerPrefs.SetFloat("kick", newValue);
            getCoin -= priceKick;
            priceKick += 100;
            PlayerPrefs.SetInt("coin", getCoin);
            PlayerPrefs.SetInt("pricekick", priceKick);
            priceKick = PlayerPrefs.GetInt("pricekick");
            txtPriceKick.text = "" + priceKick;
            txtNoteKick.text = "Damage : " + PlayerPrefs.GetFloat("kick");
        }
        else
        {
            UiPanelGame.Instance.ShowOutOfMoney();
        }
    }

    /// <summary>
    /// Adds 10 damage and 100 to the price; the first purchase at 500 takes skill 1 from 50 to 60.
    /// </summary>
    public void btnUpGradeSkill1()
    {
        SoundManager.Instance.SoundSelect();

        float newValue = PlayerPrefs.GetFloat("skill1");
        getCoin = PlayerPrefs.GetInt("coin");
        if (getCoin >= priceSkill1)
        {
            newValue += 10;
            PlayerPrefs.SetFloat("skill1", newValue);
            getCoin -= priceSkill1;
            priceSkill1 += 100;
            PlayerPrefs.SetInt("coin", getCoin);
            PlayerPrefs.SetInt("priceskill1", priceSkill1);
            priceSkill1 = PlayerPrefs.GetInt("priceskill1");
            txtPriceSkill1.text = "" + priceSkill1;
            txtNoteSkill1.text = "Damage : " + PlayerPrefs.GetFloat("skill1");
        }
        else
        {
            UiPanelGame.Instance.ShowOutOfMoney();
        }
    }

    /// <summary>
    /// Adds 10 damage and 100 to the price; the first purchase at 500 takes skill 2 from 40 to 50
    /// and the price to 600.
    /// </summary>
    public void btnUpGradeSkill2()
    {
        SoundManager.Instance.SoundSelect();

        float newValue = PlayerPrefs.GetFloat("skill2");
        getCoin = PlayerPrefs.GetInt("coin");
        if (getCoin >= priceSkill2)
        {
            newValue += 10;
            PlayerPrefs.SetFloat("skill2", newValue);
            getCoin -= priceSkill2;
            priceSkill2 += 100;
            PlayerPrefs.SetInt("coin", getCoin);
            PlayerPrefs.SetInt("priceskill2", priceSkill2);
            priceSkill2 = PlayerPrefs.GetInt("priceskill2");
            txtPriceSkill2.text = "" + priceSkill2;
            txtNoteSkill2.text = "Damage : " + PlayerPrefs.GetFloat("skill2");
        }
        else
        {
            UiPanelGame.Instance.ShowOutOfMoney();
        }
    }

    /// <summary>
    /// Adds 10 damage and 100 to the price; the first purchase at 500 takes skill 3 from 40 to 50
    /// and the price to 600.
    /// </summary>
    public void btnUpGradeSkill3()
    {
        SoundManager.Instance.SoundSelect();

        float newValue = PlayerPrefs.GetFloat("skill3");
        getCoin = PlayerPrefs.GetInt("coin");
        if (getCoin >= priceSkill3)
        {
            newValue += 10;
            PlayerPrefs.SetFloat("skill3", newValue);
            getCoin -= priceSkill3;
            priceSkill3 += 100;
            PlayerPrefs.SetInt("coin", getCoin);
            PlayerPrefs.SetInt("priceskill3", priceSkill3);
            priceSkill3 = PlayerPrefs.GetInt("priceskill3");
            txtPriceSkill3.text = "" + priceSkill3;
            txtNoteSkill3.text = "Damage : " + PlayerPrefs.GetFloat("skill3");
        }
        else
        {
            UiPanelGame.Instance.ShowOutOfMoney();
        }
    }

    /// <summary>
    /// Uses larger steps than the other buttons: 20 damage and 200 on the price. The first purchase
    /// at 600 takes skill 4 from 40 to 60 and the price to 800.
    /// </summary>
    public void btnUpGradeSkill4()
    {
        SoundManager.Instance.SoundSelect();

        float newValue = PlayerPrefs.GetFloat("skill4");
        getCoin = PlayerPrefs.GetInt("coin");
        if (getCoin >= priceSkill4)
        {
            newValue += 20;
            PlayerPrefs.SetFloat("skill4", newValue);
            getCoin -= priceSkill4;
            priceSkill4 += 200;
            PlayerPrefs.SetInt("coin", getCoin);
            PlayerPrefs.SetInt("priceskill4", priceSkill4);
            priceSkill4 = PlayerPrefs.GetInt("priceskill4");
            txtPriceSkill4.text = "" + priceSkill4;
            txtNoteSkill4.text = "Damage : " + PlayerPrefs.GetFloat("skill4");
        }
        else
        {
            UiPanelGame.Instance.ShowOutOfMoney();
        }
    }

    /// <summary>
    /// Uses the same larger steps as skill 4: the first purchase at 600 takes skill 5 from 40 to 60
    /// and the price to 800.
    /// </summary>
    public void btnUpGradeSkill5()
    {
        SoundManager.Instance.SoundSelect();

        float newValue = PlayerPrefs.GetFloat("skill5");
        getCoin = PlayerPrefs.GetInt("coin");
        if (getCoin >= priceSkill5)
        {
            newValue += 20;
            PlayerPrefs.SetFloat("skill5", newValue);
            getCoin -= priceSkill5;
            priceSkill5 += 200;
            PlayerPrefs.SetInt("coin", getCoin);
            PlayerPrefs.SetInt("priceskill5", priceSkill5);
            priceSkill5 = PlayerPrefs.GetInt("priceskill5");
            txtPriceSkill5.text = "" + priceSkill5;
            txtNoteSkill5.text = "Damage : " + PlayerPrefs.GetFloat("skill5");
        }
        else
        {
            // When the balance is short, no stat, coin or price is changed.
            UiPanelGame.Instance.ShowOutOfMoney();
        }
    }
}
