using UnityEngine;

/// <summary>
/// Scene settings that the gameplay scripts read: the mode, the patrol points and the prefabs.
/// </summary>
public class GameManager : Singleton<GameManager>
{
    public bool checkGamePlayer;
    // Survival mode: timed spawns and a clock instead of rounds.
    public bool isFightToDie;
    public GameObject posLeft;
    public GameObject posRight;
    public PrefabsManager prefabManager;
}
