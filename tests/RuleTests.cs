/*
 * Checks the level rules on components built directly in code rather than through Example:
 * waypoint path queries, GameDirector opening and closing paths by camera angle, and a walker
 * moving under Host frames. Only the last test calls Host.Start. The others leave their objects in
 * GameObject.live until a later Host.Start clears them.
 */
using System;
using UnityEngine;
using Xunit;

// The stand-in's state is global, as the engine's is.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class RuleTests
{
    static Transform Highlight(string name)
    {
        GameObject highlight = new GameObject(name);
        // Starts hidden, as in Example.Highlights, so the assertions can see when the director
        // lights it.
        highlight.SetActive(false);
        return highlight.transform;
    }

    static void Run(float seconds)
    {
        // Frames are split the same way as the program's "wait", but without the quit check.
        for (int frame = (int)Math.Round(seconds / 0.02f); frame > 0; frame--)
        {
            Host.Frame(0.02f);
        }
    }

    [Fact]
    public void NextWaypointKeepsTheWalkingDirectionElseTurnsBackElseStays()
    {
        wayPointDB db = new GameObject("db").AddComponent<wayPointDB>();
        db.unlockPath(1, 2);
        db.unlockPath(2, 3);
        // From 2, ascending reaches 3 and descending reaches 1. From 3 there is no path upward, so
        // the walker turns back to 2. Waypoint 5 has no path at all, so it stays put.
        Assert.Equal(3, db.getNextWPID(2, waypointing.direction.asc));
        Assert.Equal(1, db.getNextWPID(2, waypointing.direction.desc));
        Assert.Equal(2, db.getNextWPID(3, waypointing.direction.asc));
        Assert.Equal(5, db.getNextWPID(5, waypointing.direction.asc));

        // Only 1→2 was unlocked, yet 2→1 is available, so a path counts both ways. Opening 3→2 and
        // then deleting 2→3 leaves it closed.
        Assert.True(db.checkAvailability(2, 1));
        db.unlockPath(3, 2);
        db.deletePath(2, 3);
        Assert.False(db.checkAvailability(2, 3));
        Assert.True(db.checkAvailability(1, 2));
    }

    [Fact]
    public void CameraAnglesOpenMatchingPathsAndCloseOneAtATime()
    {
        GameDirector director = new GameObject("director").AddComponent<GameDirector>();
        director._wpDB = new GameObject("db").AddComponent<wayPointDB>();
        director.TOLERANCE = 5f;
        Transform first = Highlight("first"), second = Highlight("second"), standard = Highlight("standard");
        director.setLevelData_standardPaths(new[] { new wayPointDB.pair(2, 3) });
        director.setLevelData_openablePaths(new[] {
            new wayPointDB.openablePair(new wayPointDB.pair(0, 1), Quaternion.Euler(new Vector3(18, 290, 0)), first),
            new wayPointDB.openablePair(new wayPointDB.pair(1, 2), Quaternion.Euler(new Vector3(20, 292, 0)), second),
            new wayPointDB.openablePair(new wayPointDB.pair(2, 3), Quaternion.Euler(new Vector3(19, 291, 0)), standard)
        });

        // A yaw of 284.9 is 5.1 degrees from the first path's 290, just outside the tolerance of
        // 5, so nothing opens.
        director.sendRotation(Quaternion.Euler(new Vector3(18, 284.9f, 0)));
        Assert.False(director._wpDB.checkAvailability(0, 1));
        Assert.False(first.gameObject.activeInHierarchy);

        // (19, 291) lies within 5 degrees of all three angles, so both openable paths open and
        // light their highlights.
        director.sendRotation(Quaternion.Euler(new Vector3(19, 291, 0)));
        Assert.True(director._wpDB.checkAvailability(0, 1) && director._wpDB.checkAvailability(1, 2));
        Assert.True(first.gameObject.activeInHierarchy && second.gameObject.activeInHierarchy);

        // A far-off angle closes only the path opened last, (1, 2). The second identical call then
        // closes (0, 1).
        director.sendRotation(Quaternion.Euler(new Vector3(-20, 100, 0)));
        Assert.True(director._wpDB.checkAvailability(0, 1));
        Assert.False(director._wpDB.checkAvailability(1, 2));
        Assert.False(second.gameObject.activeInHierarchy);

        director.sendRotation(Quaternion.Euler(new Vector3(-20, 100, 0)));
        Assert.False(director._wpDB.checkAvailability(0, 1));
        Assert.False(first.gameObject.activeInHierarchy);
        // The standard path 2-3 stays open even after all openable paths are closed.
        Assert.True(director._wpDB.checkAvailability(2, 3));
    }

    [Fact]
    public void AWalkerBacksUpWhenItsStretchClosesBeforeHalfwayAndGoesOnPastIt()
    {
        wayPointDB db = null;
        waypointing walker = null;
        Host.Start(new Action[] { () => {
            // The tag matches the one Example.Level gives the waypoint database.
            db = new GameObject("db") { tag = "wpDB" }.AddComponent<wayPointDB>();
            db.waypoints = new[] { new GameObject("wp0").transform, new GameObject("wp1").transform };
            db.waypoints[1].position = new Vector3(4, 0, 0);
            db.unlockPath(0, 1);
            walker = new GameObject("walker").AddComponent<waypointing>();
            walker.speed = 1;
        } });

        // Speed 1 is one unit a second, both ways.
        Run(1);
        // At speed 1, one second of frames moves the walker about 1 unit toward wp1 at x = 4.
        Assert.InRange(walker.transform.position.x, 0.9f, 1.1f);
        // The stretch is closed at x ≈ 1, before the halfway point at x = 2. After 0.5 s the
        // walker is back near 0.5, and 1 s later it is back at waypoint 0.
        db.deletePath(0, 1);
        Run(0.5f);
        Assert.InRange(walker.transform.position.x, 0.4f, 0.6f);
        Run(1);
        Assert.Equal(0, walker._curWaypointID);
        Assert.InRange(walker.transform.position.x, 0, 0.1f);

        db.unlockPath(0, 1);
        // After 2.4 s the walker is past halfway, so closing the stretch lets it go on. The
        // remaining 1.6 units fit inside the 2 s run, ending at wp1.
        Run(2.4f);
        db.deletePath(0, 1);
        Run(2);
        Assert.Equal(1, walker._curWaypointID);
        Assert.InRange(walker.transform.position.x, 3.9f, 4);
    }
}
