using UnityEngine;
using System.Diagnostics;

public class BonusHeartController : MonoBehaviour
{
    // This script operates a powerup that adds to the players lives
    public GameObject heart;
    int increment;          // Increments based on the amount of time elapsed
    bool heartPlaced;       // Stops the program from infinitely adding lives
    Stopwatch heartTimer;  // Times how long the heart has been on the screen

    void Start()
    {
        increment = 1;
        heart.GetComponent<Renderer>().enabled = false;
        heartPlaced = false;
        heartTimer = new Stopwatch();
    }

    /// <summary>
    /// ElapsedMilliseconds / 50 gives 20 ticks per second, so 300 ticks is 15 seconds. Hearts
    /// appear at 15 s, 30 s, 45 s and so on.
    /// </summary>
    void FixedUpdate()
    {
        // Puts a heart powerup on the screen every 15 seconds
        if (PlayerController.stopwatch.ElapsedMilliseconds / 50 > 300 * increment)
        {
            placeBonusHeart();
            increment++;
        }

        // If the 5 second timer is up the heart fades away and the place is available for the next powerup
        if(heartTimer.Elapsed.Seconds > 5)
        {
            // Elapsed.Seconds > 5 first holds at 6 seconds. A reset, stopped timer reads 0, so
            // nothing happens while no heart is out.
            heart.GetComponent<Renderer>().enabled = false;
            heartPlaced = false;
            // Subtracting the position from itself returns the heart to the origin.
            // placeBonusHeart offsets from there, so each placement starts from zero.
            heart.transform.position -= heart.transform.position;
            heartTimer.Stop();
            heartTimer.Reset();
        }
    }

    void placeBonusHeart()
    {
        // Random.value in [0,1] maps to x in [-22.5, 22.5] and y in [-12.5, 12.5]. For example,
        // 0.5 gives 0.
        double x = Random.value;
        x *= 45;
        x = x - 22.5;
        double y = Random.value;
        y *= 25;
        y = y - 12.5;
        heart.transform.position = heart.transform.position + new Vector3((float)x, (float)y, 0);
        heart.GetComponent<Renderer>().enabled = true;
        heartPlaced = true;
        heartTimer.Start();
    }

    // If the player collects the heart a signal is sent and the user is awarded an another life
    void OnTriggerEnter2D(Collider2D other)
    {
        if(other.gameObject.CompareTag("Harambe") && heartPlaced)
        {
            heartPlaced = false;
            PlayerController.addLife = true;
            heart.transform.position -= heart.transform.position;
            heart.GetComponent<Renderer>().enabled = false;
        }
            
    }
}
