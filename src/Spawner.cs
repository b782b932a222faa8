/*
 * Spawns enemies at one of two side points, in one of two modes chosen from GameManager when the
 * scene starts. In round mode, CreateRound looks up the enemy count for numberRound and starts a
 * half-second InitSpaw chain that spawns one enemy per step until curentEnemies reaches
 * numberEnemies. ReCreateRound, reached through LoadNextLevel, moves to the next round once
 * numberKillRound reaches that count. In fight-to-die mode, Update accumulates and shows
 * countTimer, while a repeating 0.5 s call spawns enemies whose prefab pool and cap depend on the
 * elapsed time. Both modes share the counters and spawn points.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class Spawner : Singleton<Spawner>
{
	// Define list object of enemies to spawn 
	public GameObject[] ListEnemies;
	/// <summary>
	/// Each spawn picks one of these two points at random.
	/// </summary>
	public Transform positionLeft;
	public Transform positionRight;

	/// <summary>
	/// Incremented after every spawn; both spawn loops stop once it is no longer below
	/// numberEnemies.
	/// </summary>
	public int curentEnemies;
	/// <summary>
	/// Target count: set per round by CreateRound in round mode, and rerolled on every timed spawn
	/// in fight-to-die mode, so there it moves with the elapsed time.
	/// </summary>
	public int numberEnemies;
	/// <summary>
	/// Spawn point picked by the latest spawn call; it is read only right after being set.
	/// </summary>
	private Transform posIntance;
	/// <summary>
	/// Kills counted in the current round; InstancePosLevel and ReCreateRound act only once it
	/// reaches numberEnemies, and ReCreateRound sets it back to 0.
	/// </summary>
	public int numberKillRound;


	private bool isCompleted;
	/// <summary>
	/// Starts at 1, so CreateRound's first lookup gives 2 enemies.
	/// </summary>
	public int numberRound = 1;
	/// <summary>
	/// Serves as both marker and template: InstancePosLevel moves this object and then clones it at
	/// the same spot.
	/// </summary>
	public GameObject posLevel;
	public Text txtRound;

	public Text txtTimeCounter;
	/// <summary>
	/// Seconds elapsed in fight-to-die mode; grows only in Update and picks the band in
	/// SpawnEnemiesToTime.
	/// </summary>
	public float countTimer;
	// Start is called before the first frame update
	void Start()
	{
		if (!GameManager.Instance.isFightToDie)
		{
			// Starts the round-1 chain: numberEnemies becomes 2 and the first InitSpaw runs 0.5 s
			// later.
			CreateRound();
			// Init text show up 
			txtRound.text = "ROUND " + numberRound.ToString();

			// Init pos level
			posLevel.transform.position = new Vector2(UnityEngine.Random.Range(1.5f,13.5f),-1.5f);
			
		}
		else
		{
			// The int overload's max is exclusive, giving 5 to 9; the first timed spawn replaces
			// it with a band-based value.
			numberEnemies = UnityEngine.Random.Range(5, 10);
			// Runs every 0.5 s for the whole scene; while it runs, SpawnEnemiesToTime does not
			// re-arm itself.
			InvokeRepeating("SpawnEnemiesToTime",0.5f,0.5f);
		}
	}



	/// <summary>
	/// Only fight-to-die mode keeps time; in round mode countTimer stays where it started.
	/// </summary>
	void Update()
	{
		if (GameManager.Instance.isFightToDie)
		{
			CountUpTimter();	
		}
	}
	public void CountUpTimter()
        {
                // Time.deltaTime is scaled, so the clock stops while Time.timeScale is 0.
                countTimer+= Time.deltaTime;

                // Example: countTimer 125.4 gives minutes "02" and seconds "05", shown as "Time:
                // 02:05"; past 99 minutes the minutes grow to three digits.
                var minutes = Mathf.Floor(countTimer / 60).ToString("00");
                // Whole seconds, so 59.6 s shows as "59".
                var seconds = Mathf.Floor(countTimer % 60).ToString("00");
                txtTimeCounter.text = "Time: "+ string.Format("{0}:{1}", minutes, seconds);
        }

	/// <summary>
	/// Method use to craete round game
	/// </summary>
	public void CreateRound()
	{
		// Rounds 1 to 117 map to fixed counts rising from 2 to 26, after the first rounds by one
		// every five or six rounds; any other round number, including above 117, takes the
		// default.
		switch (numberRound)
		{
			case 1:
				{
					numberEnemies = 2;
					break;
				}
			case 2:
				{
					numberEnemies = 3;
					break;
				}
			case 3:
				{
					numberEnemies = 4;
					break;
				}
			case 4:
				{
					numberEnemies = 5;
					break;
				}
			case 5:
				{
					numberEnemies = 5;
					break;
				}
			case 6:
				{
					numberEnemies = 5;
					break;
				}
			case 7:
				{
					numberEnemies = 6;
					break;
				}
			case 8:
				{
					numberEnemies = 6;
					break;
				}
			case 9:
				{
					numberEnemies = 6;
					break;
				}
			case 10:
				{
					numberEnemies = 7;
					break;
				}
			case 11:
				{
					numberEnemies = 7;
					break;
				}
			case 12:
				{
					numberEnemies = 7;
					break;
				}
			case 13:
				{
					numberEnemies = 7;
					break;
				}
			case 14:
				{
					numberEnemies = 7;
					break;
				}
			case 15:
				{
					numberEnemies = 8;
					break;
				}
			case 16:
				{
					numberEnemies = 8;
					break;
				}
			case 17:
				{
					numberEnemies = 8;
					break;
				}
			case 18:
				{
					numberEnemies = 8;
					break;
				}
			case 19:
				{
					numberEnemies = 8;
					break;
				}
			case 20:
				{
					numberEnemies = 8;
					break;
				}
			case 21:
				{
					numberEnemies = 9;
					break;
				}
			case 22:
				{
					numberEnemies = 9;
					break;
				}
			case 23:
				{
					numberEnemies = 9;
					break;
				}
			case 24:
				{
					numberEnemies = 9;
					break;
				}
			case 25:
				{
					numberEnemies = 9;
					break;
				}
			case 26:
				{
					numberEnemies = 10;
					break;
				}
			case 27:
				{
					numberEnemies = 10;
					break;
				}
			case 28:
				{
					numberEnemies = 10;
					break;
				}
			case 29:
				{
					numberEnemies = 10;
					break;
				}
			case 30:
				{
					numberEnemies = 10;
					break;
				}
			case 31:
				{
					numberEnemies = 11;
					break;
				}
			case 32:
				{
					numberEnemies = 11;
					break;
				}
			case 33:
				{
					numberEnemies = 11;
					break;
				}
			case 34:
				{
					numberEnemies = 11;
					break;
				}
			case 35:
				{
					numberEnemies = 11;
					break;
				}
			case 36:
				{
					numberEnemies = 11;
					break;
				}
			case 37:
				{
					numberEnemies = 12;
					break;
				}
			case 38:
				{
					numberEnemies = 12;
					break;
				}
			case 39:
				{
					numberEnemies = 12;
					break;
				}
			case 40:
				{
					numberEnemies = 12;
					break;
				}
			case 41:
				{
					numberEnemies = 12;
					break;
				}
			case 42:
				{
					numberEnemies = 12;
					break;
				}
			case 43:
				{
					numberEnemies = 13;
					break;
				}
			case 44:
				{
					numberEnemies = 13;
					break;
				}
			case 45:
				{
					numberEnemies = 13;
					break;
				}
			case 46:
				{
					numberEnemies = 13;
					break;
				}
			case 47:
				{
					numberEnemies = 13;
					break;
				}
			case 48:
				{
					numberEnemies = 14;
					break;
				}
			case 49:
				{
					numberEnemies = 14;
					break;
				}
			case 50:
				{
					numberEnemies = 14;
					break;
				}
			case 51:
				{
					numberEnemies = 14;
					break;
				}
			case 52:
				{
					numberEnemies = 14;
					break;
				}
			case 53:
				{
					numberEnemies = 15;
					break;
				}
			case 54:
				{
					numberEnemies = 15;
					break;
				}
			case 55:
				{
					numberEnemies = 15;
					break;
				}
			case 56:
				{
					numberEnemies = 15;
					break;
				}
			case 57:
				{
					numberEnemies = 15;
					break;
				}
			case 58:
				{
					numberEnemies = 16;
					break;
				}
			case 59:
				{
					numberEnemies = 16;
					break;
				}
			case 60:
				{
					numberEnemies = 16;
					break;
				}
			case 61:
				{
					numberEnemies = 16;
					break;
				}
			case 62:
				{
					numberEnemies = 16;
					break;
				}
			case 63:
				{
					numberEnemies = 16;
					break;
				}
			case 64:
				{
					numberEnemies = 17;
					break;
				}
			case 65:
				{
					numberEnemies = 17;
					break;
				}
			case 66:
				{
					numberEnemies = 17;
					break;
				}
			case 67:
				{
					numberEnemies = 17;
					break;
				}
			case 68:
				{
					numberEnemies = 17;
					break;
				}
			case 69:
				{
					numberEnemies = 17;
					break;
				}
			case 70:
				{
					numberEnemies = 18;
					break;
				}
			case 71:
				{
					numberEnemies = 18;
					break;
				}
			case 72:
				{
					numberEnemies = 18;
					break;
				}
			case 73:
				{
					numberEnemies = 18;
					break;
				}
			case 74:
				{
					numberEnemies = 18;
					break;
				}
			case 75:
				{
					numberEnemies = 19;
					break;
				}
			case 76:
				{
					numberEnemies = 19;
					break;
				}
			case 77:
				{
					numberEnemies = 19;
					break;
				}
			case 78:
				{
					numberEnemies = 19;
					break;
				}
			case 79:
				{
					numberEnemies = 19;
					break;
				}
			case 80:
				{
					numberEnemies = 20;
					break;
				}
			case 81:
				{
					numberEnemies = 20;
					break;
				}
			case 82:
				{
					numberEnemies = 20;
					break;
				}
			case 83:
				{
					numberEnemies = 20;
					break;
				}
			case 84:
				{
					numberEnemies = 20;
					break;
				}
			case 85:
				{
					numberEnemies = 20;
					break;
				}
			case 86:
				{
					numberEnemies = 21;
					break;
				}
			case 87:
				{
					numberEnemies = 21;
					break;
				}
			case 88:
				{
					numberEnemies = 21;
					break;
				}
			case 89:
				{
					numberEnemies = 21;
					break;
				}
			case 90:
				{
					numberEnemies = 21;
					break;
				}
			case 91:
				{
					numberEnemies = 22;
					break;
				}
			case 92:
				{
					numberEnemies = 22;
					break;
				}
			case 93:
				{
					numberEnemies = 22;
					break;
				}
			case 94:
				{
					numberEnemies = 22;
					break;
				}
			case 95:
				{
					numberEnemies = 22;
					break;
				}
			case 96:
				{
					numberEnemies = 22;
					break;
				}
			case 97:
				{
					numberEnemies = 23;
					break;
				}
			case 98:
				{
					numberEnemies = 23;
					break;
				}
			case 99:
				{
					numberEnemies = 23;
					break;
				}
			case 100:
				{
					numberEnemies = 23;
					break;
				}
			case 101:
				{
					numberEnemies = 23;
					break;
				}
			case 102:
				{
					numberEnemies = 24;
					break;
				}
			case 103:
				{
					numberEnemies = 24;
					break;
				}
			case 104:
				{
					numberEnemies = 24;
					break;
				}
			case 105:
				{
					numberEnemies = 24;
					break;
				}
			case 106:
				{
					numberEnemies = 24;
					break;
				}
			case 107:
				{
					numberEnemies = 24;
					break;
				}
			case 108:
				{
					numberEnemies = 25;
					break;
				}
			case 109:
				{
					numberEnemies = 25;
					break;
				}
			case 110:
				{
					numberEnemies = 25;
					break;
				}
			case 111:
				{
					numberEnemies = 25;
					break;
				}
			case 112:
				{
					numberEnemies = 25;
					break;
				}
			case 113:
				{
					numberEnemies = 26;
					break;
				}
			case 114:
				{
					numberEnemies = 26;
					break;
				}
			case 115:
				{
					numberEnemies = 26;
					break;
				}
			case 116:
				{
					numberEnemies = 26;
					break;
				}
			case 117:
				{
					numberEnemies = 26;
					break;
				}
			default:
				{
					// The int overload's max is exclusive, so this gives 26 to 39, rerolled each
					// time CreateRound runs for such a round.
					numberEnemies = UnityEngine.Random.Range(26, 40);
					break;
				}
		}

		
		// Delays the first spawn by 0.5 s; InitSpaw then reschedules itself until curentEnemies
		// reaches numberEnemies.
		Invoke("InitSpaw", 0.5f);
	}
	/// <summary>
	/// Once the round's kills reach its count, moves posLevel to a random x from 1.5 to 13.5 at y
	/// -1.5 and clones it there; each further call makes another copy.
	/// </summary>
	public void InstancePosLevel()
	{
		
		if(numberKillRound >= numberEnemies)
		{
			posLevel.transform.position =  new Vector2(UnityEngine.Random.Range(1.5f,13.5f),-1.5f);
			Instantiate(posLevel, posLevel.transform.position, Quaternion.identity);
			
		}
		
	}

	/// <summary>
	/// method to spaw enemies
	/// </summary>
	public void SpawnEnemies()
	{
		// get pos left or right 
		float posIns = UnityEngine.Random.Range(0, 2);
		// Random.Range(0, 2) uses the int overload, so posIns is 0 or 1 and one of the two
		// branches always runs.
		if (posIns == 0)
		{
			posIntance = positionLeft;
		}
		else if (posIns == 1)
		{
			posIntance = positionRight;
		}

		// The round tier sets the exclusive upper bound of the prefab index: up to round 5 draws 0
		// to 3, up to 12 draws 0 to 5, up to 20 draws 0 to 7, 21 to 40 draws 0 to 9, 41 to 60
		// draws 0 to 10, 61 to 80 draws 0 to 11, and above 80 draws 0 to 12. A round of 0 or less
		// takes the first branch.
		if(numberRound <= 5)
		{
			Instantiate(ListEnemies[UnityEngine.Random.Range(0,4)], posIntance.position, Quaternion.identity);
		}
		else if(numberRound > 5 && numberRound <= 12)
		{
			Instantiate(ListEnemies[UnityEngine.Random.Range(0,6)], posIntance.position, Quaternion.identity);
		}
		else if(numberRound > 12 && numberRound <= 20)
		{
			Instantiate(ListEnemies[UnityEngine.Random.Range(0,8)], posIntance.position, Quaternion.identity);
		}
		else if(numberRound >20 && numberRound <= 30)
		{
			Instantiate(ListEnemies[UnityEngine.Random.Range(0,10)], posIntance.position, Quaternion.identity);
		}
		else if(numberRound >30 && numberRound <= 40)
		{
			Instantiate(ListEnemies[UnityEngine.Random.Range(0,10)], posIntance.position, Quaternion.identity);
		}
		else if(numberRound>40 && numberRound <= 60)
		{
			Instantiate(ListEnemies[UnityEngine.Random.Range(0,11)], posIntance.position, Quaternion.identity);
		}
		else if(numberRound>60 && numberRound <= 80)
		{
			Instantiate(ListEnemies[UnityEngine.Random.Range(0,12)], posIntance.position, Quaternion.identity);
		}
		else if(numberRound > 80)
		{
			Instantiate(ListEnemies[UnityEngine.Random.Range(0,13)], posIntance.position, Quaternion.identity);
		}

		
		
		// InitSpaw compares this count with numberEnemies to end its chain.
		curentEnemies++;
	}

	/// <summary>
	/// Each call spawns one enemy from the pool for the current countTimer band and rerolls
	/// numberEnemies for that band. Example: at 45 s it sets the cap to 5, 6 or 7 and draws prefab
	/// 0 to 5.
	/// </summary>
	private void SpawnEnemiesToTime()
	{
		// This compares against the cap rolled by the previous spawn. Once curentEnemies is no
		// longer below it, the call returns without spawning or rerolling.
		if( curentEnemies < numberEnemies)
		{
			// get pos left or right 
			float posIns = UnityEngine.Random.Range(0, 2);
			if (posIns == 0)
			{
				posIntance = positionLeft;
			}
			else if (posIns == 1)
			{
				posIntance = positionRight;
			}
				// Band bounds belong to the lower band, so exactly 10 s still uses the first one.
				if(countTimer <= 10)
				{
					numberEnemies = UnityEngine.Random.Range(3,6);
					Instantiate(ListEnemies[UnityEngine.Random.Range(0,3)], posIntance.position, Quaternion.identity);
					curentEnemies++;
				}
				else if(countTimer >10 && countTimer <= 30)
				{
					numberEnemies = UnityEngine.Random.Range(5,7);
					Instantiate(ListEnemies[UnityEngine.Random.Range(0,5)], posIntance.position, Quaternion.identity);
					curentEnemies++;
				}
				else if(countTimer >30 && countTimer <= 60)
				{
					numberEnemies = UnityEngine.Random.Range(5,8);
					Instantiate(ListEnemies[UnityEngine.Random.Range(0,6)], posIntance.position, Quaternion.identity);
					curentEnemies++;
					
				}
				else if(countTimer >60 && countTimer <= 90)
				{
					numberEnemies = UnityEngine.Random.Range(5,10);
					Instantiate(ListEnemies[UnityEngine.Random.Range(0,7)], posIntance.position, Quaternion.identity);
					curentEnemies++;
				}
				else if(countTimer >90 && countTimer <= 120)
				{
					
					numberEnemies = UnityEngine.Random.Range(5,11);
					Instantiate(ListEnemies[UnityEngine.Random.Range(0,8)], posIntance.position, Quaternion.identity);
					curentEnemies++;
				}
				else if(countTimer >120 && countTimer <= 150)
				{
					numberEnemies = UnityEngine.Random.Range(5,12);
					Instantiate(ListEnemies[UnityEngine.Random.Range(0,7)], posIntance.position, Quaternion.identity);
					curentEnemies++;
				}
				else if(countTimer >150 && countTimer <= 200)
				{
					numberEnemies = UnityEngine.Random.Range(5,8);
					// From 150 to 200 s the draw starts at index 2, leaving out the first two
					// prefabs.
					Instantiate(ListEnemies[UnityEngine.Random.Range(2,9)], posIntance.position, Quaternion.identity);
					curentEnemies++;
				}
				else if(countTimer >200 && countTimer <= 300)
				{
					numberEnemies = UnityEngine.Random.Range(5,8);
					Instantiate(ListEnemies[UnityEngine.Random.Range(0,9)], posIntance.position, Quaternion.identity);
					curentEnemies++;
				}
				else if(countTimer >300 && countTimer <= 350)
				{
					numberEnemies = UnityEngine.Random.Range(1,3);
					// Range(9, 10) always gives 9, so this band spawns only prefab 9, with a cap
					// of 1 or 2; the 400 to 450 s and 450 to 500 s bands do the same with prefabs
					// 10 and 11.
					Instantiate(ListEnemies[UnityEngine.Random.Range(9,10)], posIntance.position, Quaternion.identity);
					curentEnemies++;
				}
				else if(countTimer >350 && countTimer <=400)
				{
					numberEnemies = UnityEngine.Random.Range(5,8);
					Instantiate(ListEnemies[UnityEngine.Random.Range(0,10)], posIntance.position, Quaternion.identity);
					curentEnemies++;
				}
				else if(countTimer >400 && countTimer <=450)
				{
					numberEnemies = UnityEngine.Random.Range(1,3);
					Instantiate(ListEnemies[UnityEngine.Random.Range(10,11)], posIntance.position, Quaternion.identity);
					curentEnemies++;
				}
				else if(countTimer >450 && countTimer <= 500)
				{
					numberEnemies = UnityEngine.Random.Range(1,3);
					Instantiate(ListEnemies[UnityEngine.Random.Range(11,12)], posIntance.position, Quaternion.identity);
					curentEnemies++;
				}
				else if(countTimer > 500)
				{
					// After 500 s any prefab from 0 to 12 can appear, and the cap is 5 to 14.
					numberEnemies = UnityEngine.Random.Range(5,15);
					Instantiate(ListEnemies[UnityEngine.Random.Range(0,13)], posIntance.position, Quaternion.identity);
					curentEnemies++;
				}
			
			// Re-arms itself only when the repeating timer is not running, so spawns stay half a
			// second apart.
			if (!IsInvoking("SpawnEnemiesToTime"))
			{
				Invoke("SpawnEnemiesToTime", 0.5f);
			}
		}
	}
	/// <summary>
	/// Method to init spaw
	/// </summary>
	private void InitSpaw()
	{
		// Check curentEnemies < numberEnemies 
		if(curentEnemies < numberEnemies)
		{
			// if true -> SpawnEnemies
			SpawnEnemies();
			// Reschedules only after a spawn, so the chain ends on the first check that finds the
			// count reached.
			Invoke("InitSpaw", 0.5f);
		}
	}

	/// <summary>
	/// Method load next round
	/// </summary>
	public void LoadNextLevel()
	{
		// Only delays the check; kills are tested in ReCreateRound, so an early call leads to a
		// check that does nothing.
		Invoke("ReCreateRound", 0.5f);
	}
	/// <summary>
	/// Method to init round
	/// </summary>
	public void ReCreateRound()
	{
		// Advances only when the round's kills have reached its count; otherwise the call ends and
		// nothing reschedules it.
		if (numberKillRound >= numberEnemies)
		{
			numberKillRound = 0;
			numberRound++;
			// Init text show up 
			txtRound.text = "ROUND " + numberRound.ToString();
		
			// Sets the next round's count and schedules its first spawn 0.5 s later.
			CreateRound();
			// numberKillRound was just zeroed and every count CreateRound sets is at least 2. This
			// follow-up check therefore advances again only if that many kills are recorded within
			// the next half second; otherwise the chain stops.
			Invoke("ReCreateRound", 0.5f);
		}
	}
}
