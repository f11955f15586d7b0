using System;
using UnityEngine;

namespace FenvaZo
{
    class AlvaRio
    {
        private static ProductDescriptor[] _products;

        public static void BuyProduct(String productId)
        {
        }

        /// <summary>
        ///     Returns the price in USD of the product with the given identifier.
        ///     Throws if no product with the given identifier could be found.
        /// </summary>
        internal static float GetProductPriceInUSD(String productId)
        {
            // Case-sensitive ordinal match, and the first match wins if identifiers repeat. Throws
            // a NullReferenceException if Init never stored a list.
            for (var i = 0; i < _products.Length; i++)
            {
                if (_products[i].ProductId.Equals(productId))
                {
                    return _products[i].PriceInUSD;
                }
            }

            throw new Exception("Unknown product : " + productId);
        }

        public static void Init(ProductDescriptor[] products)
        {
            // Null or empty input is ignored, and any earlier product list stays in place.
            if (products == null || products.Length == 0)
            {
                return;
            }

            Debug.Log("Intializing IAP system with " + products.Length + " products ...");
            _products = products;
        }

        public static void RestorePurchases()
        {
        }
    }
}
