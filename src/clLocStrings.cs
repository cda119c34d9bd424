/// <summary>
/// The interface texts by language (English only).
/// </summary>
public class clLocStrings
{
    public static string[] cLST_POPUP_BTN_OK = { "OK" };
    public static string[] cLST_NEW_ITEM_UNLOCKED = { "NEW ITEM UNLOCKED!" };
}
