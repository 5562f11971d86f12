/*
 * Stops the minimalMove on this object when a "Car"-tagged collider enters its trigger, and
 * restarts it at speed 5 one second after the car leaves. The pause is flagged in the static
 * stopRotation, which is shared by all instances. fixedRotation keeps the local z rotation at zero
 * each frame.
 */
using UnityEngine;
using System.Collections;
namespace SWS{
	public class AiBehave : MonoBehaviour
	{
		private minimalMove _move;
		
		public static bool stopRotation = false;
		
		public bool fixedRotation;
		void Start () 
		{
			_move = this.gameObject.GetComponent<minimalMove>();
			stopRotation = false;
		}
		
		// Update is called once per frame
		void Update () 
		{
			if(fixedRotation)
				this.transform.localRotation = Quaternion.Euler(new Vector3(this.transform.localEulerAngles.x , this.transform.localEulerAngles.y,0));
		}
		
		void OnTriggerEnter(Collider obj)
		{
			
			if(obj.gameObject.tag=="Car")
			{
				// Re-entering within that second cancels the pending restart.
				StopCoroutine("startcar");
				stopRotation=true;
				_move.ChangeSpeed(0);
				
			}
			
		}
		void OnTriggerExit(Collider obj)
		{
			if(obj.gameObject.tag=="Car")
			{
				StartCoroutine("startcar");
			}
		}
		
		IEnumerator startcar()
		{
			yield return new WaitForSeconds(1f);
			stopRotation=false;
			_move.ChangeSpeed(5f);
			StopCoroutine("startcar");
			
		}
	}
}
