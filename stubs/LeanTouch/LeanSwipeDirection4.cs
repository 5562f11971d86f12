// Stand-in for the Lean Touch swipe-direction component: a plain behaviour the game enables and disables.
using UnityEngine;

public class LeanSwipeDirection4 : MonoBehaviour { }
