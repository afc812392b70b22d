/*
 * Closes the application when this object's collider is clicked; in the editor Application.Quit
 * does nothing.
 */
using UnityEngine;

public class ButtonActionExitGame : MonoBehaviour {

	private GameDirector director;

	void Start()
	{
        director = GameObject.FindGameObjectWithTag("GameDirector").GetComponent<GameDirector>();
    }

    void OnMouseDown()
    {
        Application.Quit();
    }
}
