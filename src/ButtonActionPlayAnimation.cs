/*
 * A clickable menu object: hovering plays its walk animation and sound, and a click plays a timed
 * animation that lifts it with force, and can start the game afterwards.
 */
using UnityEngine;

public class ButtonActionPlayAnimation : MonoBehaviour {

    Animator aniController;
    bool animationStart;
    bool animationActiv;
    float startPlayAnimationTime;
    public float playTime = 5.0f;
    public int forceMultiplicator = 600;
    public GameDirector director;
    public bool startGameAfterAnimation;
    public GameObject blendOut;
    public AudioSource walkSound;

	void Start () {
        aniController = gameObject.GetComponent<Animator>();
        director = GameObject.FindGameObjectWithTag("GameDirector").GetComponent<GameDirector>();
    }

    void Update()
    {
        // A click only sets a flag, and this frame turns it into the running state, so the start
        // runs once per click.
        if (animationStart == true)
        {
            aniController.SetInteger("Speed", 1);
            animationStart = false;
            animationActiv = true;
        }

        if (animationActiv == true)
        {
            blendOut.SetActive(false);
            // Force is added on every frame while the animation runs, which needs a Rigidbody on
            // this object.
            gameObject.rigidbody.AddForce(Vector3.up * forceMultiplicator);
            // Example: a click at 10 s with playTime 5 stops the run on the first frame at or
            // after 15 s.
            if ((Time.time - startPlayAnimationTime) >= playTime)
            {
                aniController.SetInteger("Speed", 0);
                animationActiv = false;
                if (startGameAfterAnimation == true)
                {
                    director.StartGame();
                }
            }
        }
    }


	void OnMouseDown() {
        animationStart = true;
        startPlayAnimationTime = Time.time;
    }


    void OnMouseEnter()
    {
        aniController.SetInteger("Speed", 1);
        if (!walkSound.isPlaying)
        {
            walkSound.Play();
        }
    }

    void OnMouseExit()
    {
        aniController.SetInteger("Speed", 0);
        walkSound.Stop();
    }

}
