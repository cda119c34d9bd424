/// <summary>
/// The player's upgrade levels, zero-based.
/// </summary>
public class clIdleManager
{
    private static readonly clIdleManager instance = new clIdleManager();

    public int strengthLevel;
    public int speedLevel;
    public int skippingLevel;
    public int offlineLevel;

    public static clIdleManager GetInstance()
    {
        return instance;
    }
}
