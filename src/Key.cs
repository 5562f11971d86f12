/*
 * A spinning pickup. When a collider tagged Car enters its trigger, it saves "key"+myNumber as 1
 * and removes itself; Start removes it at once if that key is already saved.
 */
using UnityEngine;

public class Key : MonoBehaviour {

	public int myNumber;
	public float speed=10;
	
	void Start () 
	{
		if (PlayerPrefs.GetInt ("key" + myNumber) == 1)
			Destroy (gameObject);
	}
	
	void Update () 
	{
		transform.Rotate(Vector3.up*speed*Time.deltaTime);
	}
	
	void OnTriggerEnter(Collider col)
	{
		
		if(col.gameObject.tag=="Car")
		{
			PlayerPrefs.SetInt("key"+myNumber,1);
			PlayerPrefs.Save();
			Destroy(gameObject);
		}
		
	}
}
