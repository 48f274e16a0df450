/*
 * Keeps the game's sound on or off across sessions, pausing all audio through AudioListener and
 * swapping the button icon to match.
 */
using UnityEngine;
using UnityEngine.UI;

public class AudioButtonController : MonoBehaviour
{
    public Sprite onIcon;
    public Sprite offIcon;
    public Button soundButton;

    void Start()
    {
        // A missing Sound key defaults to 1, so sound starts on at first launch.
        if (PlayerPrefs.GetInt("Sound", 1) == 1)
        {
            AudioListener.pause = false;
            soundButton.image.sprite = onIcon;
        }
        else
        {
            AudioListener.pause = true;
            soundButton.image.sprite = offIcon;
        }
    }

    public void audioToggle()
    {
        // Toggles from the live pause state, then saves the result.
        if(AudioListener.pause)
        {
            AudioListener.pause = false;
            soundButton.image.sprite = onIcon;
            PlayerPrefs.SetInt("Sound", 1);
        }
        else
        {
            AudioListener.pause = true;
            soundButton.image.sprite = offIcon;
            PlayerPrefs.SetInt("Sound", 0);
        }
    }
}
