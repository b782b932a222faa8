/// <summary>
/// Holds the game's in-app purchases; it lives across scene loads.
/// </summary>
public class AllInOne : DevOne.Patterns.Singleton<AllInOne>
{
    public InAppPurchaseGame inappurchaseGame = new InAppPurchaseGame();

    public override void InitInAwake()
    {
    }
}
