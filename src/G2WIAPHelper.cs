/*
 * Keeps one persistent object that starts Google Play billing and, once billing is reported as
 * supported, requests store data for a fixed list of product IDs. Each returned price is prefixed
 * with the static currencycode and written into the matching static price string on
 * RALVENIXGameConstants. The same callback then walks IAP.androidPurchasedItems and, for the
 * no-ads or combo product, sets purchase flags and destroys the MoPub banner and exit ad. The
 * billing handlers are attached in OnEnable, which Unity runs before Start calls init, so the
 * supported event is not missed.
 */
using UnityEngine;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

using System;
using Prime31;

public class G2WIAPHelper : MonoBehaviour {

	/// <summary>
	/// Set to the most recently awakened helper in Awake.
	/// </summary>
	private static G2WIAPHelper instance;
	/// <summary>
	/// Prepended to every stored price string. When it is empty the store's price text is kept as
	/// is; if it were "USD " and a price were "0.99", the stored string would be "USD 0.99".
	/// </summary>
	public static string currencycode = string.Empty;

	void Awake()
	{
		if( instance != null )
		{
			Destroy( this.gameObject );
		}
		
		instance = this;
		DontDestroyOnLoad( this.gameObject );
	}


	void OnEnable()
	{
		GoogleIABManager.billingSupportedEvent += billingSupportedEvent;
		
		// new signature with 1 param. Mostly used for debugging as it holds the entire response
		GoogleIABManager.billingNotSupportedEvent += billingNotSupportedEvent; 
	}


	/// <summary>
	/// Removes the same handlers that OnEnable added, so a disabled or destroyed helper stops
	/// receiving billing callbacks.
	/// </summary>
	void OnDisable()
	{
		GoogleIABManager.billingSupportedEvent -= billingSupportedEvent;
		GoogleIABManager.billingNotSupportedEvent -= billingNotSupportedEvent;
	}

	void Start () {
		// The GoogleIABManager.billingSupportedEvent will be fired if the listener is attached before the init is called
		GoogleIAB.init("YOUR_GOOGLE_PLAY_PUBLIC_KEY");
	}


	/// <summary>
	/// The product query runs only from here, so prices and restored purchases are applied only
	/// after init reports that billing is supported.
	/// </summary>
	private void billingSupportedEvent()
	{
		Debug.Log( "billingSupportedEvent" );
		QueryProducts();
	}

