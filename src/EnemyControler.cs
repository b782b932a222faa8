/*
 * Runs one enemy: on each physics step it casts lines to choose between chasing the player and
 * patrolling toward one of two points held by GameManager, then moves it with Vector2.MoveTowards
 * and sets Animator parameters. Trigger contacts from player attacks deal damage taken from
 * PlayerPrefs, push the body with the Rigidbody2D, play hurt or death sounds and, on death, update
 * the Spawner's counts. The flags isHit, isHurt and isDie stop all movement while set. ActiveHit,
 * ActiveHurt and HurtAction clear the first two, and isDie is never cleared in this class. Other
 * scripts are reached through the Instance properties of GameManager, PlayerControler,
 * SoundManager and Spawner.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EnemyControler : Singleton<EnemyControler> {
    /// <summary>
    /// Public, but Start replaces it with the Animator on this object, so any value set in the
    /// Inspector is lost.
    /// </summary>
    public Animator anim;
    /// <summary>
    /// Used only for the knockback forces in OnTriggerEnter2D.
    /// </summary>
    private Rigidbody2D rb;

    /// <summary>
    /// Holds finded while the forward or back line touches the Player layer, and notfind otherwise.
    /// CheckRayCast rewrites it on every physics step, and FixedUpdate resets it while the player
    /// is dead.
    /// </summary>
    [SerializeField]
    private StateFindPlayer stateFind = StateFindPlayer.notfind; //trang thai cua enemy
    /// <summary>
    /// moveLeft and moveRight make the enemy walk to posLeft or posRight. idleActive matches
    /// neither patrol branch, so the enemy stands still while it holds that value.
    /// </summary>
    [SerializeField]
    private StateMove stateMovement; //trang thai cua enemy
    /// <summary>
    /// Serialized, but Start replaces it with the object tagged Player, so the scene needs such an
    /// object before Start runs.
    /// </summary>
    [SerializeField]
    private Transform player;
    /// <summary>
    /// End point of the forward player check; the line runs from the enemy's own position to this
    /// point.
    /// </summary>
    [SerializeField]
    private Transform posRayCast;
    /// <summary>
    /// Base point for the two turn-marker casts. Those lines end 0.2 units past it in the walking
    /// direction and 1 or 0.5 units above it.
    /// </summary>
    [SerializeField]
    private Transform PosDirect;
    /// <summary>
    /// End point of the backward player check.
    /// </summary>
    [SerializeField]
    private Transform posRayBack;
    /// <summary>
    /// Rolled once in Start between 0.8 and 1.2 and used as the MoveTowards speed in units per
    /// second, so enemies walk at slightly different paces.
    /// </summary>
    private float speedRun; // toc do cua enemy
    /// <summary>
    /// Reverses FlipFace: when the player is to the left, true picks rotation 0 and false picks
    /// 180.
    /// </summary>
    public bool isFace = false; //enemy co luon quay vao player hay ko
    /// <summary>
    /// Shown for 0.1 seconds by TurnOnKick. Start hides it, so it has to be assigned before Start
    /// runs.
    /// </summary>
    public GameObject isKick;
    /// <summary>
    /// RandomTime sets it to 0 or 1, because the int overload of Random.Range leaves out the upper
    /// bound.
    /// </summary>
    public float randomTimer;
    public float timeCount = 10f;
    /// <summary>
    /// Set on lethal damage in OnTriggerEnter2D. It blocks movement and further damage, and it is
    /// the only condition under which DestroyEnemy acts.
    /// </summary>
    public bool isDie = false; //kiem tra enemy da chet chua
    /// <summary>
    /// Set by kick and skill contacts, and movement stays blocked until ActiveHit clears it.
    /// HitAction leaves it set.
    /// </summary>
    public bool isHit = false; //kiem tra enemy bi hit chua
    /// <summary>
    /// Set by attackfight contacts. HurtAction clears it after 0.5 seconds, or ActiveHurt clears it
    /// sooner.
    /// </summary>
    public bool isHurt = false; //kiem tra enemy bi hurt chua hay chua
    /// <summary>
    /// Turns on the position clamp in Update. It is separate from GameManager's checkGamePlayer,
    /// which chooses the movement routine.
    /// </summary>
    public bool checkGameplay = false; //kiem tra co o man gamplay ko
    /// <summary>
    /// Both flags keep their values between steps. CheckRayCast updates them only while patrolling
    /// left or right, so under idleActive the last values still turn the enemy.
    /// </summary>
    bool HitLeft = false; //kiểm tra xem có chạm vào ô bên trái không
    bool HitRight = false; // kiểm tra xem có chạm vào ô bên phải không
    /// <summary>
    /// A boss holds 3 units from the player and attacks within 3.2. Other enemies hold 0.9 to 1.3
    /// units away and attack within 1.8.
    /// </summary>
    public bool boss;
    /// <summary>
    /// Plays HurtGirl for both hurt and death instead of the random hurt and die sounds.
    /// </summary>
    public bool isHurtGirl;
    private void Start () {
        // MoveToPlayer, FlipFace and WaitFight read this reference on every call.
        player = GameObject.FindGameObjectWithTag ("Player").transform;
        isKick.SetActive (false);
        anim = GetComponent<Animator> ();
        rb = GetComponent<Rigidbody2D> ();
        speedRun = Random.Range (0.8f, 1.2f);
        RandomTime ();
        // The int overload of Random.Range gives 0 or 1 here, so both starting directions are
        // equally likely.
        int randInt = Random.Range (0, 2);
        if (randInt == 0) {
            stateMovement = StateMove.moveLeft;
        } else {
            stateMovement = StateMove.moveRight;
        }
        // Rolls the patrol direction again, first after 3 or 4 seconds (int range with the upper
        // bound left out) and then every 8 seconds. On the next step the turn markers in
        // CheckRayCast can override the roll.
        InvokeRepeating ("RandomStateMove", Random.Range (3, 5), 8f);
    }
    /// <summary>
    /// Runs from InvokeRepeating even while the enemy is chasing; the rolled direction only matters
    /// once patrolling resumes.
    /// </summary>
    void RandomStateMove () {
        int randInt = Random.Range (0, 2);
        if (randInt == 0) {
            stateMovement = StateMove.moveLeft;
        } else {
            stateMovement = StateMove.moveRight;
        }
    }
    /// <summary>
    /// Called only from Start in this class.
    /// </summary>
    void RandomTime () {
        randomTimer = Random.Range (0, 2);
    }

    /// <summary>
    /// Example: an enemy knocked to x 24.5, y 0.3 is set back to x 23, y -0.2 on the next frame,
    /// and z is left unchanged.
    /// </summary>
    private void Update () {
        if (checkGameplay) {
            transform.position = new Vector3 (Mathf.Clamp (transform.position.x, -7.0f, 23.0f), Mathf.Clamp (transform.position.y, -3.0f, -0.2f), transform.position.z);
        }
    }
    /// <summary>
    /// Movement runs last so that it acts on this step's ray results and death flags.
    /// </summary>
    private void FixedUpdate () {
        // Drops the fight pose and the chase so the enemy returns to patrolling. CheckRayCast,
        // which runs right after, can restore finded while the dead player still touches a line.
        if (PlayerControler.Instance.isDeath) {
            anim.SetBool ("fight", false);
            stateFind = StateFindPlayer.notfind;
        }
        DeathAction ();
        CheckRayCast ();
        // MoveToTime and AIenemy contain the same steps; this flag only decides which of the two
        // is called.
        if (!GameManager.Instance.checkGamePlayer) {
            MoveToTime ();
        } else {
            AIenemy ();
        }
    }
    /// <summary>
    /// Chasing comes before patrolling. Any of isHit, isDie or isHurt stops all movement, and run
    /// is set to 1 before each move.
    /// </summary>
    public void MoveToTime () {
        if (stateFind == StateFindPlayer.finded) {
            if (!isHit && !isDie && !isHurt) {
                anim.SetFloat ("run", 1);
                MoveToPlayer ();
            }
        } else if (stateFind == StateFindPlayer.notfind) {
            if (stateMovement == StateMove.moveLeft && !isHit && !isDie && !isHurt) {
                anim.SetFloat ("run", 1);
                MoveToPosLeft ();
            } else if (stateMovement == StateMove.moveRight && !isHit && !isDie && !isHurt) {
                anim.SetFloat ("run", 1);
                MoveToPosRight ();
            }
        }
    }
    /// <summary>
    /// Forces the die pose on every physics step while isDie is true. If a hit or hurt coroutine
    /// that is still running sets idle afterward, the next step overwrites it.
    /// </summary>
    public void DeathAction () {
        if (isDie) {
            anim.SetBool ("die", true);
            anim.SetBool ("idle", false);
            anim.SetBool ("up", false);
            anim.SetBool ("hurt", false);
            anim.SetBool ("fight", false);
            anim.SetBool ("hit", false);
            anim.SetFloat ("run", 0);
        }
    }
    /// <summary>
    /// Shows the hit pose for 0.5 seconds, then returns to idle and picks a random patrol
    /// direction. idleActive is replaced before the coroutine ends, so other methods only see
    /// moveLeft or moveRight.
    /// </summary>
    IEnumerator HitAction () {
        if (!isDie) {
            anim.SetBool ("hit", true);
            yield return new WaitForSeconds (0.5f);
            anim.SetBool ("hit", false);
            anim.SetBool ("fight", false);
            anim.SetBool ("idle", true);
            stateMovement = StateMove.idleActive;
            int ranMove = Random.Range (0, 2);
            if (ranMove == 0) {
                stateMovement = StateMove.moveLeft;
            } else {
                stateMovement = StateMove.moveRight;
            }
        }
    }
    /// <summary>
    /// The only place in this class that clears isHit, which otherwise keeps the enemy from moving.
    /// </summary>
    public void ActiveHit () {
        isHit = false;
    }
    /// <summary>
    /// Clears isHurt before HurtAction reaches its own reset.
    /// </summary>
    public void ActiveHurt () {
        isHurt = false;
    }
    /// <summary>
    /// Does nothing unless isDie is set, so it never removes a living enemy.
    /// </summary>
    public void DestroyEnemy () {
        if (isDie) {
            Destroy (gameObject);
        }
    }
    /// <summary>
    /// Follows the same flow as HitAction with the hurt pose, and clears isHurt at the end, so a
    /// living enemy moves again after 0.5 seconds.
    /// </summary>
    IEnumerator HurtAction () {
        if (!isDie) {
            anim.SetBool ("hurt", true);
            yield return new WaitForSeconds (0.5f);
            anim.SetBool ("hurt", false);
            anim.SetBool ("fight", false);
            anim.SetBool ("idle", true);
            stateMovement = StateMove.idleActive;
            int ranMove = Random.Range (0, 2);
            if (ranMove == 0) {
                stateMovement = StateMove.moveLeft;
            } else {
                stateMovement = StateMove.moveRight;
            }
            isHurt = false;
        }
    }
    /// <summary>
    /// A player on the forward or the back line sets the chase state each step; on neither, the
    /// enemy patrols. Turn-marker lines are cast only while patrolling left or right, and the end
    /// point is shifted 0.2 units toward the walking direction.
    /// </summary>
    public void CheckRayCast () {
        //Raytrum bắn ra phía trước

        RaycastHit2D ray = Physics2D.Linecast (transform.position, posRayCast.position, 1 << LayerMask.NameToLayer ("Player"));

        //Raycast bắn ra phía sau
        RaycastHit2D rayBack = Physics2D.Linecast (transform.position, posRayBack.position, 1 << LayerMask.NameToLayer ("Player"));

        //Raycast bắn ra sát dưới chân khu vực di chuyển đến của enemy
        if (stateMovement == StateMove.moveLeft) {
            //Raytrum bắn ra liên tục để kiểm tra chạm vào ô bên trái
            HitLeft = Physics2D.Linecast (transform.position, new Vector2 (PosDirect.position.x - 0.2f, PosDirect.position.y + 1), 1 << LayerMask.NameToLayer ("Posleft"));

            //Raytrum bắn ra liên tục để kiểm tra chạm vào ô bên phải 
            HitRight = Physics2D.Linecast (transform.position, new Vector2 (PosDirect.position.x - 0.2f, PosDirect.position.y + 0.5f), 1 << LayerMask.NameToLayer ("Posright"));
            // DrawLine shows only in the Scene view. Yellow traces the upper marker line and green
            // the lower one.
            Debug.DrawLine (transform.position, new Vector2 (PosDirect.position.x - 0.2f, PosDirect.position.y + 1), Color.yellow);
            Debug.DrawLine (transform.position, new Vector2 (PosDirect.position.x - 0.2f, PosDirect.position.y + 0.5f), Color.green);
        } else if (stateMovement == StateMove.moveRight) {
            //Raytrum bắn ra liên tục để kiểm tra chạm vào ô bên trái
            HitLeft = Physics2D.Linecast (transform.position, new Vector2 (PosDirect.position.x + 0.2f, PosDirect.position.y + 1), 1 << LayerMask.NameToLayer ("Posleft"));

            //Raytrum bắn ra liên tục để kiểm tra chạm vào ô bên phải 
            HitRight = Physics2D.Linecast (transform.position, new Vector2 (PosDirect.position.x + 0.2f, PosDirect.position.y + 0.5f), 1 << LayerMask.NameToLayer ("Posright"));
            Debug.DrawLine (transform.position, new Vector2 (PosDirect.position.x + 0.2f, PosDirect.position.y + 1), Color.yellow);
            Debug.DrawLine (transform.position, new Vector2 (PosDirect.position.x + 0.2f, PosDirect.position.y + 0.5f), Color.green);
        }
        Debug.DrawLine (transform.position, posRayCast.position, Color.red);
        Debug.DrawLine (transform.position, posRayBack.position, Color.blue);
        // A player behind the enemy sets finded here, and the forward check below keeps it.
        if (rayBack) {
            stateFind = StateFindPlayer.finded;
        }
        // A forward hit sets finded. When neither line touches the player, the state drops to
        // notfind on this same step, so losing sight ends the chase at once.
        if (ray) {
            stateFind = StateFindPlayer.finded;
        } else if (!rayBack) {
            stateFind = StateFindPlayer.notfind;
        }
        // Posleft markers send the enemy right and Posright markers send it left. If both lines
        // hit on one step, the second check runs last, so the enemy ends up moving left with
        // rotation 0.
        if (HitLeft == true) {
            stateMovement = StateMove.moveRight;
            transform.eulerAngles = new Vector2 (0, 180);
        }

        if (HitRight == true) {
            stateMovement = StateMove.moveLeft;
            transform.eulerAngles = new Vector2 (0, 0f);
        }
    }

    public void AIenemy () {
        if (stateFind == StateFindPlayer.finded) {
            if (!isHit && !isDie && !isHurt) {
                anim.SetFloat ("run", 1);
                MoveToPlayer ();
            }
        } else if (stateFind == StateFindPlayer.notfind) {
            if (stateMovement == StateMove.moveLeft && !isHit && !isDie && !isHurt) {
                anim.SetFloat ("run", 1);
                MoveToPosLeft ();
            } else if (stateMovement == StateMove.moveRight && !isHit && !isDie && !isHurt) {
                anim.SetFloat ("run", 1);
                MoveToPosRight ();
            }
        }
    }
    /// <summary>
    /// MoveTowards stops exactly on posLeft and does not go past it. Inside FixedUpdate,
    /// Time.deltaTime returns the fixed step, so with speedRun 1.0 and a 0.02 second step the enemy
    /// moves 0.02 units per call. Rotation 0 is the value used for leftward travel throughout this
    /// class.
    /// </summary>
    public void MoveToPosLeft () {
        transform.position = Vector2.MoveTowards (transform.position, GameManager.Instance.posLeft.transform.position, speedRun * Time.deltaTime);
        transform.eulerAngles = new Vector2 (0, 0);
    }
    /// <summary>
    /// Mirrors MoveToPosLeft toward posRight, with rotation 180 for rightward travel.
    /// </summary>
    public void MoveToPosRight () {
        transform.position = Vector2.MoveTowards (transform.position, GameManager.Instance.posRight.transform.position, speedRun * Time.deltaTime);
        transform.eulerAngles = new Vector2 (0, 180);
    }
    /// <summary>
    /// Aims at a point beside the player, on the side the enemy is already on. Example: enemy at x
    /// 5, player at x 2, non-boss offset rolled as 1.1 gives a target at x 3.1 and the player's y.
    /// The offset is rolled again on each call, so the stop point shifts within 0.9 to 1.3.
    /// </summary>
    public void MoveToPlayer () {
        FlipFace ();
        if (boss == false) {
            if (transform.position.x > player.position.x) {
                transform.position = Vector2.MoveTowards (transform.position, new Vector2 (player.position.x + Random.Range (0.9f, 1.3f), player.position.y), speedRun * Time.deltaTime);
            } else {
                transform.position = Vector2.MoveTowards (transform.position, new Vector2 (player.position.x - Random.Range (0.9f, 1.3f), player.position.y), speedRun * Time.deltaTime);
            }
        } else //boss
        {
            if (transform.position.x > player.position.x) {
                transform.position = Vector2.MoveTowards (transform.position, new Vector2 (player.position.x + 3f, player.position.y), speedRun * Time.deltaTime);
            } else {
                transform.position = Vector2.MoveTowards (transform.position, new Vector2 (player.position.x - 3f, player.position.y), speedRun * Time.deltaTime);
            }
        }
        // The attack range lies just beyond the stand-off distance (1.8 against at most 1.3, or
        // 3.2 against 3), so an enemy that reaches its target counts as in range. Each call made
        // in range starts another WaitFight, so several can be waiting at once.
        if (boss == false) {
            if (Vector2.Distance (transform.position, player.position) <= 1.8f) {
                StartCoroutine (WaitFight ());
            } else {
                if (isHit == false && isDie == false && isHurt == false) {
                    anim.SetFloat ("run", 1);
                }
            }
        } else {
            if (Vector2.Distance (transform.position, player.position) <= 3.2f) {
                StartCoroutine (WaitFight ());
            } else {
                if (isHit == false && isDie == false && isHurt == false) {
                    anim.SetFloat ("run", 1);
                }
            }
        }
    }
    /// <summary>
    /// Checks the range again after 0.5 seconds, so the attack pose starts only if the player is
    /// still close and alive. Outside the range it resumes running and drops fight. Nothing follows
    /// the final 0.1 second wait.
    /// </summary>
    IEnumerator WaitFight () {
        yield return new WaitForSeconds (0.5f);
        if (boss == false) {
            if (Vector2.Distance (this.transform.position, player.position) <= 1.8f) {
                if (isHit == false && isDie == false && isHurt == false && PlayerControler.Instance.isDeath == false) {
                    anim.SetBool ("fight", true);
                }
            } else {
                if (isHit == false && isDie == false && isHurt == false) {
                    anim.SetFloat ("run", 1);
                    anim.SetBool ("fight", false);
                }
            }
        } else {
            if (Vector2.Distance (this.transform.position, player.position) <= 3.2f) {
                if (isHit == false && isDie == false && isHurt == false && PlayerControler.Instance.isDeath == false) {
                    anim.SetBool ("fight", true);
                }
            } else {
                if (isHit == false && isDie == false && isHurt == false) {
                    anim.SetFloat ("run", 1);
                    anim.SetBool ("fight", false);
                }
            }
        }
        yield return new WaitForSeconds (0.1f);
    }
    /// <summary>
    /// Picks the rotation from the side the player is on. Example: enemy at x 5, player at x 2
    /// gives 180 when isFace is false and 0 when it is true.
    /// </summary>
    public void FlipFace () {
        if (isFace) {
            if (transform.position.x > player.position.x) {
                transform.eulerAngles = new Vector2 (0, 0);
            } else {
                transform.eulerAngles = new Vector2 (0, 180f);
            }
        } else {
            if (transform.position.x > player.position.x) {
                transform.eulerAngles = new Vector2 (0, 180f);
            } else {
                transform.eulerAngles = new Vector2 (0, 0);
            }
        }
    }
    /// <summary>
    /// Each call starts its own 0.1 second timer, and the first timer to finish hides the object.
    /// </summary>
    public void TurnOnKick () {
        isKick.SetActive (true);
        StartCoroutine (WaitTurnOffKick ());
    }
    IEnumerator WaitTurnOffKick () {
        yield return new WaitForSeconds (0.1f);
        isKick.SetActive (false);
    }
    /// <summary>
    /// Each attack tag is tested in its own if, but a collider carries one tag, so at most one
    /// block runs per contact. Each block plays a hurt sound and applies damage. It then starts a
    /// reaction coroutine, spawns a hit effect within 0.3 units that is destroyed after 0.3
    /// seconds, pushes the body away from the collider, and marks the enemy dead if health is 0 or
    /// below.
    /// </summary>
    public void OnTriggerEnter2D (Collider2D col) {
        // Kick and skill tags set isHit, run HitAction and push 200 to 500 sideways and 400 to 600
        // up. Attackfight tags set isHurt, run HurtAction and push less.
        if (col.gameObject.tag == "kickplayer" && !isDie) {
            isHit = true;
            if (isHurtGirl) {
                SoundManager.Instance.HurtGirl ();
            } else {
                SoundManager.Instance.RandomHurtSound ();
            }
            // Damage comes from a PlayerPrefs key. GetFloat returns 0 for a key that was never
            // saved, and then the hit deals no damage.
            GetComponent<HealthEnemy> ().TakeDamage (PlayerPrefs.GetFloat ("kick"));
            StartCoroutine (HitAction ());
            GameObject obj = Instantiate (GameManager.Instance.prefabManager.prefabKickPlayer, new Vector2 (Random.Range (this.transform.position.x - 0.3f, this.transform.position.x + 0.3f), Random.Range (this.transform.position.y - 0.3f, this.transform.position.y + 0.3f)), Quaternion.identity);
            Destroy (obj, 0.3f);
            // An enemy to the left of the collider is pushed toward negative x, away from it;
            // otherwise it is pushed toward positive x.
            if (this.transform.position.x < col.gameObject.transform.position.x) {
                rb.AddForce (new Vector2 (Random.Range (-200, -500), Random.Range (400, 600)));
            } else {
                rb.AddForce (new Vector2 (Random.Range (200, 500), Random.Range (400, 600)));
            }

            // Health is read after TakeDamage, so the hit that takes it to 0 or below is the
            // lethal one. The hurt sound has already played, so a lethal hit plays both sounds.
            if (GetComponent<HealthEnemy> ().heath <= 0f) {
                isDie = true;
                if (isHurtGirl) {
                    SoundManager.Instance.HurtGirl ();
                } else {
                    SoundManager.Instance.RandomDieSound ();
                }

                // Spawner counts change only in gameplay. Normal rounds lower curentEnemies, raise
                // numberKillRound and call InstancePosLevel, while isFightToDie rounds only lower
                // curentEnemies. Outside gameplay a death changes no counts.
                if (GameManager.Instance.checkGamePlayer && !GameManager.Instance.isFightToDie) {
                    Spawner.Instance.curentEnemies -= 1;
                    Spawner.Instance.numberKillRound += 1;
                    Spawner.Instance.InstancePosLevel ();
                } else if (GameManager.Instance.checkGamePlayer && GameManager.Instance.isFightToDie) {
                    Spawner.Instance.curentEnemies -= 1;
                }
            }
        }
        if (col.gameObject.tag == "skill2" && !isDie) {
            if (isHurtGirl) {
                SoundManager.Instance.HurtGirl ();
            } else {
                SoundManager.Instance.RandomHurtSound ();
            }
            isHit = true;
            // Tag and key names are offset by one: tag skill2 reads key skill1, and so on up to
            // tag skill6, which reads key skill5.
            GetComponent<HealthEnemy> ().TakeDamage (PlayerPrefs.GetFloat ("skill1"));
            StartCoroutine (HitAction ());
            GameObject obj = Instantiate (GameManager.Instance.prefabManager.prefabKickPlayer, new Vector2 (Random.Range (this.transform.position.x - 0.3f, this.transform.position.x + 0.3f), Random.Range (this.transform.position.y - 0.3f, this.transform.position.y + 0.3f)), Quaternion.identity);
            Destroy (obj, 0.3f);
            if (this.transform.position.x < col.gameObject.transform.position.x) {
                rb.AddForce (new Vector2 (Random.Range (-200, -500), Random.Range (400, 600)));
            } else {
                rb.AddForce (new Vector2 (Random.Range (200, 500), Random.Range (400, 600)));
            }
            if (GetComponent<HealthEnemy> ().heath <= 0f) {
                isDie = true;
                if (isHurtGirl) {
                    SoundManager.Instance.HurtGirl ();
                } else {
                    SoundManager.Instance.RandomDieSound ();
                }
                if (GameManager.Instance.checkGamePlayer && !GameManager.Instance.isFightToDie) {
                    Spawner.Instance.curentEnemies -= 1;
                    Spawner.Instance.numberKillRound += 1;
                    Spawner.Instance.InstancePosLevel ();
                } else if (GameManager.Instance.checkGamePlayer && GameManager.Instance.isFightToDie) {
                    Spawner.Instance.curentEnemies -= 1;
                }
            }
        }

        if (col.gameObject.tag == "skill3" && !isDie) {
            if (isHurtGirl) {
                SoundManager.Instance.HurtGirl ();
            } else {
                SoundManager.Instance.RandomHurtSound ();
            }
            isHit = true;
            GetComponent<HealthEnemy> ().TakeDamage (PlayerPrefs.GetFloat ("skill2"));
            StartCoroutine (HitAction ());
            GameObject obj = Instantiate (GameManager.Instance.prefabManager.prefabKickPlayer, new Vector2 (Random.Range (this.transform.position.x - 0.3f, this.transform.position.x + 0.3f), Random.Range (this.transform.position.y - 0.3f, this.transform.position.y + 0.3f)), Quaternion.identity);
            Destroy (obj, 0.3f);
            if (this.transform.position.x < col.gameObject.transform.position.x) {
                rb.AddForce (new Vector2 (Random.Range (-200, -500), Random.Range (400, 600)));
            } else {
                rb.AddForce (new Vector2 (Random.Range (200, 500), Random.Range (400, 600)));
            }
            if (GetComponent<HealthEnemy> ().heath <= 0f) {
                isDie = true;
                if (isHurtGirl) {
                    SoundManager.Instance.HurtGirl ();
                } else {
                    SoundManager.Instance.RandomDieSound ();
                }
                if (GameManager.Instance.checkGamePlayer && !GameManager.Instance.isFightToDie) {
                    Spawner.Instance.curentEnemies -= 1;
                    Spawner.Instance.numberKillRound += 1;
                    Spawner.Instance.InstancePosLevel ();
                } else if (GameManager.Instance.checkGamePlayer && GameManager.Instance.isFightToDie) {
                    Spawner.Instance.curentEnemies -= 1;
                }
            }
        }
        if (col.gameObject.tag == "skill4" && !isDie) {
            if (isHurtGirl) {
                SoundManager.Instance.HurtGirl ();
            } else {
                SoundManager.Instance.RandomHurtSound ();
            }
            isHit = true;
            GetComponent<HealthEnemy> ().TakeDamage (PlayerPrefs.GetFloat ("skill3"));
            StartCoroutine (HitAction ());
            GameObject obj = Instantiate (GameManager.Instance.prefabManager.prefabKickPlayer, new Vector2 (Random.Range (this.transform.position.x - 0.3f, this.transform.position.x + 0.3f), Random.Range (this.transform.position.y - 0.3f, this.transform.position.y + 0.3f)), Quaternion.identity);
            Destroy (obj, 0.3f);
            if (this.transform.position.x < col.gameObject.transform.position.x) {
                rb.AddForce (new Vector2 (Random.Range (-200, -500), Random.Range (400, 600)));
            } else {
                rb.AddForce (new Vector2 (Random.Range (200, 500), Random.Range (400, 600)));
            }
            if (GetComponent<HealthEnemy> ().heath <= 0f) {
                isDie = true;
                if (isHurtGirl) {
                    SoundManager.Instance.HurtGirl ();
                } else {
                    SoundManager.Instance.RandomDieSound ();
                }
                if (GameManager.Instance.checkGamePlayer && !GameManager.Instance.isFightToDie) {
                    Spawner.Instance.curentEnemies -= 1;
                    Spawner.Instance.numberKillRound += 1;
                    Spawner.Instance.InstancePosLevel ();
                } else if (GameManager.Instance.checkGamePlayer && GameManager.Instance.isFightToDie) {
                    Spawner.Instance.curentEnemies -= 1;
                }
            }
        }
        if (col.gameObject.tag == "skill5" && !isDie) {
            if (isHurtGirl) {
                SoundManager.Instance.HurtGirl ();
            } else {
                SoundManager.Instance.RandomHurtSound ();
            }
            isHit = true;
            GetComponent<HealthEnemy> ().TakeDamage (PlayerPrefs.GetFloat ("skill4"));
            StartCoroutine (HitAction ());
            GameObject obj = Instantiate (GameManager.Instance.prefabManager.prefabKickPlayer, new Vector2 (Random.Range (this.transform.position.x - 0.3f, this.transform.position.x + 0.3f), Random.Range (this.transform.position.y - 0.3f, this.transform.position.y + 0.3f)), Quaternion.identity);
            Destroy (obj, 0.3f);
            if (this.transform.position.x < col.gameObject.transform.position.x) {
                rb.AddForce (new Vector2 (Random.Range (-200, -500), Random.Range (400, 600)));
            } else {
                rb.AddForce (new Vector2 (Random.Range (200, 500), Random.Range (400, 600)));
            }
            if (GetComponent<HealthEnemy> ().heath <= 0f) {
                isDie = true;
                if (isHurtGirl) {
                    SoundManager.Instance.HurtGirl ();
                } else {
                    SoundManager.Instance.RandomDieSound ();
                }
                if (GameManager.Instance.checkGamePlayer && !GameManager.Instance.isFightToDie) {
                    Spawner.Instance.curentEnemies -= 1;
                    Spawner.Instance.numberKillRound += 1;
                    Spawner.Instance.InstancePosLevel ();
                } else if (GameManager.Instance.checkGamePlayer && GameManager.Instance.isFightToDie) {
                    Spawner.Instance.curentEnemies -= 1;
                }
            }
        }
        if (col.gameObject.tag == "skill6" && !isDie) {
            if (isHurtGirl) {
                SoundManager.Instance.HurtGirl ();
            } else {
                SoundManager.Instance.RandomHurtSound ();
            }
            isHit = true;
            GetComponent<HealthEnemy> ().TakeDamage (PlayerPrefs.GetFloat ("skill5"));
            StartCoroutine (HitAction ());
            GameObject obj = Instantiate (GameManager.Instance.prefabManager.prefabKickPlayer, new Vector2 (Random.Range (this.transform.position.x - 0.3f, this.transform.position.x + 0.3f), Random.Range (this.transform.position.y - 0.3f, this.transform.position.y + 0.3f)), Quaternion.identity);
            Destroy (obj, 0.3f);
            if (this.transform.position.x < col.gameObject.transform.position.x) {
                rb.AddForce (new Vector2 (Random.Range (-200, -500), Random.Range (400, 600)));
            } else {
                rb.AddForce (new Vector2 (Random.Range (200, 500), Random.Range (400, 600)));
            }
            if (GetComponent<HealthEnemy> ().heath <= 0f) {
                isDie = true;
                if (isHurtGirl) {
                    SoundManager.Instance.HurtGirl ();
                } else {
                    SoundManager.Instance.RandomDieSound ();
                }
                if (GameManager.Instance.checkGamePlayer && !GameManager.Instance.isFightToDie) {
                    Spawner.Instance.curentEnemies -= 1;
                    Spawner.Instance.numberKillRound += 1;
                    Spawner.Instance.InstancePosLevel ();
                } else if (GameManager.Instance.checkGamePlayer && GameManager.Instance.isFightToDie) {
                    Spawner.Instance.curentEnemies -= 1;
                }
            }
        }

        // All three attackfight tags read the same fight key, so they deal equal damage.
        if (col.gameObject.tag == "attackfight1" && !isDie) {
            if (isHurtGirl) {
                SoundManager.Instance.HurtGirl ();
            } else {
                SoundManager.Instance.RandomHurtSound ();
            }
            isHurt = true;
            GetComponent<HealthEnemy> ().TakeDamage (PlayerPrefs.GetFloat ("fight"));
            StartCoroutine (HurtAction ());
            GameObject obj = Instantiate (GameManager.Instance.prefabManager.prefabFightPlayer, new Vector2 (Random.Range (this.transform.position.x - 0.3f, this.transform.position.x + 0.3f), Random.Range (this.transform.position.y - 0.3f, this.transform.position.y + 0.3f)), Quaternion.identity);
            Destroy (obj, 0.3f);
            if (this.transform.position.x < col.gameObject.transform.position.x) {
                // FlipFace turns the enemy by the player's position, not by the position of the
                // collider.
                FlipFace ();
                rb.AddForce (new Vector2 (Random.Range (-100, -200), Random.Range (100, 150)));
            } else {
                FlipFace ();
                rb.AddForce (new Vector2 (Random.Range (100, 200), Random.Range (100, 150)));
            }

            // This block plays the death sound before setting isDie, unlike the others. Nothing
            // between the two steps reads isDie, so the result is the same.
            if (GetComponent<HealthEnemy> ().heath <= 0f) {
                if (isHurtGirl) {
                    SoundManager.Instance.HurtGirl ();
                } else {
                    SoundManager.Instance.RandomDieSound ();
                }
                isDie = true;
                if (GameManager.Instance.checkGamePlayer && !GameManager.Instance.isFightToDie) {
                    Spawner.Instance.curentEnemies -= 1;
                    Spawner.Instance.numberKillRound += 1;
                    Spawner.Instance.InstancePosLevel ();
                } else if (GameManager.Instance.checkGamePlayer && GameManager.Instance.isFightToDie) {
                    Spawner.Instance.curentEnemies -= 1;
                }
            }
        }
        if (col.gameObject.tag == "attackfight2" && !isDie) {
            if (isHurtGirl) {
                SoundManager.Instance.HurtGirl ();
            } else {
                SoundManager.Instance.RandomHurtSound ();
            }
            isHurt = true;
            GetComponent<HealthEnemy> ().TakeDamage (PlayerPrefs.GetFloat ("fight"));
            StartCoroutine (HurtAction ());
            GameObject obj = Instantiate (GameManager.Instance.prefabManager.prefabFightPlayer, new Vector2 (Random.Range (this.transform.position.x - 0.3f, this.transform.position.x + 0.3f), Random.Range (this.transform.position.y - 0.3f, this.transform.position.y + 0.3f)), Quaternion.identity);
            Destroy (obj, 0.3f);
            if (this.transform.position.x < col.gameObject.transform.position.x) {
                FlipFace ();
                rb.AddForce (new Vector2 (Random.Range (-100, -200), Random.Range (100, 150)));
            } else {
                FlipFace ();
                rb.AddForce (new Vector2 (Random.Range (100, 200), Random.Range (100, 150)));
            }
            if (GetComponent<HealthEnemy> ().heath <= 0f) {
                isDie = true;
                if (isHurtGirl) {
                    SoundManager.Instance.HurtGirl ();
                } else {
                    SoundManager.Instance.RandomDieSound ();
                }
                if (GameManager.Instance.checkGamePlayer && !GameManager.Instance.isFightToDie) {
                    Spawner.Instance.curentEnemies -= 1;
                    Spawner.Instance.numberKillRound += 1;
                    Spawner.Instance.InstancePosLevel ();
                } else if (GameManager.Instance.checkGamePlayer && GameManager.Instance.isFightToDie) {
                    Spawner.Instance.curentEnemies -= 1;
                }
            }
        }
        if (col.gameObject.tag == "attackfight3" && !isDie) {
            if (isHurtGirl) {
                SoundManager.Instance.HurtGirl ();
            } else {
                SoundManager.Instance.RandomHurtSound ();
            }
            isHurt = true;
            GetComponent<HealthEnemy> ().TakeDamage (PlayerPrefs.GetFloat ("fight"));
            StartCoroutine (HurtAction ());
            GameObject obj = Instantiate (GameManager.Instance.prefabManager.prefabFightPlayer, new Vector2 (Random.Range (this.transform.position.x - 0.3f, this.transform.position.x + 0.3f), Random.Range (this.transform.position.y - 0.3f, this.transform.position.y + 0.3f)), Quaternion.identity);
            Destroy (obj, 0.3f);
            if (this.transform.position.x < col.gameObject.transform.position.x) {
                FlipFace ();
                rb.AddForce (new Vector2 (Random.Range (-100, -200), Random.Range (100, 150)));
            } else {
                FlipFace ();
                rb.AddForce (new Vector2 (Random.Range (100, 200), Random.Range (100, 150)));
            }
            if (GetComponent<HealthEnemy> ().heath <= 0f) {
                isDie = true;
                if (isHurtGirl) {
                    SoundManager.Instance.HurtGirl ();
                } else {
                    SoundManager.Instance.RandomDieSound ();
                }
                if (GameManager.Instance.checkGamePlayer && !GameManager.Instance.isFightToDie) {
                    Spawner.Instance.curentEnemies -= 1;
                    Spawner.Instance.numberKillRound += 1;
                    Spawner.Instance.InstancePosLevel ();
                } else if (GameManager.Instance.checkGamePlayer && GameManager.Instance.isFightToDie) {
                    Spawner.Instance.curentEnemies -= 1;
                }
            }
        }
    }
}
