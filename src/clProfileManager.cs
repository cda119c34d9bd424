/// <summary>
/// The player's saved shop state, in memory. A new player owns nothing and has no points.
/// </summary>
public class clProfileManager
{
    public bool[] shopPurchaseStates = new bool[clSubShop.cProductMetaData.Length];
    public int shopJumpPoints;

    public bool mGetShopPurchaseState(int productID)
    {
        return shopPurchaseStates[productID];
    }

    public int mGetShopJumpPoints()
    {
        return shopJumpPoints;
    }
}
