using UnityEngine;

public class ButtonActionStartGame : MonoBehaviour {

	public GameDirector director;

	/// <summary>
	/// The director comes from scene 0, so it is found by its tag, as the other buttons do.
	/// </summary>
	void Start()
	{
		director = GameObject.FindGameObjectWithTag("GameDirector").GetComponent<GameDirector>();
	}

	void OnMouseDown() {
		director.StartGame ();
	}
}
