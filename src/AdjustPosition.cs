/*
 * Raises the object by posy world units once at start, leaving x and z unchanged.
 */
using UnityEngine;

public class AdjustPosition : MonoBehaviour {

	public float posy= 0.15f;
	void Start () 
	{
		this.transform.position = new Vector3((this.transform.position.x), (this.transform.position.y + posy), (this.transform.position.z));
	
	}
}
