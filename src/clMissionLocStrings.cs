/// <summary>
/// The mission texts by language (English only).
/// </summary>
public class clMissionLocStrings
{
    public static string[] cMSTR_NEW_DAILY_CHALLENGE = { "NEW DAILY CHALLENGE!" };
    public static string[] cMSTR_MISSION_DAY = { "DAY" };
    public static string[] cMSTR_MISSION_DAY_SUFFIX = { "" };
    public static string[] cMSTR_LOCKED = { "LOCKED" };
    public static string[] cMSTR_UNLOCKS_IN = { "UNLOCKS IN" };
    public static string[] cMSTR_UNLOCKS_IN_SUFFIX = { "" };
}
