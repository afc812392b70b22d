/*
 * Moves a game object between numbered waypoints held by a wayPointDB component, which Start finds
 * by tag before calling startup. Update runs a state machine. In the idle state it asks the
 * database for the next waypoint ID and switches to moving. While moving, it interpolates from the
 * current waypoint to the target until progress reaches 1, then makes the target the current
 * waypoint and goes idle again. If the database reports the segment unavailable before halfway,
 * the object slides back to its current waypoint instead.
 */
using UnityEngine;

public class waypointing : MonoBehaviour {

	private wayPointDB _waypointDB;
	public float speed;
	public int initialWaypoint;
	/// <summary>
	/// Fraction of the current segment travelled, from 0 at the current waypoint to 1 at the
	/// target.
	/// </summary>
	private float _iterator;
	public int _curWaypointID;
	public int _targetWaypointID;
	Transform __currentWaypoint;
	Transform _currentWaypoint
	{
		get 
		{
			return __currentWaypoint;
		}
		set
		{
			// The setter ignores the assigned value and reloads by _curWaypointID, so that ID must
			// be updated before any assignment.
			__currentWaypoint = _waypointDB.getWaypointFromInteger(_curWaypointID);
		}
	}
	Transform __targetWaypoint;
	Transform _targetWaypoint
	{
		get 
		{
			return __targetWaypoint;
		}
		set
		{
			// As above, the stored Transform comes from _targetWaypointID, not from the assigned
			// value.
			__targetWaypoint = _waypointDB.getWaypointFromInteger(_targetWaypointID);
		}
	}

	enum state
	{
		moving,
		idle,
		starting,
		paused
	}

	public enum direction
	{
		desc,
		asc
	}

	private state _curstate = state.starting;
	private direction _curDirection = direction.asc;

	bool _isReturning = false;

	// Use this for initialization
	void Start () {
		 _waypointDB = GameObject.FindGameObjectWithTag ("wpDB").GetComponent<wayPointDB> ();
		startup (initialWaypoint);
	}

	// Update is called once per frame
	void Update () {
		if (_curstate == state.idle) {

			if (_curWaypointID < getNextWaypoint (_curDirection)) {
				setNextWaypoint (direction.asc);
				_curDirection = direction.asc;
			} else if (_curWaypointID > getNextWaypoint (_curDirection)) {
				setNextWaypoint (direction.desc);
				_curDirection = direction.desc;
			}


			_isReturning = false;

			_curstate = state.moving;
		} else if (_curstate == state.moving) {

			// A blocked segment only turns the object back while it is under halfway; from 0.5 on,
			// it keeps going to the target.
			if (!_waypointDB.checkAvailability (_curWaypointID, _targetWaypointID) && !_isReturning && _iterator < 0.5f) {
				_isReturning = true;
			}

			if (_iterator == 0 && _curWaypointID != _targetWaypointID) {
				_curstate = state.idle;
			}
			
			if (!_isReturning && _iterator >= 1)
			{
				_iterator = 0;
				// This must come before the next line, because the _currentWaypoint setter reads
				// this ID.
				_curWaypointID = _targetWaypointID;
				_currentWaypoint = _targetWaypoint;
				_curstate = state.idle;
				
			}
			else if (!_isReturning && _iterator < 1f){


				
				transform.position = Vector3.Lerp(_currentWaypoint.position, _targetWaypoint.position, _iterator);
				
				
				
				// Progress is scaled by segment length so speed stays in world units per second,
				// e.g. speed 1 over a 4-unit stretch adds 0.25 per second and takes 4 seconds.
				_iterator += Time.deltaTime * (speed / Vector3.Distance(_currentWaypoint.position, _targetWaypoint.position));
				
				transform.LookAt(_targetWaypoint);
				Vector3 newRot = transform.rotation.eulerAngles;
				
				// Keeping only the yaw turns the object toward the target without tilting it.
				newRot.x = 0;
				newRot.z = 0;
				
				
				transform.rotation = Quaternion.Euler(newRot);
			}

			// Returning ends at the unchanged current waypoint, so idle picks a target again from
			// there.
			if(_isReturning && _iterator <= 0){
				_iterator = 0;
				_curstate = state.idle;
				
			}
			else if (_isReturning && _iterator > 0f){
				
				
				transform.position = Vector3.Lerp(_currentWaypoint.position, _targetWaypoint.position, _iterator);
				_iterator -= Time.deltaTime * (speed / Vector3.Distance(_currentWaypoint.position, _targetWaypoint.position));
				
			}
		} else if (_curstate == state.paused) {
			//do nothing
		}
	}

	private int getNextWaypoint(direction dir){
		return _waypointDB.getNextWPID (_curWaypointID, _curDirection);
	}

	private void setNextWaypoint(direction dir){

			_targetWaypointID = _waypointDB.getNextWPID (_curWaypointID, _curDirection);
			
			_targetWaypoint = _waypointDB.getWaypointFromInteger (_targetWaypointID);
	}

	public void startup(int initialWP){
		_curWaypointID = initialWP;
		_currentWaypoint = _waypointDB.getWaypointFromInteger (_curWaypointID);
		transform.position = _currentWaypoint.position;
		_iterator = 0;
		setNextWaypoint (_curDirection);
		_curstate = state.idle;
	}

	public void pauseWaypointing(){
		_curstate = state.paused;
	}

	public void continueWaypointing(){
		// Resumes with the current progress and target as they were left.
		_curstate = state.moving;
	}
}
