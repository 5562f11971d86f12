// Stand-in for the Prime31 in-app billing combo plugin: nothing is paid unless a test's own call sets
// paymentApproved, and then one purchase succeeds; product queries answer the
// products on sale (products) and restoring the purchases on record (androidPurchasedItems), both empty
// unless a test's own call adds to them.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Prime31
{
	public static class IAP
	{
		public static List<GooglePurchase> androidPurchasedItems = new List<GooglePurchase>();
		public static List<IAPProduct> products = new List<IAPProduct>();
		public static bool paymentApproved;

		public static void requestProductData(string[] iosProductIdentifiers, string[] androidSkus, Action<List<IAPProduct>> completionHandler)
		{
			Debug.Log("IAP: requestProductData: " + products.Count + " products");
			completionHandler?.Invoke(products.FindAll(product => Array.IndexOf(androidSkus, product.productId) >= 0));
		}
		public static void purchaseConsumableProduct(string productId, Action<bool, string> completionHandler) { pay(productId, completionHandler); }
		public static void purchaseNonconsumableProduct(string productId, Action<bool, string> completionHandler) { pay(productId, completionHandler); }
		static void pay(string productId, Action<bool, string> completionHandler)
		{
			if (paymentApproved)
			{
				paymentApproved = false;
				Debug.Log("IAP: purchase " + productId + " paid");
				completionHandler?.Invoke(true, null);
				return;
			}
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
