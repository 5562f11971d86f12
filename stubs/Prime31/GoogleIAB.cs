// Stand-in for the Prime31 Google Play billing plugin's entry: billing is supported, so init raises
// GoogleIABManager.billingSupportedEvent; what the store holds is in IAP (no products, unpaid).
using UnityEngine;

namespace Prime31
{
	public static class GoogleIAB
	{
		public static void init(string publicKey)
		{
			Debug.Log("GoogleIAB: init");
			GoogleIABManager.onBillingSupported();
		}
	}
}
