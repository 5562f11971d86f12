// Stand-in for the Prime31 Google Play billing purchase record.
namespace Prime31
{
	public class GooglePurchase
	{
		public enum GooglePurchaseState { Purchased, Canceled, Refunded }
		public string productId;
		public GooglePurchaseState purchaseState;
	}
}
