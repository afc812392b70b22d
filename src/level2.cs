/*
 * Loads the level-2 path data into the waypoint database through the GameDirector: two paths open
 * from the start and thirty-three entries opened by rotation, covering eight pairs. Start needs
 * GameDirector to have bound _wpDB for this scene, which its OnLevelWasLoaded does for scenes 2
 * and 3.
 */
using UnityEngine;

public class level2 : MonoBehaviour {

    /// <summary>
    /// Found by its tag, since the director comes over from the first scene and is not placed here.
    /// </summary>
    private GameDirector gd;
    /// <summary>
    /// Needs at least eight entries, since indexes 0 to 7 are read below; with fewer, Start throws
    /// before any data is set.
    /// </summary>
    public Transform[] highlights;

    /// <summary>
    /// Runs once when the scene starts; the data stays in the database until another call replaces
    /// it.
    /// </summary>
    void Start()
    {
        gd = GameObject.FindGameObjectWithTag("GameDirector").GetComponent<GameDirector>();

        // These pairs are open from the start, so getNextWPID can use 2-3 and 7-8 before any
        // rotation matches.
        wayPointDB.pair[] standardpaths = new wayPointDB.pair[2] {
            new wayPointDB.pair(2,3),
            new wayPointDB.pair(7,8)
        };
        gd.setLevelData_standardPaths(standardpaths);

        // Each entry opens its pair when the camera's X and Y are each within TOLERANCE of the
        // given angles; Z is 0 here and is never compared. Example: a camera at X 22, Y 80 matches
        // the (22,79), (22,75) and (22,85) entries, so pair 3-4 is added once and highlights[2] is
        // shown. Close entries, such as (27,320) and (29,320) for pair 9-10, overlap, so the pair
        // stays open while either one matches.
        wayPointDB.openablePair[] openablepaths = new wayPointDB.openablePair[33] {
            new wayPointDB.openablePair( new wayPointDB.pair(0,1), Quaternion.Euler(new Vector3(24,25,0)), highlights[0] ),
            new wayPointDB.openablePair( new wayPointDB.pair(0,1), Quaternion.Euler(new Vector3(337,205,0)), highlights[0] ),
            new wayPointDB.openablePair( new wayPointDB.pair(1,2), Quaternion.Euler(new Vector3(29,314,0)), highlights[1] ),
            new wayPointDB.openablePair( new wayPointDB.pair(1,2), Quaternion.Euler(new Vector3(25,214,0)), highlights[1] ),
            new wayPointDB.openablePair( new wayPointDB.pair(1,2), Quaternion.Euler(new Vector3(34,233,0)), highlights[1] ),
            new wayPointDB.openablePair( new wayPointDB.pair(1,2), Quaternion.Euler(new Vector3(41,274,0)), highlights[1] ),
            new wayPointDB.openablePair( new wayPointDB.pair(1,2), Quaternion.Euler(new Vector3(34,201,0)), highlights[1] ),
            new wayPointDB.openablePair( new wayPointDB.pair(1,2), Quaternion.Euler(new Vector3(14,340,0)), highlights[1] ),
            new wayPointDB.openablePair( new wayPointDB.pair(1,2), Quaternion.Euler(new Vector3(23,324,0)), highlights[1] ),
            new wayPointDB.openablePair( new wayPointDB.pair(1,2), Quaternion.Euler(new Vector3(26,291,0)), highlights[1] ),
            new wayPointDB.openablePair( new wayPointDB.pair(3,4), Quaternion.Euler(new Vector3(23,92,0)), highlights[2] ),
            new wayPointDB.openablePair( new wayPointDB.pair(3,4), Quaternion.Euler(new Vector3(350,263,0)), highlights[2] ),
            new wayPointDB.openablePair( new wayPointDB.pair(3,4), Quaternion.Euler(new Vector3(19,54,0)), highlights[2] ),
            new wayPointDB.openablePair( new wayPointDB.pair(3,4), Quaternion.Euler(new Vector3(14,34,0)), highlights[2] ),
            new wayPointDB.openablePair( new wayPointDB.pair(3,4), Quaternion.Euler(new Vector3(15,193,0)), highlights[2] ),
            new wayPointDB.openablePair( new wayPointDB.pair(3,4), Quaternion.Euler(new Vector3(19,112,0)), highlights[2] ),
            new wayPointDB.openablePair( new wayPointDB.pair(3,4), Quaternion.Euler(new Vector3(19,89,0)), highlights[2] ),
            new wayPointDB.openablePair( new wayPointDB.pair(3,4), Quaternion.Euler(new Vector3(22,91,0)), highlights[2] ),
            new wayPointDB.openablePair( new wayPointDB.pair(3,4), Quaternion.Euler(new Vector3(22,79,0)), highlights[2] ),
            new wayPointDB.openablePair( new wayPointDB.pair(3,4), Quaternion.Euler(new Vector3(22,75,0)), highlights[2] ),
            new wayPointDB.openablePair( new wayPointDB.pair(3,4), Quaternion.Euler(new Vector3(22,85,0)), highlights[2] ),
            new wayPointDB.openablePair( new wayPointDB.pair(4,5), Quaternion.Euler(new Vector3(352,346,0)), highlights[3] ),
            new wayPointDB.openablePair( new wayPointDB.pair(4,5), Quaternion.Euler(new Vector3(7,166,0)), highlights[3] ),
            new wayPointDB.openablePair( new wayPointDB.pair(5,6), Quaternion.Euler(new Vector3(337,46,0)), highlights[4] ),
            new wayPointDB.openablePair( new wayPointDB.pair(5,6), Quaternion.Euler(new Vector3(337,14,0)), highlights[4] ),
            new wayPointDB.openablePair( new wayPointDB.pair(6,7), Quaternion.Euler(new Vector3(338,86,0)), highlights[5] ),
            new wayPointDB.openablePair( new wayPointDB.pair(6,7), Quaternion.Euler(new Vector3(40,234,0)), highlights[5] ),
            new wayPointDB.openablePair( new wayPointDB.pair(8,9), Quaternion.Euler(new Vector3(12,227,0)), highlights[6] ),
            new wayPointDB.openablePair( new wayPointDB.pair(8,9), Quaternion.Euler(new Vector3(346,46,0)), highlights[6] ),
            new wayPointDB.openablePair( new wayPointDB.pair(8,9), Quaternion.Euler(new Vector3(11,237,0)), highlights[6] ),
            new wayPointDB.openablePair( new wayPointDB.pair(9,10), Quaternion.Euler(new Vector3(337,128,0)), highlights[7] ),
            new wayPointDB.openablePair( new wayPointDB.pair(9,10), Quaternion.Euler(new Vector3(27,320,0)), highlights[7] ),
            new wayPointDB.openablePair( new wayPointDB.pair(9,10), Quaternion.Euler(new Vector3(29,320,0)), highlights[7] )
        };
        // Copies the entries into a new list; later changes to this array do not reach it.
        gd.setLevelData_openablePaths(openablepaths);
    }

    void Update()
    {
        
    }
}
