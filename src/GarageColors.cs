/*
 * Gives four garage objects matching colors and fades in an audio source. Start draws one random
 * index from garage1Colors' length and uses it for all four color arrays, so each array needs at
 * least that many entries. Only the first material slot of each renderer is replaced. Each frame,
 * Update eases the AudioSource volume toward 1.
 */
using UnityEngine;


public class GarageColors : MonoBehaviour {
	public GameObject garage1;
	public GameObject garage2;
	public GameObject garage3;
	public GameObject garage4;

	public Material[] garage1Colors;
	public Material[] garage2Colors;
	public Material[] garage3Colors;
	public Material[] garage4Colors;
	AudioSource mySource;

	void Start () 
	{
		int rand=Random.Range(0,garage1Colors.Length);
		
		Material[] tempMats=garage1.GetComponent<Renderer>().materials;
		tempMats[0]=garage1Colors[rand];
		garage1.GetComponent<Renderer>().materials=tempMats;
		
		tempMats=garage2.GetComponent<Renderer>().materials;
		tempMats[0]=garage2Colors[rand];
		garage2.GetComponent<Renderer>().materials=tempMats;
		
		tempMats=garage3.GetComponent<Renderer>().materials;
		tempMats[0]=garage3Colors[rand];
		garage3.GetComponent<Renderer>().materials=tempMats;
		
		tempMats=garage4.GetComponent<Renderer>().materials;
		tempMats[0]=garage4Colors[rand];
		garage4.GetComponent<Renderer>().materials=tempMats;

		mySource=GetComponent<AudioSource>();

	}
	void Update () 
	{

		mySource.volume=Mathf.Lerp(mySource.volume,1,0.5f*Time.deltaTime);
	}
	
}
