using Firebase.Analytics;

/// <summary>
/// Logs the game's analytics events; it lives across scene loads.
/// </summary>
public class FirebaseAnalyticController : DevOne.Patterns.Singleton<FirebaseAnalyticController>
{
    public override void InitInAwake()
    {
    }

    public void UnlockLevel(string level)
    {
        FirebaseAnalytics.LogEvent(level);
    }
}
