using UnityEngine;
using UnityEngine.UI;

public class GameButtonsController : MonoBehaviour
{
    public Button homeButton;       // Returns the player to the menu
    public Button replayButton;     // Allows the player to play again
    public Button resumeButton;     // Resumes the game
    public Text gameText;           // Displays various text based on the state of the game
    public Text  highScoreText;      // Displays the high score on the end screen
    public GameObject dimmer;       // Dims the background of the game
    public float dimValue;          // The intensity of the dimming on the background

    /// <summary>
    /// All end and pause UI starts hidden, and the dimmer starts fully transparent.
    /// </summary>
    void Start()
    {
        gameText.gameObject.SetActive(false);
        highScoreText.gameObject.SetActive(false);
        homeButton.gameObject.SetActive(false);
        replayButton.gameObject.SetActive(false);
        resumeButton.gameObject.SetActive(false);
        // Makes the background of the game transparent
        dimmer.GetComponent<SpriteRenderer>().color = new Color(0f, 0f, 0f, 0f);
    }

    // Pauses and unpauses the game when the user clicks the pause/resume button
    public void pauseGame()
    {
        // Ignored after game over, so pausing cannot hide or change the end screen.
        if (!BulletController.gameover)
        {
            // Unpauses the game and disables associated buttons/text
            if (PlayerController.paused)
            {
                resumeButton.gameObject.SetActive(false);
                // The stopwatch runs on real time and Time.timeScale does not affect it. It must
                // be restarted alongside timeScale or the score drifts.
                Time.timeScale = 1;
                PlayerController.stopwatch.Start();
                PlayerController.paused = false;
                gameText.gameObject.SetActive(false);
                // Removes the background dimmer
                dimmer.GetComponent<SpriteRenderer>().color = new Color(0f, 0f, 0f, 0f);
            }
            // Pauses the game and enables associated buttons/text
            else
            {
                resumeButton.gameObject.SetActive(true);
                // timeScale 0 halts FixedUpdate and physics. The stopwatch is stopped separately
                // so the score freezes too.
                Time.timeScale = 0;
                PlayerController.stopwatch.Stop();
                PlayerController.paused = true;
                gameText.gameObject.SetActive(true);
                // Dims the background
                dimmer.GetComponent<SpriteRenderer>().color = new Color(0f, 0f, 0f, dimValue);
            }
        }
    }

    void Update()
    {
        // If the player dies disables the pause button and displays the appropriate text/buttons
        if (BulletController.gameover)
        {
            // Runs on every frame after game over. The saved value is only written when the score
            // exceeds it.
            dimmer.GetComponent<SpriteRenderer>().color = new Color(0f, 0f, 0f, dimValue);
            gameText.text = "RIP Harambe";
            // A missing "High Score" key reads as 0.
            if (PlayerPrefs.GetInt("High Score") < PlayerController.score)
            {
                PlayerPrefs.SetInt("High Score", PlayerController.score);
            }
            highScoreText.text = "HIGH SCORE: " + PlayerPrefs.GetInt("High Score");
            highScoreText.gameObject.SetActive(true);
            gameText.gameObject.SetActive(true);
            homeButton.gameObject.SetActive(true);
            replayButton.gameObject.SetActive(true);
        }
    }
}
