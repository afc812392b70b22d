/*
 * Loads the level-1 path data into the waypoint database through the GameDirector: one path open
 * from the start and seven entries opened by rotation.
 */
using UnityEngine;

public class level1 : MonoBehaviour {

    private GameDirector gd;
    /// <summary>
    /// Needs at least four entries, since indexes 0 to 3 are read below.
    /// </summary>
    public Transform[] highlights;

    void Start()
    {
        gd = GameObject.FindGameObjectWithTag("GameDirector").GetComponent<GameDirector>();

        wayPointDB.pair[] standardpaths = new wayPointDB.pair[1] {
            new wayPointDB.pair(2,3)
        };
        gd.setLevelData_standardPaths(standardpaths);

        // Repeated pairs give other rotations; any one within tolerance on X and Y opens the pair
        // and shows its highlight.
        wayPointDB.openablePair[] openablepaths = new wayPointDB.openablePair[7] {
            new wayPointDB.openablePair( new wayPointDB.pair(0,1), Quaternion.Euler(new Vector3(18,290,0)), highlights[0] ),
            new wayPointDB.openablePair( new wayPointDB.pair(0,1), Quaternion.Euler(new Vector3(18,334,0)), highlights[0] ),
            new wayPointDB.openablePair( new wayPointDB.pair(1,2), Quaternion.Euler(new Vector3(15,123,0)), highlights[1] ),
            new wayPointDB.openablePair( new wayPointDB.pair(1,2), Quaternion.Euler(new Vector3(346,305,0)), highlights[1] ),
            new wayPointDB.openablePair( new wayPointDB.pair(3,4), Quaternion.Euler(new Vector3(357,307,0)), highlights[2] ),
            new wayPointDB.openablePair( new wayPointDB.pair(4,5), Quaternion.Euler(new Vector3(357,150,0)), highlights[3] ),
            new wayPointDB.openablePair( new wayPointDB.pair(4,5), Quaternion.Euler(new Vector3(3,332,0)), highlights[3] )
        };
        // Replaces any earlier openable list, as the standard list was replaced above.
        gd.setLevelData_openablePaths(openablepaths);
    }

    void Update()
    {
        
    }
}
