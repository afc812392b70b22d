/*
 * Reads the speed buttons each frame, keeps speed as an integer between minSpeed and maxSpeed, and
 * passes it to the waypoint mover and the animator; GameDirector kills and respawns it.
 */
using UnityEngine;

public class Player : MonoBehaviour {

    private int speed = 50;
	private int maxSpeed = 100;
	private int minSpeed;
	private waypointing waypoint;
	private Animator objectAnimator;
    private AudioSource walkSound;
    public AudioSource collisionSound;

	public void Start () {
		speed = 50;
        waypoint = gameObject.GetComponent<waypointing>();
        objectAnimator = gameObject.GetComponent<Animator> ();
	}
	
	// Update is called once per frame
	public void Update () {
        if (Input.GetButton("SpeedIncrement"))
        {
            if (speed < maxSpeed)
            {
                // Speed changes one step per frame, so at 60 fps it goes from 50 to 100 in under a
                // second.
                speed++;
            }
        }
        else if (Input.GetButton("SpeedDecrement"))
        {
            if(speed > minSpeed)
            {
                speed--;
            }
        }

        if (Input.GetButton("Jump"))
        {
            speed = 0;
        }

        // The float cast keeps the fraction: 50 gives 0.5, not 0.
        waypoint.speed = (float)speed/100;
		objectAnimator.SetInteger ("Speed", speed);
	}

    public void respawnPlayer()
    {
        gameObject.SetActive(true);
        Debug.Log(waypoint);
        waypoint.startup(0);
        speed = 50;
    }
    public void killPlayer()
    {

        // Deactivating stops Update, so input is ignored until respawnPlayer activates the object
        // again.
        gameObject.SetActive(false);

        if (!collisionSound.isPlaying)
        {
            collisionSound.Play();
        }
    }

    void OnTriggerEnter(Collider collision)
    {

    }
}
