/*
 * On start, clears GameConstants.dynamic_rateus when offline. It then activates the rate-us button
 * if the flag is set, or the purchase button otherwise; neither button is deactivated here.
 */
using UnityEngine;

public class DynamicRateUs : MonoBehaviour
{

    public GameObject puchaseButton, rateUsButton;
    // Use this for initialization
    void Start()
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            GameConstants.dynamic_rateus = false;
        }
        if (GameConstants.dynamic_rateus)
        {
            rateUsButton.SetActive(true);
        }
        else
        {
            puchaseButton.SetActive(true);
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
