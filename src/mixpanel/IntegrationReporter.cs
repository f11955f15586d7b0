/*
 * Sends one "Integration" event once a token is assigned. The event is a JSON payload,
 * base64-encoded and passed as the data query parameter of a GET request to Mixpanel's track
 * endpoint. Update polls for the token and starts the request, and WaitForRequest waits for the
 * reply.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using System.Text;

namespace mixpanel
{
    class IntegrationReporter : MonoBehaviour
    {
        public string token;
        private string BuildRequestURL()
        {
            string jsonToBase64 = "{\"event\":\"Integration\",\"properties\":{\"token\":\"" + "YOUR_MIXPANEL_TOKEN" + "\"," + "\"mp_lib\":\"unity\","+ "\"distinct_id\":\"" + token + "\"}}";

            byte[] bytesToEncode = System.Text.Encoding.UTF8.GetBytes(jsonToBase64);
            string encoded = System.Convert.ToBase64String(bytesToEncode);

            return "https://api.mixpanel.com/track/?data=" + encoded;
        }

        void Update() {
            if (token != null && token.Length > 0) {
                // Disabling the component stops Update from running, so only one request is in
                // flight at a time.
                enabled = false;
                WWW request = new WWW(BuildRequestURL());
                StartCoroutine(WaitForRequest(request));
            }
        }

        IEnumerator<WWW> WaitForRequest(WWW request)
        {
            yield return request;
            if (request.error != null)
            {
                // Turning the component back on resumes Update, which resends on the next frame
                // while the token is still set.
                enabled = true;
            }
        }
    }
}
