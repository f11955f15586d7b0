/*
 * Groups a purchase's store, transaction ID and payload into one serializable record.
 */
using UnityEngine;
using System;

namespace FenvaZo
{
    [Serializable]
    class ProductReceipt
    {
        public string Store;
        public string TransactionID;
        public string Payload;
    }
}
