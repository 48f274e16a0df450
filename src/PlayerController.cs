using UnityEngine;
using UnityEngine.UI;
using System.Diagnostics;

public class PlayerController : MonoBehaviour
{
    public float speed;                 // The speed at which the player moves
    public Text scoreText;              // The text field that displays the score
    public GameObject heart1;           // Top left heart
    public GameObject heart2;
    public GameObject heart3;
    public GameObject heart4;
    public GameObject heart5;
    public GameObject heart6;           // Top right heart
    /// <summary>
    /// Static, so bullets, hearts and buttons read it directly. It is stopped on pause and game
    /// over, which freezes the score.
    /// </summary>
    public static Stopwatch stopwatch;  // Records how many seconds the user has survived
    public static int life;             // Player lives -- game ends at 0
    public static int score;            // Players score -- increments based on how long the player survives
    public static int bonus;           // This variable appends to the players score if they obtain a score bonus
    public static bool paused;          // Stops player from moving when the game is paused
    public static bool addLife;         // This value increments the players number of lives
    public static bool subLife;
    Vector3 flipLeft;       // Changes the way the player is facing left
    Vector3 flipRight;      // Changes the way the player is facing right

    void Start()
    {
        // Statics outlive a scene, so they are all reset here for each new game.
        stopwatch = new Stopwatch();
        stopwatch.Start();
        flipLeft = new Vector3(2.5f, 2.5f, 1);
        flipRight = new Vector3(-2.5f, 2.5f, 1);
        // Life starts at 3 with hearts 1 to 3 shown. addLife and subLife assume visible hearts
        // match life.
        heart4.GetComponent<Renderer>().enabled = false;
        heart5.GetComponent<Renderer>().enabled = false;
        heart6.GetComponent<Renderer>().enabled = false;
        life = 3;
        bonus = 0;
		paused = false;
        addLife = false;
        subLife = false;
    }

    //FixedUpdate is called in a loop 50 times per second
    void FixedUpdate()
    { 
        // Checks if there is a touch on the screen
        if(!paused && Input.touchCount > 0)
        {
            // Only the first touch and only its Moved phase move the player. deltaPosition is in
            // screen pixels, scaled by speed.
            var touch = Input.GetTouch(0);
            if (touch.phase == TouchPhase.Moved)
            {
                // Takes the position of the touch and uses it to move the player in that direction
                Vector2 moving = Input.GetTouch(0).deltaPosition;
                // Makes sure the player can't leave the bounds of the game
                if (transform.position.x < -24.5f && moving.x < 0 || transform.position.x > 24.5f && moving.x > 0)
                {
                    // Only movement further outward is blocked. One large delta can still carry
                    // the player past ±24.5 or ±12.
                    moving.x = 0;
                }
                if (transform.position.y < -12 && moving.y < 0 || transform.position.y > 12 && moving.y > 0)
                {
                    moving.y = 0;
                }
                // If the player changes directions, flips the player appropriately
                if(moving.x > 0)
                {
                    // Moving right sets x scale +2.5 and moving left sets -2.5. Zero horizontal
                    // movement keeps the current facing.
                    transform.localScale = flipLeft;
                }
                else if(moving.x < 0)
                {
                    transform.localScale = flipRight;
                }
                // Finally, moves the player
				transform.position = transform.position + new Vector3(moving.x, moving.y, 0)*speed;
            }
        }

        // Adds a life and saves how many lives the player has
        if (addLife)
        {
            addLife = false;
            // Shows the heart at index life+1. At 6 lives the pickup gives a 500-point bonus
            // instead.
            if (life == 1)
            {
                heart2.GetComponent<Renderer>().enabled = true;
                life++;
            }
            else if (life == 2)
            {
                heart3.GetComponent<Renderer>().enabled = true;
                life++;
            }
            else if (life == 3)
            {
                heart4.GetComponent<Renderer>().enabled = true;
                life++;
            }
            else if (life == 4)
            {
                heart5.GetComponent<Renderer>().enabled = true;
                life++;
            }
            else if (life == 5)
            {
                heart6.GetComponent<Renderer>().enabled = true;
                life++;
            }
            else
                HintScript.scoreBonus();
        }

        if (subLife)
        {
            subLife = false;
            life--;
            // After the decrement, the heart animated is the one at index life+1, the one just
            // lost. For example, 3 to 2 animates heart3.
            if (life == 2)
                HeartController.animate3 = true;
            else if (life == 1)
                HeartController.animate2 = true;
            else if (life == 0)
                HeartController.animate1 = true;
            else if (life == 3)
                HeartController.animate4 = true;
            else if (life == 4)
                HeartController.animate5 = true;
            else if (life == 5)
                HeartController.animate6 = true;
        }

        // Operates the score display
        score = (int)(stopwatch.ElapsedMilliseconds / 50) + bonus;
        // 20 points per second of play plus bonuses. For example, 10 s with one bonus gives 200 +
        // 500 = 700.
        scoreText.text = "" + score;
    }
}
