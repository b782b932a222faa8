/*
 * Drives five skill buttons through a press-then-cooldown cycle. EventDownSkillN sets the skill's
 * flag, empties its radial fill and stops the image taking clicks. Update then calls SetSkillN
 * every frame, which calls IniteSkillN to add a fixed step to the skill's counter and show counter
 * / MaxSkill as both fill and a one-digit count. When the fill reaches 1, colour, text, flag,
 * counter and click target are restored; ResetSkillN does the same at once when called. It also
 * clears player animator flags and reloads the gameplay scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class UIManagerGame : Singleton<UIManagerGame>
{
    // image btn skill
    public Image btnSkill1;
    public Image btnSkill2;
    public Image btnSkill3;
    public Image btnSkill4;
    public Image btnSkill5;

    /// <summary>
    /// Cooldown progress per skill, from 0 toward MaxSkill; divided by MaxSkill to get the fill
    /// fraction.
    /// </summary>
    private float curentSkill1 = 0;
    private float curentSkill2 = 0;
    private float curentSkill3 = 0;
    private float curentSkill4 = 0;
    private float curentSkill5 = 0;
    /// <summary>
    /// Shared denominator: with their per-frame steps, skills 1 and 2 need about 1000 frames to
    /// refill, 3 and 4 about 2000, and 5 about 2500.
    /// </summary>
    private float MaxSkill = 100;

    /// <summary>
    /// True while the skill is cooling down; set by EventDownSkillN and cleared when the fill
    /// returns to 1 or by ResetSkillN.
    /// </summary>
    public bool isClickToSkill1 = false;
    public bool isClickToSkill2 = false;
    public bool isClickToSkill3 = false;
    public bool isClickToSkill4 = false;
    public bool isClickToSkill5 = false;

    // text timeSkill
    public Text txtTimeSkill1;
    public Text txtTimeSkill2;
    public Text txtTimeSkill3;
    public Text txtTimeSkill4;
    public Text txtTimeSkill5;
    // Start is called before the first frame update
    void Start()
    {
        // Only skill 1's text is cleared at start; the other texts keep their starting content
        // until their first cooldown ends.
        txtTimeSkill1.text = string.Empty;
    }

    // Update is called once per frame
    void Update()
    {
        // Runs each skill's cooldown step once per frame. The steps are not scaled by
        // Time.deltaTime, so cooldown length depends on frame rate and continues while
        // Time.timeScale is 0.
        SetSkill1();
        SetSkill2();
        SetSkill3();
        SetSkill4();
        SetSkill5();
    }
    public void KickUp()
    {
        PlayerControler.Instance.anim.SetBool("kick", false);
    }
    public void FightUp()
    {
        PlayerControler.Instance.anim.SetBool("fight", false);

    }


    // Reset image skill, text skill reload, value of skill to 1 ,raycastTarget 
    public void ResetSkill1()
    {
        // Ends the cooldown at once with the same restore SetSkill1 does at full fill, and also
        // sets the fill itself back to 1.
        btnSkill1.GetComponent<Image>().color = new Color(255, 255, 255, 1);
        btnSkill1.fillAmount = 1;
        txtTimeSkill1.text = string.Empty;
        isClickToSkill1 = false;
        curentSkill1 = 0;
        btnSkill1.GetComponent<Image>().raycastTarget = true;
         
    }

    public void ResetSkill2()
    {
        btnSkill2.GetComponent<Image>().color = new Color(255, 255, 255, 1);
        btnSkill2.fillAmount = 1;
        txtTimeSkill2.text = string.Empty;
        isClickToSkill2 = false;
        curentSkill2 = 0;
        btnSkill2.GetComponent<Image>().raycastTarget = true;
        
    }

    public void ResetSkill3()
    {
        btnSkill3.GetComponent<Image>().color = new Color(255, 255, 255, 1);
        btnSkill3.fillAmount = 1;
        txtTimeSkill3.text = string.Empty;
        isClickToSkill3 = false;
        curentSkill3 = 0;
        btnSkill3.GetComponent<Image>().raycastTarget = true;
        
    }

    public void ResetSkill4()
    {
        btnSkill4.GetComponent<Image>().color = new Color(255, 255, 255, 1);
        btnSkill4.fillAmount = 1;
        txtTimeSkill4.text = string.Empty;
        isClickToSkill4 = false;
        curentSkill4 = 0;
        btnSkill4.GetComponent<Image>().raycastTarget = true;
        
    }
    public void ResetSkill5()
    {
        btnSkill5.GetComponent<Image>().color = new Color(255, 255, 255, 1);
        btnSkill5.fillAmount = 1;
        txtTimeSkill5.text = string.Empty;
        isClickToSkill5 = false;
        curentSkill5 = 0;
        btnSkill5.GetComponent<Image>().raycastTarget = true;
        
    }

    /// <summary>
    /// Does nothing unless a cooldown is active. The 0.1 step is added once per frame, and the
    /// button is restored in the same frame its fill reaches 1.
    /// </summary>
    public void SetSkill1()
    {
        // check condition bool of skill
        if (isClickToSkill1)
        {
            // Init skill
            IniteSkill1(0.1f);
            // Check condition bool fillAmount and init UI
            if (btnSkill1.fillAmount >= 1)
            {
                // Same restore as ResetSkill1 except fillAmount, which is already at 1 here.
                btnSkill1.GetComponent<Image>().color = new Color(255, 255, 255, 1);
                txtTimeSkill1.text = string.Empty;
                isClickToSkill1 = false;
                curentSkill1 = 0;
                btnSkill1.GetComponent<Image>().raycastTarget = true;
            }
        }
    }

    public void SetSkill2()
    {
        if (isClickToSkill2)
        {
            IniteSkill2(0.1f);

            if (btnSkill2.fillAmount >= 1)
            {
                btnSkill2.GetComponent<Image>().color = new Color(255, 255, 255, 1);
                txtTimeSkill2.text = string.Empty;
                isClickToSkill2 = false;
                curentSkill2 = 0;
                btnSkill2.GetComponent<Image>().raycastTarget = true;
            }
        }
    }

    public void SetSkill3()
    {
        if (isClickToSkill3)
        {
            // Half the step of skills 1 and 2, so this cooldown lasts twice as many frames.
            IniteSkill3(0.05f);

            if (btnSkill3.fillAmount >= 1)
            {
                btnSkill3.GetComponent<Image>().color = new Color(255, 255, 255, 1);
                txtTimeSkill3.text = string.Empty;
                isClickToSkill3 = false;
                curentSkill3 = 0;
                btnSkill3.GetComponent<Image>().raycastTarget = true;
            }
        }
    }

    public void SetSkill4()
    {
        if (isClickToSkill4)
        {
            IniteSkill4(0.05f);

            if (btnSkill4.fillAmount >= 1)
            {
                btnSkill4.GetComponent<Image>().color = new Color(255, 255, 255, 1);
                txtTimeSkill4.text = string.Empty;
                isClickToSkill4 = false;
                curentSkill4 = 0;
                btnSkill4.GetComponent<Image>().raycastTarget = true;
            }
        }
    }

    public void SetSkill5()
    {
        if (isClickToSkill5)
        {
            // Step 0.04 gives the longest cooldown, about 2500 frames.
            IniteSkill5(0.04f);

            if (btnSkill5.fillAmount >= 1)
            {
                btnSkill5.GetComponent<Image>().color = new Color(255, 255, 255, 1);
                txtTimeSkill5.text = string.Empty;
                isClickToSkill5 = false;
                curentSkill5 = 0;
                btnSkill5.GetComponent<Image>().raycastTarget = true;
            }
        }
    }

    /// <summary>
    /// Ignored while a cooldown runs, so repeated presses do not restart it. Turning off
    /// raycastTarget also stops the image taking clicks until the restore.
    /// </summary>
    public void EventDownSkill1()
    {
        if (!isClickToSkill1)
        {
            isClickToSkill1 = true;
            btnSkill1.fillAmount = 0;
            btnSkill1.GetComponent<Image>().raycastTarget = false;
        }
    }

    public void EventDownSkill2()
    {
        if (!isClickToSkill2)
        {
            isClickToSkill2 = true;
            btnSkill2.fillAmount = 0;
            btnSkill2.GetComponent<Image>().raycastTarget = false;

        }
    }

    public void EventDownSkill3()
    {
        if (!isClickToSkill3)
        {
            isClickToSkill3 = true;
            btnSkill3.fillAmount = 0;
            btnSkill3.GetComponent<Image>().raycastTarget = false;
        }
    }

    public void EventDownSkill4()
    {
        if (!isClickToSkill4)
        {
            isClickToSkill4 = true;
            btnSkill4.fillAmount = 0;
            btnSkill4.GetComponent<Image>().raycastTarget = false;
        }
    }

    public void EventDownSkill5()
    {
        if (!isClickToSkill5)
        {
            isClickToSkill5 = true;
            btnSkill5.fillAmount = 0;
            btnSkill5.GetComponent<Image>().raycastTarget = false;
        }
    }



    // init skill
    public void IniteSkill1(float valueSkill)
    {
        // Example: after 450 frames at step 0.1, curentSkill1 is about 45, so the fill is 0.45 and
        // the text shows "4". The text counts up from 0 to 9 rather than down.
        curentSkill1 += valueSkill;

        // Dims the button to 0.6 alpha on every cooldown frame; the restore sets alpha back to 1.
        btnSkill1.GetComponent<Image>().color = new Color(255, 255, 255, 0.6f);
        var valueOneSkill1 = curentSkill1 / MaxSkill;
        txtTimeSkill1.text = string.Empty + (Mathf.Floor(valueOneSkill1 * 10));

        btnSkill1.fillAmount = valueOneSkill1;
    }

    public void IniteSkill2(float valueSkill)
    {
        curentSkill2 += valueSkill;

        btnSkill2.GetComponent<Image>().color = new Color(255, 255, 255, 0.6f);
        var valueOneSkill2 = curentSkill2 / MaxSkill;
        txtTimeSkill2.text = string.Empty + (Mathf.Floor(valueOneSkill2 * 10));

        btnSkill2.fillAmount = valueOneSkill2;
    }

    public void IniteSkill3(float valueSkill)
    {
        curentSkill3 += valueSkill;

        btnSkill3.GetComponent<Image>().color = new Color(255, 255, 255, 0.6f);
        var valueOneSkill3 = curentSkill3 / MaxSkill;
        txtTimeSkill3.text = string.Empty + (Mathf.Floor(valueOneSkill3 * 10));

        btnSkill3.fillAmount = valueOneSkill3;
    }

    public void IniteSkill4(float valueSkill)
    {
        curentSkill4 += valueSkill;

        btnSkill4.GetComponent<Image>().color = new Color(255, 255, 255, 0.6f);
        var valueOneSkill4 = curentSkill4 / MaxSkill;
        txtTimeSkill4.text = string.Empty + (Mathf.Floor(valueOneSkill4 * 10));

        btnSkill4.fillAmount = valueOneSkill4;
    }

    public void IniteSkill5(float valueSkill)
    {
        curentSkill5 += valueSkill;

        btnSkill5.GetComponent<Image>().color = new Color(255, 255, 255, 0.6f);
        var valueOneSkill5 = curentSkill5 / MaxSkill;
        txtTimeSkill5.text = string.Empty + (Mathf.Floor(valueOneSkill5 * 10));

        btnSkill5.fillAmount = valueOneSkill5;
    }
    

    /// <summary>
    /// Reloads the "gameplay" scene, which rebuilds this manager's state; Time.timeScale is not
    /// changed here.
    /// </summary>
    public void btnRefreshGame()
    {
        SceneManager.LoadScene("gameplay");
    }
}
