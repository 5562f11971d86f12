// Stand-in for the Prime31 in-app billing combo plugin: there are no products and nothing is ever paid;
// restoring reports the purchases on record (androidPurchasedItems), which only a test's own call adds.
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
		public static void restoreCompletedTransactions(Action<string> completionHandler)
		{
			Debug.Log("IAP: restoreCompletedTransactions: " + androidPurchasedItems.Count + " purchases");
			foreach (GooglePurchase purchase in androidPurchasedItems.ToArray()) completionHandler(purchase.productId);
		}
	}
}
