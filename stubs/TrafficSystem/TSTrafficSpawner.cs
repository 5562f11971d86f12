// Stand-in for the traffic system asset's spawner: a plain component holding the spawn range; no traffic is spawned.
using UnityEngine;

public class TSTrafficSpawner : MonoBehaviour
{
	public float MaxDistance;
}
