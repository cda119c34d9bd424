using System.Globalization;
using Dalmevan.Sauce.Internal.IAP;
using UnityEngine.Purchasing;

/// <summary>
/// The in-app products' catalog and their prices. The store itself (billing) is not part of these
/// scripts: nothing here buys.
/// </summary>
public class clIAPManager
{
    public static ProductDescriptor[] catalog = new ProductDescriptor[] {
        new ProductDescriptor("stone_ultimate", ProductType.NonConsumable, 2.99f),
    };

    /// <summary>
    /// The price in dollars of the product with that id, e.g. "$2.99"; empty when it is not in the
    /// catalog.
    /// </summary>
    public string mGetProductPrice(string sku)
    {
        foreach (ProductDescriptor product in catalog)
            if (product.ProductId == sku)
                return "$" + product.PriceInUSD.ToString("0.00", CultureInfo.InvariantCulture);
        return string.Empty;
    }
}
