/*
 * When the player enters this trigger, it tells the persistent GameDirector which scene to load
 * once the win melody has finished.
 */
using UnityEngine;

public class ActionLevelFinished : MonoBehaviour {

    private GameDirector director;
    public int nextSceneNumber;

    void Start()
    {
		director = GameObject.FindGameObjectWithTag("GameDirector").GetComponent<GameDirector>();
	}

    void OnTriggerEnter(Collider col)
    {
        if (col.transform.tag == "Player")
        {
            director.setLevelComplete(nextSceneNumber);
        }
    }
}
