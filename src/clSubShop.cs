using UnityEngine;

/// <summary>
/// The shop menu, with the products' metadata by product id.
/// </summary>
public class clSubShop : clSubMenu
{
    public const int cCATEGORY_PROGRESS = 0;
    public const int cCATEGORY_REGULAR = 1;
    /// <summary>
    /// Unlocked by sharing: cost 0 is facebook, cost 2 instagram.
    /// </summary>
    public const int cCATEGORY_SOCIAL = 2;
    public const int cCATEGORY_SPECIAL = 3;
    /// <summary>
    /// Bought in the store; sku is its catalog product id.
    /// </summary>
    public const int cCATEGORY_ULTIMATE = 4;
    public const int cCATEGORY_CHALLENGE = 5;

    public class clProductMetaData
    {
        public int category;
        public int cost;
        public int power;
        public string sku;

        public clProductMetaData(int aCategory, int aCost, int aPower, string aSku)
        {
            category = aCategory;
            cost = aCost;
            power = aPower;
            sku = aSku;
        }
    }

    public static clProductMetaData[] cProductMetaData = new clProductMetaData[] {
        new clProductMetaData(cCATEGORY_PROGRESS, 0, 0, ""),
        new clProductMetaData(cCATEGORY_REGULAR, 500, 0, ""),
        new clProductMetaData(cCATEGORY_SOCIAL, 0, 0, ""),
        new clProductMetaData(cCATEGORY_SOCIAL, 2, 0, ""),
        new clProductMetaData(cCATEGORY_SPECIAL, 5000, 1, ""),
        new clProductMetaData(cCATEGORY_ULTIMATE, 0, 2, "stone_ultimate"),
        new clProductMetaData(cCATEGORY_CHALLENGE, 0, 0, ""),
    };

    private static clSubShop instance;

    public Color colorSelectedCover = new Color(1, 0.8f, 0);
    public Color colorDefaultCover = Color.white;

    public static clSubShop GetInstance()
    {
        return instance;
    }

    void Awake()
    {
        instance = this;
    }
}
