/*
 * Runs the in-level flow through the shared RALVENIXGameConstants.gameState value. Escape switches
 * between play and pause and shows or hides the pause panel to match. The other public methods
 * first set an end or navigation state and then load another scene, so the new state is already in
 * place when that scene starts.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GamePlay : MonoBehaviour {

    public GameObject pauseScreenPanel;

    // Start is called before the first frame update
    void Start () {
    }

    // Update is called once per frame
    void Update () {
        if (Input.GetKeyDown (KeyCode.Escape)) {
            // Only the play and pause states react to Escape, so in any other state the key does
            // nothing.
            if (RALVENIXGameConstants.gameState == GameStates.GAME_PLAY) {
                PauseGame ();
            } else if (RALVENIXGameConstants.gameState == GameStates.GAME_PAUSE) {
                ResumeGame ();
            }
        }
    }

    public void PauseGame () {
        pauseScreenPanel.SetActive (true);
        RALVENIXGameConstants.gameState = GameStates.GAME_PAUSE;
    }

    public void ResumeGame () {
        pauseScreenPanel.SetActive (false);
        RALVENIXGameConstants.gameState = GameStates.GAME_PLAY;
    }

    public void GameOverWin () {
        RALVENIXGameConstants.gameState = GameStates.GAME_WIN;
        SceneManager.LoadScene ("GameOver");
    }

    public void GameOverLose () {
        RALVENIXGameConstants.gameState = GameStates.GAME_LOSE;
        SceneManager.LoadScene ("GameOver");
    }

    public void OpenLevelSelect () {
        RALVENIXGameConstants.gameState = GameStates.LEVEL_SELECT;
        // Retry and level select call CheckForInterstitial before the scene load, but the win and
        // lose paths do not.
        RALVENIXAdHelper.CheckForInterstitial ();
        SceneManager.LoadScene ("LevelSelect");
    }

    public void Retry () {
        RALVENIXGameConstants.gameState = GameStates.GAME_PLAY;
        RALVENIXAdHelper.CheckForInterstitial ();
        // Loading the scene that is already open restarts the level from scratch.
        SceneManager.LoadScene ("GamePlay");
    }
}
