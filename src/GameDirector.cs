/*
 * Persists across scenes and runs the game flow: it loads scene 1 on start, tracks lives and level
 * state, and chooses the next scene. Buttons, enemies and goal triggers find it by its tag and
 * call its public methods, and OnLevelWasLoaded rebinds the player, life icons and waypoint
 * database for scenes 2 and 3. Update respawns the player or ends the game after a death, and it
 * waits for the win melody before switching scenes. One AudioSource is shared by the looping
 * background music and the win melody.
 */
using UnityEngine;

public class GameDirector : MonoBehaviour {

    public Player playerObject;
    public GUIText playerLifeDisplay;
    /// <summary>
    /// Respawns left: with 3, the first three deaths respawn the player and the fourth ends the
    /// game.
    /// </summary>
    public int playerLifes = 3;
    public bool playerIsAlive;
    public bool levelStated;
    public float TOLERANCE;
    private int nextSceneNumber;
    private bool levelFinished;
    public wayPointDB _wpDB;

    public AudioSource levelFinishedSound;

    private GUITexture LifePoint1;
    private GUITexture LifePoint2;
    private GUITexture LifePoint3;


	void Start () {
        DontDestroyOnLoad(gameObject);
        levelFinishedSound = GetComponent<AudioSource>();
        // Overrides any inspector value; wayPointDB uses it as the allowed gap in degrees.
        TOLERANCE = 5.0f;
        // Leaves this first scene for scene 1, the same scene that EndGame and GoToMainMenu load.
        Application.LoadLevel(1);
    }

	void Update () {
        if ( levelStated == true )
        {
            if ( playerIsAlive == false)
            {
                if ( playerLifes > 0 )
                {
                    playerObject.respawnPlayer();
                    playerLifes = playerLifes - 1 ;
                    playerIsAlive = true;
                }
                else
                {
                    EndGame();
                }
            }

            refreshLifeCount();
        }

        // The scene change waits for the non-looping win clip to stop, so the melody is heard in
        // full.
        if (levelFinished == true && levelFinishedSound.isPlaying == false)
        {
            levelFinished = false;

            // A target of 1 goes through EndGame, which also clears levelStated.
            if (nextSceneNumber == 1)
            {
                EndGame();                
            }
            else
            {
                Application.LoadLevel(nextSceneNumber);
            }

            
        }
	}

    void OnLevelWasLoaded(int level)
    {
        // Only scenes 2 and 3 hold gameplay objects; if any of these tags is missing there, the
        // lookup throws.
        if ((level > 1) && (level < 4))    
        {
            _wpDB = GameObject.FindGameObjectWithTag("wpDB").GetComponent<wayPointDB>();
            playerObject = GameObject.FindGameObjectWithTag("Player").GetComponent<Player>();
            LifePoint1 = GameObject.FindGameObjectWithTag("LifeBarElement1").GetComponent<GUITexture>();
            LifePoint2 = GameObject.FindGameObjectWithTag("LifeBarElement2").GetComponent<GUITexture>();
            LifePoint3 = GameObject.FindGameObjectWithTag("LifeBarElement3").GetComponent<GUITexture>();
            levelStated = true;
            playerIsAlive = true;
            refreshLifeCount();
        }
        else if (level == 1)
        {
            levelFinishedSound.Stop();
            levelFinishedSound.loop = true;
            levelFinishedSound.clip = Resources.Load("bgm") as AudioClip;
            levelFinishedSound.Play();
        }
    }

    /// <summary>
    /// Each life value hides icons starting from the first one; any other value leaves the icons as
    /// they are. Example: 2 hides LifePoint1 only.
    /// </summary>
    void refreshLifeCount()
    {
        if (playerLifes == 3)
        {
            LifePoint1.gameObject.SetActive(true);
            LifePoint2.gameObject.SetActive(true);
            LifePoint3.gameObject.SetActive(true);
        }

        if (playerLifes == 2)
        {
            LifePoint1.gameObject.SetActive(false);
            LifePoint2.gameObject.SetActive(true);
            LifePoint3.gameObject.SetActive(true);
        }

        if (playerLifes == 1)
        {
            LifePoint1.gameObject.SetActive(false);
            LifePoint2.gameObject.SetActive(false);
            LifePoint3.gameObject.SetActive(true);
        }

        if (playerLifes == 0)
        {
            LifePoint1.gameObject.SetActive(false);
            LifePoint2.gameObject.SetActive(false);
            LifePoint3.gameObject.SetActive(false);
        }
    }

    public void setPlayerCollidedWithEnemy()
    {
        playerIsAlive = false;
        playerObject.killPlayer();

    }

    public void StartGame()
    {
        playerLifes = 3;
        Application.LoadLevel(2);
    }

    public void EndGame()
    {
        levelStated = false;
        Application.LoadLevel(1);
        playerObject = null;
        playerLifeDisplay = null;        
    }

    public void GoToMainMenu()
    {
        levelStated = false;
        Application.LoadLevel(1);
        playerObject = null;
        playerLifeDisplay = null;
    }

    public void GoToCredits()
    {
        levelStated = false;
        Application.LoadLevel(4);
        playerObject = null;
        playerLifeDisplay = null;
    }

    /// <summary>
    /// This only arms the switch; Update loads the scene once this clip stops.
    /// </summary>
    public void setLevelComplete(int nextSceneNr)
    {
        levelFinishedSound.Stop();
        levelFinishedSound.loop = false;
        levelFinishedSound.clip = Resources.Load("melodie_win") as AudioClip;
        levelFinishedSound.Play();
        levelFinished = true;
        nextSceneNumber = nextSceneNr;
        
        
    }

    /// <summary>
    /// cameraController calls this every frame; it may open or close paths in the current level.
    /// </summary>
    public void sendRotation(Quaternion rotation)
    {
        _wpDB.checkAndUnlock(rotation, TOLERANCE);
    }

    public void setLevelData_standardPaths(wayPointDB.pair[] standardpaths)
    {
        _wpDB.setLevelData_standardPaths(standardpaths);
    }

    public void setLevelData_openablePaths(wayPointDB.openablePair[] openablepaths)
    {
        _wpDB.setLevelData_openablePaths(openablepaths);
    }

}
