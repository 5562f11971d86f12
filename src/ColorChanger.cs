/*
 * Cycles the material's colour when four or more fingers touch, once per touch. Lifting every
 * finger rearms it.
 */
using UnityEngine;

public class ColorChanger : MonoBehaviour
{
    public int curColor;
    public Color[] myColors;
    public Material myMaterial;
    public bool colorChanged;
    // Use this for initialization
    void Start ()
    {
	
	}

    // Update is called once per frame
    void Update()
    {
        if(Input.touchCount == 0)
        {
            colorChanged = false;
        }
        if(Input.touchCount>=4 && colorChanged == false)
        {
            colorChanged = true;
            myMaterial.color = myColors[curColor];
            // Wraps after the last colour: with three colours the order is 0, 1, 2, 0.
            curColor++;
            if (curColor > myColors.Length - 1)
                curColor = 0;
        }
    }

}
