/*
 * Turns the axis input into pitch and yaw angles, clamps them and applies the rotation. It sends
 * the rotation to the GameDirector every frame, which opens waypoint paths when it matches a
 * stored rotation.
 */
using UnityEngine;

public class cameraController : MonoBehaviour {
	public float MaxClampX = 45f;
	public float MinClampX;
    public float MinClampY;
    public float MaxClampY;
	float MaxClampZ = 150f;
	float MinClampZ;
	float m_yAngle;
	float m_xAngle;
	
	public Vector3 vectorExport;
    private GameDirector gameDirector;

	// Use this for initialization
	void Start () {
        gameDirector = GameObject.FindGameObjectWithTag("GameDirector").GetComponent<GameDirector>();
	}
	
	// Update is called once per frame
	void Update () {
        float ROTATION_MULTIPLIER_X = Input.GetAxis ("Vertical");
        float ROTATION_MULTIPLIER_Y = Input.GetAxis ("Horizontal");


        if (ROTATION_MULTIPLIER_X != 0)
        { 
            // 120 degrees per second at full input; at 0.02 s per frame that is 2.4 degrees.
            m_xAngle = m_xAngle + ROTATION_MULTIPLIER_X * Time.deltaTime * 120;
        }

        if (ROTATION_MULTIPLIER_Y != 0 )
        {
            m_yAngle = m_yAngle + ROTATION_MULTIPLIER_Y * Time.deltaTime * 120;
        }
        
        Debug.DrawRay(transform.GetChild(0).position, transform.GetChild(0).forward * 10, Color.red);

        float rotAroundX = transform.rotation.eulerAngles.x;
        // With the default values, pitch stays between 0 and 45 degrees.
        m_xAngle = Mathf.Clamp (m_xAngle, MinClampX, MaxClampX);

        float rotAroundY = transform.rotation.eulerAngles.y;
        //Clamp yRot for left and right limits

        m_yAngle = Mathf.Clamp(m_yAngle, MinClampY, MaxClampY);

        float rotAroundZ = transform.rotation.eulerAngles.z;

        
        
        //Clamp zRot for no rollover
        rotAroundZ = Mathf.Clamp (rotAroundZ, MinClampZ, MaxClampZ);
                         
		// The Euler angles go out as given; a pitch below 0, such as -10, reads back as 350, which
		// the wrapped check in wayPointDB handles.
		transform.rotation = Quaternion.Euler (new Vector3(m_xAngle,m_yAngle, rotAroundZ));

        // Reached only when the Y clamp range goes past 360.
        if (m_yAngle > 360)
        {
            m_yAngle = 0;
        }

        if (m_yAngle < -360)
        {
            m_yAngle = 0;
        }

        vectorExport = new Vector3(m_yAngle, m_xAngle, rotAroundZ);

        gameDirector.sendRotation(transform.rotation);
	}
}
