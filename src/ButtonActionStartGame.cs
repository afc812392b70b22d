using UnityEngine;

public class ButtonActionStartGame : MonoBehaviour {

	public GameDirector director;

	/// <summary>
	/// The director has to be assigned in the inspector, because this class never looks it up.
	/// </summary>
	void OnMouseDown() {
		director.StartGame ();
	}
}
