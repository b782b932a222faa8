using UnityEngine;

/// <summary>
/// An enemy's health; EnemyControler treats 0 or less as dead.
/// </summary>
public class HealthEnemy : MonoBehaviour
{
    public float heath;

    public void TakeDamage(float damage)
    {
        heath -= damage;
    }
}
