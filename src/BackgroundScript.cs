/*
 * Cycles a sprite renderer through three images, switching every 30 frames, so the pace follows
 * the frame rate rather than time.
 */
using UnityEngine;

public class BackgroundScript : MonoBehaviour
{
    int iterator, toggle;
    public Sprite image1;
    public Sprite image2;
    public Sprite image3;
    public SpriteRenderer sr;

    void Start()
    {
        iterator = 0;
        toggle = 0;
    }

    void Update()
    {
        iterator++;
        // Frame 30 shows image1, frame 60 image2, frame 90 image3 and frame 120 image1 again.
        if (iterator % 30 == 0)
        {
            if (toggle == 0)
            {
                sr.sprite = image1;
                toggle = 1;
            }
            else if (toggle == 1)
            {
                sr.sprite = image2;
                toggle = 2;
            }
            else
            {
                sr.sprite = image3;
                toggle = 0;
            }
        }
    }
}
