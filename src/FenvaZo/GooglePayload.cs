/*
 * Serializable holder pairing a JSON string with its signature string.
 */
using UnityEngine;

namespace FenvaZo
{
    [System.Serializable]
    class GooglePayload
    {
        public string json;
        public string signature;

        public GooglePayload()
        {
        }
    }
}
