using UnityEngine;

public class BulletController : MonoBehaviour
{
    // This scripts controls a bullet that spawns, moves towards the player, and then respawns when it leaves the screen
    public GameObject player;            // The player
    Rigidbody2D rigid;                       // Used to control physics dynamics
    bool fired;                              // Used to get the trajectory of the bullets path
    public int delay;                        // Gives the user time at the beginning of the game to react
    Vector3 playerPosition;                  // Stores where the player is for calculating path
    Vector3 removeRotation;                  // Removes the bullets rotation before another shot
    Vector3 counterForce;                    // Applies a force to counter the previous shot
    Vector3 force;                           // Stores the force
    public static bool gameover = false;     // Stops bullets from shooting when gameover is triggered

    void Start()
    {
        rigid = GetComponent<Rigidbody2D>();
        fired = false;
        gameover = false;
    }

    /// <summary>
    /// The stopwatch stops on pause and game over, so delay counts only seconds of play.
    /// </summary>
    void FixedUpdate()
    {
        // Gives the user time to adjust before the balls start shooting
		if (PlayerController.stopwatch.Elapsed.TotalSeconds > delay)
        {
            // Stores the player's position for the next shot
            playerPosition = player.transform.position;
            // If the bullet has already been fired and left the screen calls the Reset() method
            if (fired)
            {
				// These bounds lie just outside the respawn edges (±29.5, ±17.5). A freshly placed
				// bullet is not reset at once.
				if (transform.position.x > 30 || transform.position.x < -30 || transform.position.y > 19 || transform.position.y < -19)
                {
                    Reset();
                }
            }
            // Starts the first shot
            else
            {
                fired = true;
                ShotsFired();
            }
        }
    }

    void ShotsFired()
    {
        // Unit direction toward the player. The force magnitude therefore never depends on
        // distance.
        force = playerPosition - transform.position;
        double vectSize = System.Math.Sqrt(System.Math.Pow(force.x, 2) + System.Math.Pow(force.y, 2));
        force.x = force.x / (float)vectSize;
        force.y = force.y / (float)vectSize;
        // Atan gives -90..90 degrees after the radians-to-degrees factor. The ±90 then turns the
        // sprite toward its direction of travel.
        double rot = System.Math.Atan(force.y / force.x);
        rot = rot * 57.2958;
        if (transform.position.x < playerPosition.x)
        {
            rot = rot - 90;
        }
        else
        {
            rot = rot + 90;
        }
        removeRotation = new Vector3(0f, 0f, (float)-rot);
        transform.Rotate(new Vector3(0f, 0f, (float)rot));
        // counterForce stores the exact opposite push. Reset applies it and removeRotation before
        // aiming again.
        rigid.AddForce(force * 750f);
        counterForce = force * -750f;
    }

    void Reset()
    {
        rigid.AddForce(counterForce);
        transform.Rotate(removeRotation);

        // Places a new bullet in a random location on the map
        double x = Random.value;
        // Edges are picked with weights: bottom 31.5%, top 31.5%, left 18.5%, right 18.5%. This is
        // roughly in proportion to edge lengths 60 and 36.
        if (x < .315)
        {
            x = (Random.value * 60) - 30;
            transform.position = new Vector3((float)x, -17.5f, 0);
        }
        else if (x < .63)
        {
            x = (Random.value * 60) - 30;
			transform.position = new Vector3((float)x, 17.5f, 0);
        }
        else if (x < .815)
        {
            x = (Random.value * 36) - 18;
			transform.position = new Vector3(-29.5f, (float)x, 0);
        }
        else
        {
            x = (Random.value * 36) - 18;
			transform.position = new Vector3(29.5f, (float)x, 0);
        }
        ShotsFired();
    }

    // This method is called every time a bullet hits the player
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.CompareTag("Harambe"))
        {
            // Checked before PlayerController processes subLife, so life 1 means this hit ends the
            // game. The hit still lowers life to 0.
            if(PlayerController.life == 1)
            {
				PlayerController.paused = true;
                PlayerController.stopwatch.Stop();
                gameover = true;
            }
			PlayerController.subLife = true;
            // A bullet that hits respawns from an edge, so one bullet cannot hit twice in a row.
            Reset();
        }
    }
}
