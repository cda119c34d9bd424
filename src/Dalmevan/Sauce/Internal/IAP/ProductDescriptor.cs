using UnityEngine;
using UnityEngine.Purchasing;

namespace Dalmevan.Sauce.Internal.IAP
{
    [System.Serializable]
    public class ProductDescriptor
    {
        [Tooltip("The product identifier, as entered in stores. Usually of the form com.companyname.iap.productname")]
        [SerializeField] public string ProductIdAndroid;
        public string ProductIdiPhone;

        [SerializeField] private string _productId;

        [SerializeField] private ProductType _type;

        [Tooltip("The real price the user is paying in USD (eg: 2.99 if the user pays 2.99$ for the product)")] [SerializeField]
        private float _priceInUSD;

        public ProductDescriptor(string productId, ProductType type, float priceInUsd)
        {
            _productId = productId;
            _type = type;
            _priceInUSD = priceInUsd;
        }

        private void UpdateProductToPlatform()
        {
#if UNITY_IOS
            if (!string.IsNullOrEmpty(ProductIdiPhone))
                _productId = ProductIdiPhone;
#else
            if (!string.IsNullOrEmpty(ProductIdAndroid))
                _productId = ProductIdAndroid;
#endif
        }

        public string ProductId
        {
            get
            {
                UpdateProductToPlatform();
                return _productId;
            }
        }

        public ProductType Type => _type;

        public float PriceInUSD => _priceInUSD;
    }
}
