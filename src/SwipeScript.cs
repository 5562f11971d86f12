/*
 * Turns a mouse press and release into a swipe direction and moves the level-select carousel: a
 * leftward drag calls NextSlide and a rightward drag PreviousSlide, while vertical swipes are only
 * logged.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
public class SwipeScript : MonoBehaviour
{
    private Vector2 firstPressPos;
    private Vector2 secondPressPos;
    private Vector2 currentSwipe;
    public RectTransform[] panels;
    void Update()
    {
        Swipe();
    }
    public void Swipe()
    {
            if (Input.GetMouseButtonDown(0))
            {
                firstPressPos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
            }
            if (Input.GetMouseButtonUp(0))
            {
                secondPressPos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);

                // The drag is normalized, so a direction counts only when its cross component is
                // under 0.5, within 30 degrees of an axis; e.g. a drag of (-100, 20) gives about
                // (-0.98, 0.20), a left swipe. A tap gives a zero vector and matches nothing.
                currentSwipe = new Vector2(secondPressPos.x - firstPressPos.x, secondPressPos.y - firstPressPos.y).normalized;

                if (currentSwipe.y > 0 && currentSwipe.x > -0.5f && currentSwipe.x < 0.5f)
                {
                    Debug.Log("up swipe");

                }
                if (currentSwipe.y < 0 && currentSwipe.x > -0.5f && currentSwipe.x < 0.5f)
                {
                    Debug.Log("down swipe");

                }
                if (currentSwipe.x < 0 && currentSwipe.y > -0.5f && currentSwipe.y < 0.5f)
                {
                        Debug.Log("left swipe");
                    LevelSelect.instance.NextSlide();
                }
                if (currentSwipe.x > 0 && currentSwipe.y > -0.5f && currentSwipe.y < 0.5f)
                {
                    Debug.Log("right swipe");
                    LevelSelect.instance.PreviousSlide();
                }
            }
        }
}
