/*
 * Resumes by firing the pause button's own click handlers.
 */
using UnityEngine;
using UnityEngine.UI;

public class UnpauseScript : MonoBehaviour
{
    public Button pauseButton;

    public void Unpause()
    {
        pauseButton.onClick.Invoke();
    }
}
