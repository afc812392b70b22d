/*
 * Clicking this object asks the GameDirector, found by its tag at start, to load the credits
 * scene.
 */
using UnityEngine;

public class ButtonActionToCredits : MonoBehaviour {

    public GameDirector director;

    void Start()
    {
        director = GameObject.FindGameObjectWithTag("GameDirector").GetComponent<GameDirector>();
    }

	void OnMouseDown() {
        director.GoToCredits();
    }
}
