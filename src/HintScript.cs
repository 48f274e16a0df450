/*
 * Shows the opening hint until the score passes 50, and on request flashes a +500 message before
 * adding 500 to the player's bonus.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Diagnostics;

public class HintScript : MonoBehaviour
{
    public Text hint;
    Vector3 show, hide;
    static bool showScoreBonus;
    static Stopwatch sw;

    void Start()
    {
        hide = new Vector3(0, 0, 0);
        show = new Vector3(1, 1, 0);
        showScoreBonus = false;
        sw = new Stopwatch();
        hint.text = "TOUCH TO MOVE";
        hint.transform.localScale = show;
    }

    void Update()
    {
        if (showScoreBonus)
        {
            hint.text = "+ 500";
            hint.transform.localScale = show;
            // Integer division means this needs 2000 ms: 1999/1000 is 1, while 2000/1000 is 2.
            if(sw.ElapsedMilliseconds/1000 > 1)
            {
                showScoreBonus = false;
                PlayerController.bonus = PlayerController.bonus + 500;
                sw.Stop();
                sw.Reset();
            }
        }
        else if(PlayerController.score > 50)
        {
            // A zero scale hides the text.
            hint.transform.localScale = hide;
        }
    }

    /// <summary>
    /// Relies on Start having created sw.
    /// </summary>
    public static void scoreBonus()
    {
        showScoreBonus = true;
        sw.Start();
    }
}
