/*
 * Reports a player touching this trigger to the GameDirector, which kills the player and later
 * respawns it or ends the game.
 */
using UnityEngine;

public class Enemy : MonoBehaviour {

    private GameDirector director;

	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// The director is looked up on each level load rather than in Start.
    /// </summary>
    void OnLevelWasLoaded(int level)
    {
        director = GameObject.FindGameObjectWithTag("GameDirector").GetComponent<GameDirector>();
    }

    void OnTriggerEnter(Collider collision)
    {
        Debug.Log(collision.gameObject.name);
        if ( collision.gameObject.tag == "Player")
        {
            director.setPlayerCollidedWithEnemy();
        }
    }
}
