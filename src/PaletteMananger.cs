using UnityEngine;

//palette prefab class to switch between palette.
public class PaletteMananger : MonoBehaviour 
{
	/// <summary>
	/// Set by the last instance to wake; there is no duplicate check.
	/// </summary>
	public static PaletteMananger palette;
	public GameObject[] allPalettes;


	// Use this for initialization
	void Awake () 
	{
		palette=this;
	
	}
	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
}
