/*
 * Shows the letters collected so far, using the PasswordArray int array. For each index flagged 1,
 * a letter whose PlayerPrefs key (the letter followed by its index) already exists is shown at
 * once with the collected sprite. A newly collected letter is shown one second later by
 * ChangeLetter, which also enables the parent's Animator and then stores the key, so the reveal
 * animation plays only once. OnEnable repeats this when GameManager.gameManager exists.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
public class IntroNewCity : MonoBehaviour {

	public Text[] lettersText;
	// Use this for initialization
	public Text cluesNumber;
	public int[] lettersSaved;
	public Sprite collectedLetterImage;
	public static IntroNewCity instance;
	void Start () {
		instance = this;
		lettersSaved = PlayerPrefsX.GetIntArray("PasswordArray");
		if(lettersSaved.Length>0)
		{
			for (int i = 0; i < lettersText.Length; i++) 
			{
				lettersText[i].GetComponent<RectTransform>().anchoredPosition=new Vector2(0,2);
				// Once PasswordArray is non-empty, it is indexed by lettersText positions, so it
				// needs at least as many entries as lettersText.
				if(lettersSaved[i]==1)
				{
					if(PlayerPrefs.HasKey(RALVENIXGameConstants.lettersArray[i]+""+i))
					{
						lettersText[i].text=RALVENIXGameConstants.lettersArray[i];
						lettersText[i].transform.parent.GetComponent<Image>().sprite=collectedLetterImage;
						PlayerPrefs.SetString(RALVENIXGameConstants.lettersArray[i]+""+i,"yes");
					}
					else
					{
						StartCoroutine("ChangeLetter",i);
						
					}


				}
			}
		}
	}
		void OnEnable()
		{
				// ToString("00") pads to two digits; for example, 7 shows as "07/30".
				cluesNumber.text = RALVENIXGameConstants.CollectedPasswordCountTemp.ToString ("00") + "/30";

			
			if(GameManager.gameManager!=null)
			{
				lettersSaved = PlayerPrefsX.GetIntArray("PasswordArray");
				print(lettersSaved);
				if(lettersSaved.Length>0)
				{
					for (int i = 0; i < lettersText.Length; i++) 
					{
						if(lettersSaved[i]==1)
						{
							if(PlayerPrefs.HasKey(RALVENIXGameConstants.lettersArray[i]+""+i))
							{
								lettersText[i].text=RALVENIXGameConstants.lettersArray[i];
								lettersText[i].transform.parent.GetComponent<Image>().sprite=collectedLetterImage;
								PlayerPrefs.SetString(RALVENIXGameConstants.lettersArray[i]+""+i,"yes");
							}
							else
							{
								StartCoroutine("ChangeLetter",i);
								
							}
						}
					}
				}
			}
		}

	IEnumerator ChangeLetter(int letterIndex)
	{
		yield return new WaitForSeconds (1f);
		lettersText[letterIndex].text=RALVENIXGameConstants.lettersArray[letterIndex];
		lettersText[letterIndex].transform.parent.GetComponent<Image>().sprite=collectedLetterImage;
		lettersText[letterIndex].transform.parent.GetComponent<Animator>().enabled=true;
		PlayerPrefs.SetString(RALVENIXGameConstants.lettersArray[letterIndex]+""+letterIndex,"yes");
		print("animation ayindi");
	}
}
