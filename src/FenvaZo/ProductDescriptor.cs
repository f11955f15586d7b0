/*
 * Inspector-editable product entry that pairs a store identifier with its USD price; read-only
 * properties expose the serialized private fields for lookups by identifier.
 */
using System;
using UnityEngine;

namespace FenvaZo
{
    [Serializable]
    class ProductDescriptor
    {
        [Tooltip("The product identifier, as entered in stores. Usually of the form com.companyname.iap.productname")]
        [SerializeField]
        private string _productId;
        public string ProductId
        {
            get { return _productId; }
        }

        [Tooltip("The real price the user is paying in USD (eg: 2.99 if the user pays 2.99$ for the product)")]
        [SerializeField]
        private float _priceInUSD;
        public float PriceInUSD {  get { return _priceInUSD; } }
    }
}
