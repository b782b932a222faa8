using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

// The engine stand-in is one static world, so the tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// What the tests share: the first enemy the spawner sends, and what was heard.
/// </summary>
static class Play
{
    /// <summary>
    /// Waits for the spawner's first enemy and stands it at x on the player's line, with health
    /// enough for every hit.
    /// </summary>
    public static EnemyControler Enemy(float x)
    {
        Host.Run("wait 0.6");
        EnemyControler e = Object.FindObjectsOfType<EnemyControler>()[0];
        e.transform.position = new Vector2(x, -1.5f);
        e.GetComponent<HealthEnemy>().heath = 1000;
        return e;
    }

    public static float Heath(EnemyControler e)
    {
        return e.GetComponent<HealthEnemy>().heath;
    }

    public static string[] Heard()
    {
        return SoundManager.Instance.audioSource.played.Select(c => c.name).ToArray();
    }

    public static void Set(object target, string field, object value)
    {
        target.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(target, value);
    }
}
