// Stand-in for Prime31's IABAndroid billing plug-in. Billing is not rebuilt: nothing is ever paid
// here; stopping the billing service only says so.
using UnityEngine;

public static class IABAndroid {
	public static void stopBillingService() {
		Debug.Log("IABAndroid: billing service stopped");
	}
}
