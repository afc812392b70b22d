using UnityEngine;

/// <summary>
/// Moves back and forth between wp1 and wp2 at a constant speed.
/// </summary>
public class enemyPatrol2 : MonoBehaviour {

	public Transform wp1;
	public Transform wp2;
	public float speed;
	private float _iterator;
	private Transform _start;
	private Transform _destination;
	
	void Start () { 
		_start = wp1;
		_destination = wp2;
	}
	
	
	
	void Update () {
		if(_iterator < 1)
		{	
			transform.position = Vector3.Lerp(_start.position, _destination.position, _iterator);
			// The step is scaled by distance, giving speed units per second; for example
			// speed 1 over 10 units takes 10 s.
			_iterator += Time.deltaTime * (speed / Vector3.Distance(_start.position, _destination.position)); 
		}
		else if(_iterator >= 1)
		{
			// At the end the two ends swap and the trip starts again from 0.
			Transform temp = _start;
			_start = _destination;
			_destination = temp;
			_iterator = 0;
		}
		transform.LookAt(_destination);
	}
}
