/*
 * Drives the player character every frame: Update polls keyboard keys and ETCInput buttons, moves
 * the transform and sets Animator parameters for running, fighting, kicking and five skills.
 * Skills and attacks switch on effect or hitbox GameObjects, and coroutines switch them off after
 * fixed delays. The public TurnOn, Sound and Reset methods have no caller in this class and act on
 * the same Animator and objects. Trigger contacts apply damage, healing, coins, skill refills and
 * level progress through the HealthManager, SoundManager, UIManagerGame, Spawner and GameManager
 * instances. While isDeath is set, no move, attack or skill can start, and the shadow and ground
 * collider stay hidden until ResetDie clears the flag.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PlayerControler : Singleton<PlayerControler>
{


    public Animator anim;
    public Rigidbody2D rb;
    public float speedMove;
    bool isFight;
    /// <summary>
    /// True after a step to the left and false after a step to the right; W and S leave it
    /// unchanged.
    /// </summary>
    bool isDirection;
    public GameObject isObjKickPlayer;
    public GameObject isObjFight1;
    public GameObject isObjFight2;
    public GameObject isObjFight3;
    public GameObject isSkill2;
    public GameObject isSkill3;
    public GameObject isSkill4;
    public GameObject isSkill5;
    public GameObject isSkill6;

    public bool isDeath;
    public CircleCollider2D coliderGround;
    public GameObject Shadow;

    private void Start()
    {
        // Overwrites whatever was assigned in the inspector with the components on this same
        // GameObject.
        anim = GetComponent<Animator>();
        rb = GetComponent<Rigidbody2D>();
    }


    void Update()
    {
        
        // Move runs first, so a frame can both move and start an attack or skill, because the
        // input checks are independent.
        Move();
        Fight();
        Kick();
        Skill1();
        Skill2();
        Skill3();
        Skill4();
        Skill5();

        // This is reapplied every frame while dead, so enabling the collider or shadow elsewhere
        // without clearing isDeath is undone on the next frame.
        if (isDeath)
        {
            coliderGround.enabled = false;
            Shadow.SetActive(false);
        }
    }

    public void ResetDie()
    {
        // Keeps the current x and places the player at y = 10.
        transform.position = new Vector2(transform.position.x, 10);
        anim.SetTrigger("reset");
        isDeath = false;
        HealthManager.Instance.ResetHealth();
        coliderGround.enabled = true;
        Shadow.SetActive(true);
        GameServicesManager.Instance.Admob.HideBanner();
    }

    public void ResetDieAnim()
    {
        // Clears the reset trigger if the Animator has not consumed it yet, so a leftover trigger
        // cannot fire again later.
        anim.ResetTrigger("reset");
    }

    public void Fight()
    {
        // GetKey and GetButton report true on every frame the input is held, so the bool is set
        // again for the whole press.
        if ((Input.GetKey(KeyCode.U) || ETCInput.GetButton("fight")) && !isDeath)
        {
            anim.SetBool("fight", true);
        }
        // Only releasing the U key clears the bool here; releasing the ETC button is not checked
        // in this method.
        if (Input.GetKeyUp(KeyCode.U))
        {
            anim.SetBool("fight", false);
        }
    }

    public void SoundFight()
    {
        SoundManager.Instance.RandomFightSound();

    }

    public void Skill1()
    {
        // Skill1 through Skill5 drive the Animator bools skill2 through skill6 and the matching
        // TurnOffSkill coroutines, so the numbers are shifted by one.
        if ((Input.GetKey(KeyCode.K) || ETCInput.GetButton("skill1")) && !isDeath)
        {
            UIManagerGame.Instance.EventDownSkill1();
            anim.SetBool("skill2", true);
            // A new coroutine starts on each frame the input is held: holding K for 0.5 s at 60
            // fps starts about 30, and the last one clears the bool about 1.5 s after the press
            // began.
            StartCoroutine(TurnOffSkill2());
        }
    }

    public void Skill2()
    {
        if ((Input.GetKey(KeyCode.L) || ETCInput.GetButton("skill2")) && !isDeath)
        {
            UIManagerGame.Instance.EventDownSkill2();
            anim.SetBool("skill3", true);
            StartCoroutine(TurnOffSkill3());
        }
    }
    public void Skill3()
    {
        if ((Input.GetKey(KeyCode.J) || ETCInput.GetButton("skill3")) && !isDeath)
        {
            UIManagerGame.Instance.EventDownSkill3();
            anim.SetBool("skill4", true);
            StartCoroutine(TurnOffSkill4());
        }
    }
    public void Skill4()
    {
        if ((Input.GetKey(KeyCode.H) || ETCInput.GetButton("skill4")) && !isDeath)
        {
            UIManagerGame.Instance.EventDownSkill4();
            anim.SetBool("skill5", true);
            StartCoroutine(TurnOffSkill5());
        }
    }
    public void Skill5()
    {
        if ((Input.GetKey(KeyCode.G) || ETCInput.GetButton("skill5")) && !isDeath)
        {
            UIManagerGame.Instance.EventDownSkill5();
            anim.SetBool("skill6", true);
            StartCoroutine(TurnOffSkill6());
        }
    }

    /// <summary>
    /// Each skill has its own hold time before its bool is cleared: 1, 1.16, 0.7, 4 and 2.2 seconds
    /// for skill2 to skill6.
    /// </summary>
    IEnumerator TurnOffSkill2()
    {
        yield return new WaitForSeconds(1f);
        anim.SetBool("skill2", false);
        // Also hides the effect object that TurnOnSkill2 shows.
        isSkill2.SetActive(false);

    }
    IEnumerator TurnOffSkill3()
    {
        yield return new WaitForSeconds(1.16f);
        anim.SetBool("skill3", false);
        isSkill3.SetActive(false);

    }
    IEnumerator TurnOffSkill4()
    {
        yield return new WaitForSeconds(0.7f);
        anim.SetBool("skill4", false);
        isSkill4.SetActive(false);

    }
    IEnumerator TurnOffSkill5()
    {
        yield return new WaitForSeconds(4f);
        anim.SetBool("skill5", false);
        isSkill5.SetActive(false);

    }
    IEnumerator TurnOffSkill6()
    {
        yield return new WaitForSeconds(2.2f);
        anim.SetBool("skill6", false);
        isSkill6.SetActive(false);

    }

    /// <summary>
    /// The TurnOnSkill methods only show an object; the matching TurnOffSkill coroutine hides it
    /// when its delay ends.
    /// </summary>
    public void TurnOnSkill2()
    {
        isSkill2.SetActive(true);
    }

    public void TurnOnSkill3()
    {
        isSkill3.SetActive(true);
    }
    public void TurnOnSkill4()
    {
        isSkill4.SetActive(true);
    }
    public void TurnOnSkill5()
    {
        isSkill5.SetActive(true);
    }
    public void TurnOnSkill6()
    {
        isSkill6.SetActive(true);
    }








    public void SoundSkill1()
    {
        SoundManager.Instance.Skill1();
    }

    public void SoundSkill2()
    {
        SoundManager.Instance.Skill2();
    }

    public void SoundSkill3()
    {
        SoundManager.Instance.Skill3();
    }

    public void SoundSkill4()
    {
        SoundManager.Instance.Skill4();
    }

    public void SoundSkill5()
    {
        SoundManager.Instance.Skill5();
    }

    public void Move()
    {
        // The else-if chain allows one direction per frame, with A first, then D, W and S, so
        // holding A and D together moves left.
        if ((Input.GetKey(KeyCode.A) || ETCInput.GetButton("left")) && !isDeath)
        {
            isDirection = true;
            anim.SetFloat("run", 1);
            // A 180 degree turn about Y mirrors the sprite, which also flips the local x axis.
            transform.eulerAngles = new Vector2(0, 180);
            // -Vector2.left is the local right direction; Translate works in local space, so after
            // the 180 degree turn this moves the player left in world space.
            transform.Translate(-Vector2.left * speedMove * Time.deltaTime);
        }

        else if ((Input.GetKey(KeyCode.D) || ETCInput.GetButton("right")) && !isDeath)
        {
            isDirection = false;
            anim.SetFloat("run", 1);
            transform.eulerAngles = new Vector2(0, 0);
            transform.Translate(Vector2.right * speedMove * Time.deltaTime);
        }

        else if (Input.GetKey(KeyCode.W) && !isDeath)
        {
            // W and S move vertically without changing the facing rotation or isDirection, and
            // they have no ETC button.
            anim.SetFloat("run", 1);
            transform.Translate(Vector3.up * speedMove * Time.deltaTime);
        }

        else if (Input.GetKey(KeyCode.S) && !isDeath)
        {
            anim.SetFloat("run", 1);
            transform.Translate(Vector3.down * speedMove * Time.deltaTime);
        }

        // Any single release sets run to 0 even if another direction is still held; the next
        // frame's Move branch sets it back to 1.
        if (Input.GetKeyUp(KeyCode.A) || Input.GetKeyUp(KeyCode.D) || Input.GetKeyUp(KeyCode.W) || Input.GetKeyUp(KeyCode.S) || ETCInput.GetButtonUp("left")
                                     || ETCInput.GetButtonUp("right"))
        {
            anim.SetFloat("run", 0);
        }


    }

    public void SoundKickPlayer()
    {
        SoundManager.Instance.RandomKickSound();
    }

    public void Kick()
    {
        // Mouse1 is the right mouse button; as with Fight, only the key release clears the bool.
        if ((Input.GetKey(KeyCode.Mouse1) || ETCInput.GetButton("kick")) && !isDeath)
        {
            anim.SetBool("kick", true);

        }
        else if (Input.GetKeyUp(KeyCode.Mouse1))
        {
            anim.SetBool("kick", false);
        }
    }

    /// <summary>
    /// Attack hitboxes are on only briefly; waitTurnOffAttack hides each one again after 0.1 s.
    /// </summary>
    public void TurnOnKickAttack()
    {
        isObjKickPlayer.SetActive(true);
        StartCoroutine(waitTurnOffAttack(isObjKickPlayer));
    }
    public void TurnOnFight1()
    {
        isObjFight1.SetActive(true);
        SoundManager.Instance.RandomFightSound();
        StartCoroutine(waitTurnOffAttack(isObjFight1));
    }
    public void TurnOnFight2()
    {
        isObjFight2.SetActive(true);
        SoundManager.Instance.RandomFightSound();
        StartCoroutine(waitTurnOffAttack(isObjFight2));
    }
    public void TurnOnFight3()
    {
        isObjFight3.SetActive(true);
        SoundManager.Instance.RandomFightSound();
        StartCoroutine(waitTurnOffAttack(isObjFight3));
    }

    /// <summary>
    /// The same routine serves the kick and all three fight hitboxes, since it receives the object
    /// to hide.
    /// </summary>
    IEnumerator waitTurnOffAttack(GameObject isAttack)
    {
        yield return new WaitForSeconds(0.1f);
        isAttack.SetActive(false);

    }

    IEnumerator waitStateIdle()
    {
        yield return new WaitForSeconds(0.3f);
        // Nothing in this class sets idle back to false.
        anim.SetBool("idle", true);
    }


    /// <summary>
    /// Each tag has its own if instead of else-if, but an object has one tag, so at most one branch
    /// runs per contact.
    /// </summary>
    public void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "kickenemy")
        {
            SoundManager.Instance.RandomHurtPlayer();
            anim.SetTrigger("hurt");
            StartCoroutine(waitStateIdle());
            // The hit effect appears at a random point within 0.3 units of the player on each
            // axis, for example (1.8, 2.1) for a player at (2, 2), and is destroyed 0.3 s later.
            GameObject mainPrefab = Instantiate(GameManager.Instance.prefabManager.prefabKickEnemy, new Vector2(Random.Range(transform.position.x - 0.3f, transform.position.x + 0.3f), Random.Range(transform.position.y - 0.3f, transform.position.y + 0.3f)), Quaternion.identity);
            Destroy(mainPrefab, 0.3f);
            HealthManager.Instance.TakeDamageHealth(50);
        }




        if (col.gameObject.tag == "win")
        {
            SoundManager.Instance.SoundWin();
            UiPanelGame.Instance.ShowWinGame();

        }
        if (col.gameObject.tag == "levelround")
        {
            SoundManager.Instance.SoundLevel();
            // The trigger object is destroyed before the next level loads, so the same trigger
            // cannot start a load twice.
            Destroy(col.gameObject);
            Spawner.Instance.LoadNextLevel();
        }

        if (col.gameObject.tag == "itemhp")
        {
            SoundManager.Instance.Item();

            // Both arguments are ints, so this is a negative whole number; passing it as damage
            // raises health instead of lowering it.
            float hpItem = Random.Range(-20, -50);
            
            // The trigger collider sits on a child, so the parent is destroyed to remove the whole
            // item.
            Destroy(col.gameObject.transform.parent.gameObject);
            HealthManager.Instance.TakeDamageHealth(hpItem);


            GameObject mainHpText = Instantiate(GameManager.Instance.prefabManager.prefabTextDamageFade, transform.position, Quaternion.identity);
            // The TextDamageFade component must be on the first child of the first child of the
            // prefab; a roll of -35 shows "+35HP".
            mainHpText.transform.GetChild(0).GetChild(0).GetComponent<TextDamageFade>().txtFadedamage.text = "+" + (-hpItem) + "HP";
            mainHpText.transform.GetChild(0).GetChild(0).GetComponent<TextDamageFade>().txtFadedamage.color = Color.red;

        }
        if (col.gameObject.tag == "itemcoin")
        {
            SoundManager.Instance.Coin();
            // The int overload excludes the upper bound, so the gain is 10 to 49.
            var coin = Random.Range(10, 50);
            // A missing key reads as 0; with 100 stored and a roll of 25, the new total is 125 and
            // the text shows "+25$".
            var addCoin = PlayerPrefs.GetInt("coin");
            addCoin += coin;

            PlayerPrefs.SetInt("coin", addCoin);
            Destroy(col.gameObject.transform.parent.gameObject);

            GameObject mainCoinText = Instantiate(GameManager.Instance.prefabManager.prefabTextDamageFade, transform.position, Quaternion.identity);
            mainCoinText.transform.GetChild(0).GetChild(0).GetComponent<TextDamageFade>().txtFadedamage.text = "+" + coin + "$";
            mainCoinText.transform.GetChild(0).GetChild(0).GetComponent<TextDamageFade>().txtFadedamage.color = Color.yellow;

        }
        if (col.gameObject.tag == "itemskill1")
        {
            SoundManager.Instance.Item();
            Destroy(col.gameObject.transform.parent.gameObject);

            GameObject mainSkillText = Instantiate(GameManager.Instance.prefabManager.prefabTextDamageFade, transform.position, Quaternion.identity);
            mainSkillText.transform.GetChild(0).GetChild(0).GetComponent<TextDamageFade>().txtFadedamage.text = "+Skill1";
            // Components are divided by 255f to turn 0–255 values into the 0–1 range that Color
            // expects.
            mainSkillText.transform.GetChild(0).GetChild(0).GetComponent<TextDamageFade>().txtFadedamage.color = new Color(244 / 255f, 76 / 255f, 0, 1);

            // Each skill item refills its skill through UIManagerGame, the same object that Skill1
            // to Skill5 notify when a skill is used.
            UIManagerGame.Instance.ResetSkill1();

        }
        if (col.gameObject.tag == "itemskill2")
        {
            SoundManager.Instance.Item();
            Destroy(col.gameObject.transform.parent.gameObject);

            GameObject mainSkillText = Instantiate(GameManager.Instance.prefabManager.prefabTextDamageFade, transform.position, Quaternion.identity);
            mainSkillText.transform.GetChild(0).GetChild(0).GetComponent<TextDamageFade>().txtFadedamage.text = "+Skill2";
            mainSkillText.transform.GetChild(0).GetChild(0).GetComponent<TextDamageFade>().txtFadedamage.color = Color.cyan;
            UIManagerGame.Instance.ResetSkill2();


        }
        if (col.gameObject.tag == "itemskill3")
        {
            SoundManager.Instance.Item();
            Destroy(col.gameObject.transform.parent.gameObject);

            GameObject mainSkillText = Instantiate(GameManager.Instance.prefabManager.prefabTextDamageFade, transform.position, Quaternion.identity);
            mainSkillText.transform.GetChild(0).GetChild(0).GetComponent<TextDamageFade>().txtFadedamage.text = "+Skill3";
            mainSkillText.transform.GetChild(0).GetChild(0).GetComponent<TextDamageFade>().txtFadedamage.color = Color.magenta;
            UIManagerGame.Instance.ResetSkill3();


        }
        if (col.gameObject.tag == "itemskill4")
        {
            SoundManager.Instance.Item();
            Destroy(col.gameObject.transform.parent.gameObject);

            GameObject mainSkillText = Instantiate(GameManager.Instance.prefabManager.prefabTextDamageFade, transform.position, Quaternion.identity);
            mainSkillText.transform.GetChild(0).GetChild(0).GetComponent<TextDamageFade>().txtFadedamage.text = "+Skill4";
            mainSkillText.transform.GetChild(0).GetChild(0).GetComponent<TextDamageFade>().txtFadedamage.color = Color.red;
            UIManagerGame.Instance.ResetSkill4();


        }
        if (col.gameObject.tag == "itemskill5")
        {
            SoundManager.Instance.Item();
            Destroy(col.gameObject.transform.parent.gameObject);

            GameObject mainSkillText = Instantiate(GameManager.Instance.prefabManager.prefabTextDamageFade, transform.position, Quaternion.identity);
            mainSkillText.transform.GetChild(0).GetChild(0).GetComponent<TextDamageFade>().txtFadedamage.text = "+Skill5";
            mainSkillText.transform.GetChild(0).GetChild(0).GetComponent<TextDamageFade>().txtFadedamage.color = Color.blue;
            UIManagerGame.Instance.ResetSkill5();


        }
    }
}
