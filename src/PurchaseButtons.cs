/*
 * Tags a purchase button with the car it sells. On enabling, only the pinkLambo button hides
 * itself, and only when dynamic_rateus is on.
 */
using UnityEngine;

public class PurchaseButtons : MonoBehaviour {

    /// <summary>
    /// Unity stores the chosen entry by its position, so reordering changes the assignments in
    /// scenes.
    /// </summary>
    public enum allPurchasableCars 
    {
        pinkLambo,porsche,miniTruck,combo,cadillac,merc,camero,
        nissan_gtr, 
        aston_martin_db5, 
        chev_s10,
        hummer,
        shelby_kr_pro,
        silvia_s13r,
        bmw_gt3,
        r8,
        range_rover, 
        ferrari_458,
        mc_laren,
        agera,
        Dodge_charger
    }

    public allPurchasableCars myType;

    public bool isRateUsButton;

    void OnEnable()
    {
        if (myType == allPurchasableCars.pinkLambo)
        {
            if (GameConstants.dynamic_rateus == true)
            {
                this.gameObject.SetActive(false);
            }
        }
    }
    void Update()
    {
       

    }

    
}
