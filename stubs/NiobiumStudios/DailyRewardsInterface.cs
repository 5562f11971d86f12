// Stand-in for the NiobiumStudios Daily Rewards asset's screen: a plain component holding its canvas;
// closing it hides the canvas.
using UnityEngine;

namespace NiobiumStudios
{
	public class DailyRewardsInterface : MonoBehaviour
	{
		public static DailyRewardsInterface instance;
		public Canvas canvas;

		void Awake() { instance = this; }

		public void CloseDailyRewards() { canvas.gameObject.SetActive(false); }
	}
}
