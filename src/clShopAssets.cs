/// <summary>
/// The shop's stones: the prefab names under Resources/StonesExport/, by product id.
/// </summary>
public class clShopAssets
{
    public static clShopAssets instance = new clShopAssets();

    public string[] gameStones = {
        "StoneProgress", "StoneRegular", "StoneFacebook", "StoneInstagram", "StoneSpecial", "StoneUltimate", "StoneChallenge",
    };
}
