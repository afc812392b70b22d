/*
 * Clicking this object calls GoToMainMenu on the GameDirector found by its tag, which loads scene
 * 1.
 */
using UnityEngine;

public class ButtonActionToMainMenu : MonoBehaviour {

	private GameDirector director;

	void Start()
	{
		director = GameObject.FindGameObjectWithTag("GameDirector").GetComponent<GameDirector>();
	}

	void OnMouseDown() {
		director.GoToMainMenu();
	}
}