	void QueryProducts()
	{
		// Each ID here needs a matching case in the switch below, or its price is never stored.
		// The switch cases must be compile-time constants, so these IDs are const strings.
		var productIds = new string[] 
		{ 
			RALVENIXGameConstants.IAP_PACK_1,RALVENIXGameConstants.IAP_PACK_2, RALVENIXGameConstants.IAP_PACK_3, RALVENIXGameConstants.IAP_NoAds, 
			RALVENIXGameConstants.IAP_Combo_MegaPack,
			RALVENIXGameConstants.IAP_Nissan_2020, RALVENIXGameConstants.IAP_Infinity_Turismo,
			RALVENIXGameConstants.IAP_Chevrolet, RALVENIXGameConstants.IAP_Vision_Tokyo, RALVENIXGameConstants.IAP_Mersedes_Ben, RALVENIXGameConstants.IAP_Egoista_Lamborghini,
			
			RALVENIXGameConstants.IAP_Aston_Martin_DP100, RALVENIXGameConstants.IAP_BMWi8, RALVENIXGameConstants.IAP_AstonMartinAMRB, RALVENIXGameConstants.IAP_Ferrari512SM, RALVENIXGameConstants.IAP_HondaFCEV, RALVENIXGameConstants.IAP_Renault_Coupe_C, RALVENIXGameConstants.IAP_Renault_Gran_Turismo
			
		};

		// The same array is passed as both ID arguments. The lambda runs when the product data
		// arrives, with either a list or null.
		IAP.requestProductData( productIds, productIds, productList =>
		                       {
			Prime31.Utils.logObject( productList );

			if( productList != null )
			{
				Debug.Log( "Products List Count: " + productList.Count );
				for( int i=0; i < productList.Count; i++ )
				{ 
					// IDs that match no case store nothing but are still logged below.
					switch( productList[ i ].productId.ToString() )
					{
					case RALVENIXGameConstants.IAP_PACK_1 :
						RALVENIXGameConstants.CoinPack1_IAP = currencycode + productList[ i ].price;
						break;
					case RALVENIXGameConstants.IAP_PACK_2 :
						RALVENIXGameConstants.CoinPack2_IAP = currencycode+ productList[ i ].price;
						break;
					case RALVENIXGameConstants.IAP_PACK_3 :
						RALVENIXGameConstants.CoinPack3_IAP = currencycode + productList[ i ].price;
						break;
					case RALVENIXGameConstants.IAP_Combo_MegaPack :
						RALVENIXGameConstants.Combo_IAP = currencycode + productList[ i ].price; 
						break;
					case RALVENIXGameConstants.IAP_NoAds : 
						RALVENIXGameConstants.NoAds_IAP = currencycode + productList[ i ].price;
						break;
					case RALVENIXGameConstants.IAP_Nissan_2020 : 
						RALVENIXGameConstants.Nissan_2020_IAP = currencycode + productList[ i ].price;
						break;
					case RALVENIXGameConstants.IAP_Infinity_Turismo : 
						RALVENIXGameConstants.Infinity_gran_turismo_IAP = currencycode + productList[ i ].price;
						break;
					case RALVENIXGameConstants.IAP_Chevrolet : 
						RALVENIXGameConstants.Chevrolet_FNR_IAP = currencycode + productList[ i ].price;
						break;
					case RALVENIXGameConstants.IAP_Vision_Tokyo : 
						RALVENIXGameConstants.MercedesBenzVisionTokyo_IAP = currencycode +  productList[ i ].price;
						break;
					case RALVENIXGameConstants.IAP_Mersedes_Ben : 
						RALVENIXGameConstants.Mersedes_biome_IAP = currencycode +  productList[ i ].price;
						break;
					case RALVENIXGameConstants.IAP_Egoista_Lamborghini : 
						RALVENIXGameConstants.Lamborghini_egoista_IAP = currencycode + productList[ i ].price;
						break;
					case RALVENIXGameConstants.IAP_Aston_Martin_DP100 : 
						RALVENIXGameConstants.AstonMartinDP100_IAP = currencycode + productList[ i ].price;
						break;
					case RALVENIXGameConstants.IAP_Renault_Coupe_C : 
						RALVENIXGameConstants.RenaultCoupeC_IAP = currencycode + productList[ i ].price;
						break;
					case RALVENIXGameConstants.IAP_HondaFCEV : 
						RALVENIXGameConstants.HondaFCEV_IAP = currencycode + productList[ i ].price;
						break;
					case RALVENIXGameConstants.IAP_BMWi8 : 
						RALVENIXGameConstants.BMW_i8_IAP = currencycode + productList[ i ].price;
						break;
					case RALVENIXGameConstants.IAP_Ferrari512SM : 
						RALVENIXGameConstants.Ferrari512SM_IAP = currencycode + productList[ i ].price;
						break;
						
					case  RALVENIXGameConstants.IAP_AstonMartinAMRB : 
						RALVENIXGameConstants.AstonMartinAMRB_IAP = currencycode + productList[ i ].price;
						break;
					case  RALVENIXGameConstants.IAP_Renault_Gran_Turismo : 
						RALVENIXGameConstants.Renault_Alpine_Vision_Gran_Turismo_IAP = currencycode + productList[ i ].price;
						break;
					}

					// The loop index is appended straight after the price with no separator. For
					// example, price "0.99" at i = 3 logs as "0.993".
					Debug.Log("Product name :  " + productList[ i ].title + " Product ID : " 
					          + productList[ i ].productId + " Product price : " + productList[ i ].price + i);
				}
				// This runs after the price loop inside the same callback, so purchase restoration
				// happens only when the product list is not null.
				for(int i=0;i<IAP.androidPurchasedItems.Count;i++)
				{
					print(("The purchased item are as follows.... "+IAP.androidPurchasedItems[i].productId));
					
					
					
					// A restored no-ads purchase hides both ad placements. DeviceSize.isPhone()
					// chooses between the phone and tablet MoPub unit IDs.
					if(IAP.androidPurchasedItems[i].productId==RALVENIXGameConstants.IAP_NoAds)
					{
						RALVENIXGameConstants.NoAdsPurchased=true;
						
						print("No Ads Restore**********");
						MoPub.destroyBanner(DeviceSize.isPhone() ? RALVENIXGameConstants.mopubBannerPhoneID: RALVENIXGameConstants.mopubBannerTabID);
						MoPub.destroyBanner(DeviceSize.isPhone() ? RALVENIXGameConstants.mopubExitAdPhoneID: RALVENIXGameConstants.mopubExitAdTabID);
					}
					
					
					// The combo includes no-ads, so it sets both flags and tears down the same two
					// ad placements.
					if(IAP.androidPurchasedItems[i].productId==RALVENIXGameConstants.IAP_Combo_MegaPack)
					{
						
						RALVENIXGameConstants.ComboPurchased=true;
						
						RALVENIXGameConstants.NoAdsPurchased=true;
						
						print("combo**********");
						MoPub.destroyBanner(DeviceSize.isPhone() ? RALVENIXGameConstants.mopubBannerPhoneID: RALVENIXGameConstants.mopubBannerTabID);
						MoPub.destroyBanner(DeviceSize.isPhone() ? RALVENIXGameConstants.mopubExitAdPhoneID: RALVENIXGameConstants.mopubExitAdTabID);
					}
				}
			}
			else
			{
				Debug.Log("Product List Null!");
			}

		} );
	}
 
	/// <summary>
	/// Only logs the error. No product query follows, so the price strings keep whatever values
	/// they already had.
	/// </summary>
	private void billingNotSupportedEvent( string error )
	{
		Debug.Log( "billingNotSupportedEvent: " + error );
	}
}
