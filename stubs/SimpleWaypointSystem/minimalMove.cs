// Stand-in for the Simple Waypoint System's walker: a plain component holding its speed; nothing walks.
using UnityEngine;

namespace SWS
{
	public class minimalMove : MonoBehaviour
	{
		public float speed;
		public void ChangeSpeed(float value) { speed = value; }
	}
}
