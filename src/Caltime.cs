/*
 * At start, computes a score from the configured best time and damage and only logs it; nothing is
 * stored.
 */
using UnityEngine;


public class Caltime : MonoBehaviour {

	public int maxTimeInSeconds;
	int timeRemaining;
	public int currentDamage;
	public int besttime;
	void Start () {
		timeRemaining =maxTimeInSeconds-besttime;
		float IdealDamage=0;

		int T =maxTimeInSeconds;//maximum gold finish time
		int t = (maxTimeInSeconds-timeRemaining);// actual time taken
		int D =(3-currentDamage);

		// Here t equals besttime; for example, T=100, besttime=25 and damage=1 give
		// (1-0.5)/(1+0.7), about 0.29.
		IdealDamage = (1-Mathf.Sqrt((float)t /(float)T))  / (1+0.35f*D);
		Debug.Log("ideal time:"+IdealDamage);

	}
}
