using UnityEngine;
using UnityEngine.UI;

public class DrivingButtons : MonoBehaviour
{ 
    public bool isPressed;
    public bool isAcce;
    public bool isBrake;
    bool blinked;
    Animator myAnimator;
    Image myImage;
    void Start()
    {
        if (isAcce || isBrake)
        {
            myAnimator = GetComponent<Animator>();
            myImage = GetComponent<Image>();
            // After the first time, the tutorial blink animation is stopped and the button is
            // shown fully opaque.
            if (PlayerPrefs.GetInt("First Time") == 1)
            {
                if (myAnimator != null)
                {
                    myAnimator.enabled = false;
                }
                myImage.color = new Color(1, 1, 1, 1);
            }
            else if (isBrake)
            {
            }
        }       
    }

    void Update ()
    {       
    }

    public void isDown()
    {                
        isPressed = true;       
        blinked = true;
        if (PlayerPrefs.GetInt("First Time") == 1)
        {
            return;
        }
        // During the first play, the first press stops the blink; myAnimator and myImage are only
        // set for accelerator and brake buttons, and only when they have them.
        if (myAnimator != null)
            myAnimator.enabled = false;
        if (myImage != null)
            myImage.color = new Vector4(1, 1, 1, 1);
    }
    public void isUp()
    {
        isPressed = false;
    }
}
