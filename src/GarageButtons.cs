/*
 * Sets up a garage button. Start shows a random car sprite loaded from Resources by a numeric
 * name, and gives both this button and its parent button a white pressed color. When
 * GameConstants.ShowNewxCarBlip is set and GetLatestUnlockedCar2() is below 31, Start and OnEnable
 * each build a child object with a RawImage showing the exclamationMark texture, but only while
 * SpawnerBlip is still null. When the flag is off, both call HideBlips instead.
 */
using UnityEngine;
using UnityEngine.UI;


public class GarageButtons : MonoBehaviour {
	public Sprite[] cars;
	public Image carImage;
	[HideInInspector]
	public GameObject SpawnerBlip;
	Texture2D newCarTexture;


	void Start () {
		// Random.Range with int arguments excludes the upper bound, so the resource name is one of
		// "1" to "5".
		carImage.sprite=GetSpriteFromResources(UnityEngine.Random.Range(1,6).ToString());

		Button button = GetComponent<Button> ();

		ColorBlock parentColors = button.colors;
		parentColors.pressedColor = Color.white;
		button.colors = parentColors;


		// parentColors is this button's whole ColorBlock, so the parent takes all of this button's
		// colors, not only the white pressed color.
		Button parentBtn = transform.parent.GetComponent<Button> ();
		parentBtn.colors = parentColors;
		if (GameConstants.ShowNewxCarBlip && CarAndLevelUnlockManager.instance.GetLatestUnlockedCar2()<31 && SpawnerBlip == null) {
			SpawnerBlip=new GameObject("SpawnerBlip");
			SpawnerBlip.AddComponent<RectTransform>();
			SpawnerBlip.transform.parent=transform;
			SpawnerBlip.GetComponent<RectTransform>().localScale=new Vector2(0.4125f,0.4125f);
			SpawnerBlip.AddComponent<RawImage>();
			// Fills newCarTexture, which the next line reads.
			GetSpriteFromResources();
			SpawnerBlip.GetComponent<RawImage>().texture=newCarTexture;
		}
		else if(!GameConstants.ShowNewxCarBlip)
		{
			HideBlips();
		}

	}

	public void HideBlips()
	{
		if (SpawnerBlip != null)
			SpawnerBlip.SetActive(false);
	}

	public void OnEnable()
	{
		if (GameConstants.ShowNewxCarBlip && CarAndLevelUnlockManager.instance.GetLatestUnlockedCar2()<31) {
			if(SpawnerBlip==null)
			{
				
				SpawnerBlip=new GameObject("SpawnerBlip");
				SpawnerBlip.AddComponent<RectTransform>();
				SpawnerBlip.transform.parent=transform;
				SpawnerBlip.GetComponent<RectTransform>().localScale=new Vector2(0.4125f,0.4125f);
				SpawnerBlip.AddComponent<RawImage>();
				GetSpriteFromResources();
				SpawnerBlip.GetComponent<RawImage>().texture=newCarTexture;
			}
		}
		else if(!GameConstants.ShowNewxCarBlip)
		{
			HideBlips();
		}
	
	}

	void GetSpriteFromResources()
	{
		newCarTexture =Resources.Load("exclamationMark") as Texture2D;
	}

	Sprite GetSpriteFromResources(string name)
	{
		Texture2D texture = Resources.Load(name) as Texture2D;
		// texture is dereferenced, so a name with no texture under Resources throws here.
		return Sprite.Create(texture,new Rect(0,0,texture.width,texture.height),new Vector2(texture.width/2,texture.height/2),100f);
	}
	void Update () 
	{
	
	}
}
