/*
 * Downloads promo entries from a JSON feed, caches each image as a PNG file with its URLs in
 * PlayerPrefs, and shows them one at a time in rotation in a RawImage. Awake keeps a single
 * persistent instance. The fetch runs at Start and again after every level load. showYoYo reads a
 * rotating index from PlayerPrefs, wraps it to the cached count, and loads that index's file into
 * a reused texture.
 */
using UnityEngine;
using System.Collections;
using System;
using System.IO;
using System.Collections.Generic;
using UnityEngine.UI;

public class RALVENIXYoYocaching : MonoBehaviour {

	/// <summary>
	/// Inside the fetch loop, a local variable also named yoyo holds a feed entry and hides this
	/// field.
	/// </summary>
	public static RALVENIXYoYocaching yoyo;
	[SerializeField]
	private RawImage yoyoImage;
	public static bool yoyoLoaded;
	public static string yoyoClickURL;

	Dictionary <int, byte[]> savedYoYos = new Dictionary<int, byte[]>();
	Texture2D yoyoTexture;

	void Awake()
	{
		if( yoyo == null )
		{
			DontDestroyOnLoad( gameObject );
			yoyo = this;
		}
		else if( yoyo != this )
		{
			Destroy( gameObject );
		}
	}

	void Start()
	{
		StartCoroutine("FatchDynamicyoyo");
	}


	void OnLevelWasLoaded(int level)
	{
		CheckForYoYo();
	}

	public void CheckForYoYo () {

		StartCoroutine("FatchDynamicyoyo");
	}


	IEnumerator FatchDynamicyoyo() {

		// Waits a frame at a time until Unity's cache system reports that it is ready.
		while( !Caching.ready )
			yield return null;

		if (Application.internetReachability != NetworkReachability.NotReachable ) {

			WWW req = new WWW(RALVENIXGameConstants.dynamicDataLink);
			
			yield return req;

			if(req.error == null ) {

				var reqData = (Hashtable)MiniJSON.jsonDecode(req.text);

				var result = reqData["result"] as Hashtable;

				if(result != null){

					var yoyoData = result["ingame_multi_promo"] as Hashtable;

					if(yoyoData != null){

						// Feed entries are keyed "1" to Count but stored under a zero-based i. For
						// example, feed key "1" becomes yoyoImg_0.yoyo and "yoyo_image_url0".
						for(int i = 0 ; i < yoyoData.Count ; i++){

							var yoyo = yoyoData[(i+1).ToString()] as Hashtable;

							// An entry is downloaded only when its image URL differs from the one
							// cached for that index. Otherwise it is treated as already loaded.
							if(yoyo != null && PlayerPrefs.GetString("yoyo_image_url"+i) != yoyo["image_url"].ToString())
							{	
								Debug.Log("No error "+i);

								Debug.Log("Image URL: "+yoyo["image_url"].ToString());

								// This single key is overwritten for each changed entry, so it
								// ends up holding the last changed entry's image URL.
								PlayerPrefs.SetString("yoyoimageurl", yoyo["image_url"].ToString());
								Debug.Log("Click URL : "+yoyo["click_url"].ToString());

								WWW www_yoyoImage = new WWW(yoyo["image_url"].ToString());

								yield return www_yoyoImage;

								WWW www_yoyoClickurl = new WWW(yoyo["click_url"].ToString());

								yield return www_yoyoClickurl;
								

								if(!string.IsNullOrEmpty(www_yoyoImage.error)) {

									Debug.Log("www_yoyoImage error: "+ www_yoyoImage.error);

									// Nothing is stored on error, so the cached URL still differs
									// and the next fetch tries this entry again.
									yield return null;
								}else{

									yoyoLoaded = true;

									PlayerPrefs.SetInt("yoyoCount", yoyoData.Count);
									PlayerPrefs.SetString("yoyo_image_url"+i,  yoyo["image_url"].ToString()); 
									PlayerPrefs.SetString("yoyo_click_url"+i,  yoyo["click_url"].ToString());

									// The dictionary holds only the current image's bytes; the
									// file written below is the copy that lasts.
									savedYoYos.Clear();

									savedYoYos.Add(i, www_yoyoImage.texture.EncodeToPNG());

									File.WriteAllBytes(Application.persistentDataPath + "/yoyoImg_"+i+ ".yoyo", savedYoYos[i]);
								}
							}
							else
							{
								yoyoLoaded = true;

								Debug.Log("No new YOYO available");
							}
						}
					}
				}
			}else{
				Debug.Log(req.error);
			}
		}
	}
	
	public void showYoYo(){

		if( yoyoLoaded )
		{
			int currentYoYo = PlayerPrefs.GetInt("currentyoyocount", 0);

			// Wraps the rotation. With yoyoCount 3, a stored index of 3 resets to 0, promo 0 is
			// shown, and 1 is saved for the next call.
			if( currentYoYo > ( PlayerPrefs.GetInt( "yoyoCount", 0 ) - 1 ) )
			{
				currentYoYo = 0;
			}
			
			// A promo whose image failed to download has no file; the image shown stays as it was.
			if (File.Exists(Application.persistentDataPath + "/yoyoImg_"+currentYoYo+ ".yoyo"))
			{
				var textureBytes = File.ReadAllBytes(Application.persistentDataPath + "/yoyoImg_"+currentYoYo+ ".yoyo"); // Read png file from disk

				if (yoyoTexture == null) yoyoTexture = new Texture2D (1, 1); // create the texture once; each promo is loaded into it

				yoyoTexture.LoadImage (textureBytes); // load your png -- only png

				yoyoImage.texture = yoyoTexture;
			}

			// Advanced even when the file is missing, so a failed promo is skipped on the next
			// call.
			currentYoYo++;

			PlayerPrefs.SetInt("currentyoyocount", currentYoYo);
		}
	}
}
