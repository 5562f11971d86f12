// Stand-in for the Prime31 in-app billing product record.
namespace Prime31
{
	public class IAPProduct
	{
		public string productId;
		public string title;
		public string price;
	}
}
