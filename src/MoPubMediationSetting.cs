/*
 * Key-value settings map seeded with the ad vendor under adVendor.
 */
using UnityEngine;
using System.Collections.Generic;

public class MoPubMediationSetting : Dictionary<string, object> {
	public MoPubMediationSetting(string adVendor) {
		this.Add("adVendor", adVendor);
	}
}
