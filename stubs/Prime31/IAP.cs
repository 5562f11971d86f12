// Stand-in for the Prime31 in-app billing combo plugin: there are no products, nothing is ever paid or restored.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Prime31
{
	public static class IAP
	{
		public static List<GooglePurchase> androidPurchasedItems = new List<GooglePurchase>();

		public static void requestProductData(string[] iosProductIdentifiers, string[] androidSkus, Action<List<IAPProduct>> completionHandler)
		{
			Debug.Log("IAP: requestProductData: no products");
			completionHandler?.Invoke(new List<IAPProduct>());
		}
		public static void purchaseConsumableProduct(string productId, Action<bool, string> completionHandler) { unpaid(productId, completionHandler); }
		public static void purchaseNonconsumableProduct(string productId, Action<bool, string> completionHandler) { unpaid(productId, completionHandler); }
		static void unpaid(string productId, Action<bool, string> completionHandler)
		{
			const string error = "billing unavailable";
			Debug.Log("IAP: purchase " + productId + " failed: " + error);
			completionHandler?.Invoke(false, error);
		}
		public static void restoreCompletedTransactions(Action<string> completionHandler) { Debug.Log("IAP: restoreCompletedTransactions: nothing to restore"); }
	}
}
