/*
 * While the player is inside this trigger, it fades its mesh from startColor to finishColor, tints
 * the parent a fixed color and measures the player's distance to the parent.
 */
using UnityEngine;

public class WarningArea : MonoBehaviour {

    public Color startColor;
    public Color finishColor;

    Renderer areaMesh;
    GameObject playerModel;
    GameObject parentObject;
    int duration;
    public float currentDistance;
    public bool playerIsInArea;

	// Use this for initialization
	void Start () {
        areaMesh = gameObject.renderer;
        // Needs a parent transform; without one this throws.
        parentObject = gameObject.transform.parent.gameObject;
	}
	
	// Update is called once per frame
	void Update () {
        if (playerIsInArea == true)
        {
            currentDistance = Vector3.Distance(playerModel.transform.position, parentObject.transform.position);
            // Lerp clamps its factor to 0..1; at 0.02 s per frame it reaches finishColor after 50
            // frames.
            areaMesh.material.color = Color.Lerp(startColor, finishColor, (duration * Time.deltaTime));
            // Color components run from 0 to 1, so the 0 to 255 values are scaled down.
            parentObject.renderer.material.color = new Color(10f / 255, 205f / 255, 80f / 255);
            Debug.Log(playerModel.transform.position + " - " + parentObject.transform.position);
            // Counts frames spent in the area; leaving does not reset it.
            duration++;
        }

	}

    void OnTriggerEnter(Collider collisionObject)
    {
        if (collisionObject.gameObject.tag == "Player")
        {
            playerIsInArea = true;
            // Stored so Update can measure the distance; it is cleared on exit.
            playerModel = collisionObject.gameObject;
        }
    }

    void OnTriggerExit(Collider collisionObject)
    {
        if (collisionObject.gameObject.tag == "Player")
        {
            playerIsInArea = false;
            playerModel = null;
        }
    }
}
