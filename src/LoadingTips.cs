/*
 * Drives a loading screen. Awake advances the shared hint counter, fills the sign texts and puts a
 * random tip on this object's Text. Start runs a repeating fake progress counter that rises by a
 * random 10 to 29 every 0.05 s and jumps to 100 once it reaches 75.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class LoadingTips : MonoBehaviour {

	private string[] tips;
	private int lastTip;
	public Text loadingPercentage;


	private int loadingInt;
	public GameObject okButton;

    public Image signImage;
    public Text signText;

    public Sprite[] signImages;
    public string[] signTexts;
    public Text header;

    public Image CarOnGarageBtn;
    // Use this for initialization
    void Awake () 
	{
        signTexts = new string[]{
            "Replay completed levels to keep earning bonus coins.", "Try the Manual Gear by selecting it from the Settings menu.",
        "Hate Ads?\nPurchase All Cars + No Ads!", "In the Free Drive mode, unlimited coins can be collected.",
            "Unlock all cars and drive them for a complete game experience.",
        "Challenges are tough and tricky, but you can earn more coins as rewards and bonus."
        };

       

        // hintCounter cycles from 0 to 5; reaching 6 wraps it to 0.
        RALVENIXGameConstants.hintCounter ++;
        if (RALVENIXGameConstants.hintCounter > 5)
            RALVENIXGameConstants.hintCounter = 0;

        Debug.Log("tempHintCounter "+ RALVENIXGameConstants.hintCounter);

        tips = new string[]{
            string.Empty,string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty,string.Empty,string.Empty 
		};
        int rand = Random.Range(0,tips.Length);

        gameObject.GetComponent<Text>().text = tips[rand];
		}


	private void doLogic()
	{
		Debug.Log("doLogic");
		StartText();
	}
	
	private void StartText()
	{
		float t=0.0f;
		Debug.Log ("loadingInt " + loadingInt + "t "+ t);
		// Runs within one call with no yield; t grows by 0.0005 per pass until the truncated lerp
		// result reaches 100.
		while(loadingInt < 100f)
		{
			loadingInt = (int)Mathf.Lerp(loadingInt, 100f, t);
			t += 0.0005f;
			Debug.Log ("loadingInt " + loadingInt + "t "+ t);
		}
	}


    /// <summary>
    /// Each run starts a fresh Start coroutine after 0.05 s, so the update keeps repeating.
    /// </summary>
    IEnumerator Start()
    {

        int tipNo = Random.Range(0, tips.Length);
        

        // Needs at least two tips, or this loop cannot end.
        while (tipNo == lastTip)
        {
            tipNo = Random.Range(0, tips.Length);
        }


        lastTip = tipNo;

       
        loadingInt += Random.Range(10, 30);
        // For example, 0, 17, 42, 62, 76 is shown as 100, and any later addition keeps it at 100.
        if (loadingInt >= 75)
        {
            loadingInt = 100;
        }

        loadingPercentage.text = loadingInt.ToString() + "%";

        yield return new WaitForSeconds(0.05f);

        StartCoroutine(Start());
    }



    private void ShowOk()
	{

        Destroy(this.gameObject.transform.parent);
        CancelInvoke("ShowOk");
    
    }

    /// <summary>
    /// Loads a Texture2D from Resources by name and wraps the whole texture in a sprite at 100
    /// pixels per unit.
    /// </summary>
    private Sprite GetSpriteFromResources(string name)
    {
        Texture2D spriteTexture = Resources.Load(name) as Texture2D;
        return Sprite.Create(spriteTexture, new Rect(0, 0, spriteTexture.width, spriteTexture.height), new Vector2(spriteTexture.width / 2, spriteTexture.height / 2), 100.0f);

    }
   
}
