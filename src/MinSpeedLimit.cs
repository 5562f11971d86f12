/*
 * Enforces a minimum speed inside a trigger zone. On each physics step the car stays inside, the
 * limit is reloaded from the game manager and compared to twice the car's speed. Falling below it
 * costs a life, shows a penalty notice, counts a signal hit and refreshes the damage display. With
 * no lives left and revive off, the game is lost, and the zone then deactivates itself.
 */
using UnityEngine;

public class MinSpeedLimit : MonoBehaviour
{


    public string msg1;
    public string msg2;
    public int speedLimit = 50;
    bool damageReceived;
    bool noDamagepurchased;
    VehicleControl car;

    string reason = "Speed check missed!\n You are too slow.";

    string[] texts = new string[] { "Careful! You’ll ruin the car.", "Ouch! We could’ve gotten hurt." };

    // Use this for initialization
    void Start()
    {
        noDamagepurchased = GameConstants.ComboPurchased;

        if (GameManager.gameManager != null)
        {
            if (GameManager.gameManager.CompanionSelect.justin)
            {
                msg1 = "When you miss the speed limit sign, you lose a life.";
                msg2 = "Careful! You’re down to last life.";
            }
            else
            {
                msg1 = texts[Random.Range(0, texts.Length)];
                msg2 = "Careful! You’re down to last life.";
            }
        }
        car = GameManager.gameManager.myCar;

    }
    void Update()
    {

    }

    void OnTriggerStay(Collider col)
    {
        if (col.gameObject.tag == "Car")
        {

            speedLimit = GameManager.gameManager.minSpeedLimit;
            // If no car is cached yet, one is found and this step is skipped, so the check starts
            // on the next step.
            if (car == null)
            {
                car = FindObjectOfType<VehicleControl>();
                return;
            }
            // With a limit of 50, a speed of 20 doubles to 40 and is penalised, while 25 doubles
            // to 50 and passes.
            if (car.speed * 2.0f < speedLimit && damageReceived == false)
            {
                if (GameManager.gameManager == null)
                {
                    return;
                }
                CustomPlayerController custom = GameManager.gameManager.myCar.GetComponent<CustomPlayerController>();
                GameManager.gameManager.currentDamage--;
                // A reward of zero, so only the reason text is shown.
                UIManager.ui.ShowRewardPenaltyNotification(0, reason);
                GameManager.gameManager.ignoredRule = true;
                GameConstants.signaldemage++;
                GameManager.gameManager.notificationTime = 5;
                if (GameManager.gameManager.currentDamage < 1)
                {
                }
                damageReceived = true;
                if (UIManager.ui != null)
                {
                    UIManager.ui.UpdateDamage();
                }
                if (GameManager.gameManager.currentDamage <= 0)
                {
					if(GameConstants.isReviveOn==false)
					{
                    GameManager.gameManager.currentGameState = GameManager.AllGameStates.GAMELOSE;
                    print("death from here");
					}
                }
                gameObject.SetActive(false);
            }

        }
    }
    /// <summary>
    /// Clears the latch so a later entry can be penalised again.
    /// </summary>
    void OnTriggerExit(Collider col)
    {
        if (col.gameObject.tag == "Car")
        {
            damageReceived = false;
        }
    }

}
