/*
 * Sets up one level button on the map from its GameObject name. The digits after the leading
 * letters give the level number, which is used to look up stars and unlock state in ScoreManager.
 * An unlocked button becomes clickable; with zero stars it hides the stars and uses the next-level
 * background, otherwise it lights 1–3 stars on the played background. A locked button shows the
 * lock, dims its label and hides all stars.
 */
using System;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LevelStatus:MonoBehaviour {
	
	protected int stars;
	public GameObject[] star;	// assuming 3 stars
	public GameObject LockImg;
	public Sprite StarON;
	public Sprite StarOff;
	public Sprite levelPlayedImage;
	public Sprite nextLevelSprite;
	public static LevelStatus instance;
	public Color alphaText;
	private int CurrentLevelNumber;

	private void Start()
	{
		instance = this;
		// Example: a GameObject named "Level_12" gives Alpha "Level_" and Numeric "12". A name
		// without digits right after the letters leaves Numeric empty, and Convert.ToInt16 throws.
		Regex pattern = new Regex("(?<Alpha>[a-zA-Z_]*)(?<Numeric>[0-9]*)");
		Match match = pattern.Match(gameObject.name);
		string Alpha = match.Groups["Alpha"].Value;
		string Numeric = match.Groups["Numeric"].Value;
		// This replaces any inspector value; a child named "lock" must exist, or reading
		// gameObject from the null result throws.
		LockImg = transform.Find("lock").gameObject;

		stars = ScoreManager.GetStarsFor(Convert.ToInt16(Numeric));

		CurrentLevelNumber = Convert.ToInt16(Numeric);
		
		if (ScoreManager.IsLevelUnlocked(Convert.ToInt16(Numeric)))
		{
			Unlock();
		}
		else
		{
			Lock();
		}
	}

	void Unlock()
	{
		GetComponent<Button>().interactable = true;

		if(LockImg != null)
		{
			LockImg.SetActive(false);
		}
		
		star[0].SetActive(true);
		star[1].SetActive(true);
		star[2].SetActive(true);
		
		// Star counts outside 0–3 match no case, so all three stars stay visible with whatever
		// sprites they already had.
		switch(stars)
		{
		case 0:
			star[0].GetComponent<Image>().sprite = StarOff;
			star[1].GetComponent<Image>().sprite = StarOff;
			star[2].GetComponent<Image>().sprite = StarOff;
			star[0].SetActive(false);
			star[1].SetActive(false);
			star[2].SetActive(false);
			GetComponent<Image>().sprite = nextLevelSprite;
			break;

		case 1:
			star[0].GetComponent<Image>().sprite = StarON;
			star[1].GetComponent<Image>().sprite = StarOff;
			star[2].GetComponent<Image>().sprite = StarOff;
			GetComponent<Image>().sprite = levelPlayedImage;
			break;
			
		case 2:
			star[0].GetComponent<Image>().sprite = StarON;
			star[1].GetComponent<Image>().sprite = StarON;
			star[2].GetComponent<Image>().sprite = StarOff;
			GetComponent<Image>().sprite = levelPlayedImage;
			break;
			
		case 3:
			star[0].GetComponent<Image>().sprite = StarON;
			star[1].GetComponent<Image>().sprite = StarON;
			star[2].GetComponent<Image>().sprite = StarON;
			GetComponent<Image>().sprite = levelPlayedImage;
			break;
		}
	}
	void Lock()
	{
		if(LockImg != null)
		{
			LockImg.SetActive(true);
		}
		
		GetComponent<Button>().interactable = false;
		// The first child is expected to hold the level-number Text.
		transform.GetChild(0).GetComponent<Text>().color = alphaText;
		star[0].SetActive(false);
		star[1].SetActive(false);
		star[2].SetActive(false);
	}
}
