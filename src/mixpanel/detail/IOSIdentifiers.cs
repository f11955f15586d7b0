/*
 * Exposes one static read-only flag, which defaults to false here.
 */
using UnityEngine;

namespace mixpanel.detail
{
    public class IOSIdentifiers
    {
		public static readonly bool MIXPANEL_USE_IOS_IFA_ENABLED;
    }
}
