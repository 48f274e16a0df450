/*
 * Keeps one AudioManager alive across scene loads and destroys any extra copy a new scene brings.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour
{
    static AudioManager inst;

    public static AudioManager instance
    {
        get
        {
            // Found on first access and marked to survive scene changes.
            if(inst == null)
            {
                inst = FindObjectOfType<AudioManager>();
                DontDestroyOnLoad(inst.gameObject);
            }
            return inst;
        }
    }

    void Awake()
    {
        if(instance == null)
        {
            inst = this;
            DontDestroyOnLoad(this);
        }
        else
        {
            if (this != inst)
                Destroy(gameObject);
        }
    }
}
