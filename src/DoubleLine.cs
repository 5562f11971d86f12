/*
 * Penalises the player's car for crossing a double-line trigger. On entry it flags the broken
 * rule, counts a signal hit and refreshes the damage display. Outside free mode it also shows a
 * coin penalty and takes it from the saved balance, which is kept at zero or above. The damageDone
 * latch, set only outside free mode, stops this object from penalising again.
 */
using UnityEngine;

public class DoubleLine : MonoBehaviour
{

    bool damageDone;

    public string msg1;
    public string msg2;
    int damageCoolDown = 2;
    string[] texts = new string[] { "Careful! You’ll ruin the car.", "Ouch! We could’ve gotten hurt." };

    string reason="Double line crossed!";

    public DoubleLine()
    {

    }
    void Start()
    {
        if(GameManager.gameManager!=null)
        {
            // Chooses the texts by companion; otherwise msg1 is picked at random from texts.
            if (GameManager.gameManager.CompanionSelect.justin)
            {
                msg1 = "Double line crossed!";
                msg2 = "Double line crossed!";
            }
            else
            {
                msg1 = texts[Random.Range(0, texts.Length)];
                msg2 = "Double line crossed!";
            }
        }

    }
    void Update()
    {

    }
    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "Car" && damageDone == false)
         {
            GameManager.gameManager.ignoredRule = true;
            GameConstants.signaldemage++;
            GameManager.gameManager.notificationTime = 5;
            if (UIManager.ui != null)
            {
                UIManager.ui.UpdateDamage();
            }
            if (!GameManager.gameManager.isFreeMode)
            {
                if (UIManager.ui != null)
                {
                    UIManager.ui.ShowRewardPenaltyNotification(-RALVENIXGameConstants.RoadSignsCoinsPenalty,reason);
                }
                damageDone = true;
                // Subtracts first and clamps afterwards: with a balance of 3 and a penalty of 5,
                // -2 is stored and then reset to 0.
                Prime31.P31Prefs.setInt(RALVENIXGameConstants.KEY_COINBALANCE, ScoreManager.GetCoinBalance() - RALVENIXGameConstants.RoadSignsCoinsPenalty);
                GameManager.gameManager.totalCreditsDeducted += RALVENIXGameConstants.RoadSignsCoinsPenalty;
                if (Prime31.P31Prefs.getInt(RALVENIXGameConstants.KEY_COINBALANCE, 0) <= 0)
                {
                    Prime31.P31Prefs.setInt(RALVENIXGameConstants.KEY_COINBALANCE, 0);
                }
            }           
        }
    }

    void ResetDamage()
    {
        damageDone = false;
    }

}
