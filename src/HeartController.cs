using UnityEngine;
using System.Diagnostics;

/// <summary>
/// Plays a 100 ms per frame pop animation on a lost heart, then hides it. PlayerController triggers
/// it by setting animateN.
/// </summary>
public class HeartController : MonoBehaviour
{
    bool started1, started2, started3, started4, started5, started6; // These bool values state whether or not a particular animation has started running
    Stopwatch watch1, watch2, watch3, watch4, watch5, watch6; // Used to time the animations
    // Sprites representing the phases in the animation, from smallest to largest
    public Sprite h1;
    public Sprite h2;
    public Sprite h3;
    public Sprite h4;
    public Sprite h5;
    public Sprite h6;
    public Sprite h7;
    public Sprite originalHeart; // This sprite represents the original heart and is used for when the animations are finishing
    // These are the 6 hearts that the user starts with
    public GameObject heart1;
    public GameObject heart2;
    public GameObject heart3;
    public GameObject heart4;
    public GameObject heart5;
    public GameObject heart6;
    // These bool values represent whether or not an animation has been called
    public static bool animate1, animate2, animate3, animate4, animate5, animate6;

    void Start()
    {
        animate1 = false;
        animate2 = false;
        animate3 = false;
        animate4 = false;
        animate5 = false;
        animate6 = false;
        started1 = false;
        started2 = false;
        started3 = false;
        started4 = false;
        started5 = false;
        started6 = false;
        watch1 = new Stopwatch();
        watch2 = new Stopwatch();
        watch3 = new Stopwatch();
        watch4 = new Stopwatch();
        watch5 = new Stopwatch();
        watch6 = new Stopwatch();
    }

    /// <summary>
    /// started is passed by value, so each result is written back to its field.
    /// </summary>
    void Update()
    {
        /* For each heart, if the boolean value that determines whether it should animate is true, calls the animator function.
         * Because the boolean values are set to false by the end of the animation, the animator function will only run once*/
        if (animate1)
            started1 = animateHeart(heart1, watch1, started1, 1);
        if (animate2)
            started2 = animateHeart(heart2, watch2, started2, 2);
        if (animate3)
            started3 = animateHeart(heart3, watch3, started3, 3);
        if (animate4)
            started4 = animateHeart(heart4, watch4, started4, 4);
        if (animate5)
            started5 = animateHeart(heart5, watch5, started5, 5);
        if (animate6)
            started6 = animateHeart(heart6, watch6, started6, 6);
    }

    // This is the animation function. Takes in the heart to animate, the stopwatch for that heart, whether or not it's active, and the number of the heart in question
    bool animateHeart(GameObject heart, Stopwatch watch, bool started, int heartNum)
    {
        // The first call only starts the timer. Sprites change on later frames.
        if (!started)
        {
            watch.Start();
            started = true;
        }
        else
        {
            /* Timing stuff*/
            if (watch.ElapsedMilliseconds > 700)
            {
                // Timeline: h1 after 0 ms, a new sprite each 100 ms up to h7 after 600 ms. After
                // 700 ms the heart hides, unless addLife has shown it again meanwhile, and takes
                // back originalHeart, so it looks normal when addLife shows it again.
                if (PlayerController.life < heartNum)
                    heart.GetComponent<SpriteRenderer>().enabled = false;
                heart.GetComponent<SpriteRenderer>().sprite = originalHeart;
                // Any heartNum other than 1 to 5 clears animate6.
                if (heartNum == 1)
                    animate1 = false;
                else if (heartNum == 2)
                    animate2 = false;
                else if (heartNum == 3)
                    animate3 = false;
                else if (heartNum == 4)
                    animate4 = false;
                else if (heartNum == 5)
                    animate5 = false;
                else
                    animate6 = false;
                started = false;
                watch.Stop();
                // Reset so the same heart can animate again after a later loss.
                watch.Reset();
            }
            else if (watch.ElapsedMilliseconds > 600)
            {
                heart.GetComponent<SpriteRenderer>().sprite = h7;
            }
            else if (watch.ElapsedMilliseconds > 500)
            {
                heart.GetComponent<SpriteRenderer>().sprite = h6;
            }
            else if (watch.ElapsedMilliseconds > 400)
            {
                heart.GetComponent<SpriteRenderer>().sprite = h5;
            }
            else if (watch.ElapsedMilliseconds > 300)
            {
                heart.GetComponent<SpriteRenderer>().sprite = h4;
            }
            else if (watch.ElapsedMilliseconds > 200)
            {
                heart.GetComponent<SpriteRenderer>().sprite = h3;
            }
            else if (watch.ElapsedMilliseconds > 100)
            {
                heart.GetComponent<SpriteRenderer>().sprite = h2;
            }
            else if (watch.ElapsedMilliseconds > 0)
            {
                heart.GetComponent<SpriteRenderer>().sprite = h1;
            }
        }
        return started;
    }
    
}
