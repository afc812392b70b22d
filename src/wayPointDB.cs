/*
 * Keeps the path graph for one level: which waypoint pairs can be travelled now, which a matching
 * camera rotation can open, and which were opened that way. Level scripts fill it through the
 * GameDirector, and the camera rotation reaches checkAndUnlock every frame; getNextWPID and
 * checkAvailability answer where a waypoint can lead. Opening a pair shows its highlight block;
 * once no entry for it matches, the pair is closed and the highlight is hidden.
 */
using UnityEngine;
using System.Collections.Generic;

public class wayPointDB : MonoBehaviour {
	public Transform[] waypoints;

    /// <summary>
    /// Pairs that can be travelled now: the standard ones plus those opened by rotation.
    /// </summary>
    private List<pair> _openPaths = new List<pair>();
    private List<openablePair> _openablePaths = new List<openablePair>();
    /// <summary>
    /// Entries whose pair checkAndUnlock added, kept so it can close them again.
    /// </summary>
    private List<openablePair> _openedPaths = new List<openablePair>();



    /// <summary>
    /// Two waypoint ids; contains, goesFromTO and isLike ignore their order, but Equals and
    /// List.Contains do not, so (1,2) and (2,1) differ there.
    /// </summary>
    public struct pair
    {
        int id1;
        int id2;

        public pair(int i, int j)
        {
            this.id1 = i;
            this.id2 = j;
        }

        public bool contains(int x)
        {
            if (id1==x || id2==x)
            {
                return true;
            }

            return false;
        }

        public int goesFromTO(int x)
        {
            if (this.contains(x))
            {
                // Example: pair(3,4) gives 4 from 3 and 3 from 4; from 5 it gives -1.
                return (id1==x ? this.id2 : this.id1);
            }

            return -1;
        }

        public bool isLike(int a, int b)
        {
            if (this.contains(a)&&this.contains(b))
            {
                return true;
            }

            return false;
        }
    }

    public struct openablePair
    {
        pair pairToOpen;
        Quaternion desiredRotation;
        Transform highlightBlock;


        public openablePair(pair p, Quaternion r, Transform h )
        {
            this.pairToOpen = p;
            this.desiredRotation = r;
            this.highlightBlock = h;
        }

        /// <summary>
        /// Only X and Y are checked. The gap is wrapped, so 359 and 1 count as 2 degrees apart.
        /// </summary>
        public bool isOpenable(Quaternion rotation, float tolerance)
        {
            Vector3 rotation1 = rotation.eulerAngles;
            Vector3 rotation2 = desiredRotation.eulerAngles;

            // A gap equal to the tolerance still passes: with 5, a gap of exactly 5 degrees opens
            // the pair.
            if (Mathf.Abs(Mathf.DeltaAngle(rotation1.x, rotation2.x)) > tolerance)
            {
                return false;
            }

            if (Mathf.Abs(Mathf.DeltaAngle(rotation1.y, rotation2.y)) > tolerance)
            {
                return false;
            }

            Debug.Log(rotation1 + " " + rotation2);

            return true;
        }

        private float normalAngle(float x)
        {
            if ( x < 180 )
            {
                x = 180 - (x-180) ;
            }
            return x;
        }

        public pair getPair()
        {
            return this.pairToOpen;
        }

        /// <summary>
        /// Works on a copy too, since highlightBlock refers to the shared Transform.
        /// </summary>
        public void Highlight()
        {
            this.highlightBlock.gameObject.SetActive(true);
        }

        public void deHighlight()
        {
            this.highlightBlock.gameObject.SetActive(false);
        }
    }



	void Start () {
	
	}

    public Transform getWaypointFromInteger(int id)
    {
        // Throws IndexOutOfRangeException for an id outside the waypoints array.
        return waypoints[id];
    }

    /// <summary>
    /// Gathers the open pairs that touch curID, then prefers a neighbour in the requested direction
    /// (asc means a higher id), then one in the other direction, and otherwise returns curID so the
    /// caller stays put. Example: with 2-3 and 3-4 open, 3 asc gives 4; with only 2-3 it gives 2;
    /// with neither it gives 3. When several fit, list order decides.
    /// </summary>
    public int getNextWPID(int curID, waypointing.direction dir)
    {
        List<pair> possibilities = new List<pair>();

        foreach(pair p in _openPaths)
        {
            if (p.contains(curID))
            {
                possibilities.Add(p);
            }
        }

        foreach(pair p in possibilities)
        {
            if ( dir == waypointing.direction.asc && p.goesFromTO(curID) > curID)
            {
                return p.goesFromTO(curID);
            }
            else if ( dir == waypointing.direction.desc && p.goesFromTO(curID) < curID)
            {
                return p.goesFromTO(curID);
            }
        }

        foreach (pair p in possibilities)
        {
            if(dir == waypointing.direction.asc && p.goesFromTO(curID) < curID)
            {
                return p.goesFromTO(curID);
            }else if (dir == waypointing.direction.desc && p.goesFromTO(curID) > curID)
            {
                return p.goesFromTO(curID);
            }
        }


        return curID;
    }

    public bool checkAvailability(int a, int b)
    {
        // Order does not matter here: checkAvailability(4,3) finds pair(3,4).
        foreach (pair p in _openPaths)
        {
            if (p.isLike(a, b))
            {
                return true;
            }
        }

        return false;
    }
    

    public void unlockPath(int a, int b)
    {
        this._openPaths.Add(new pair(a,b));
    }

    public void deletePath(int a, int b)
    {
        // Walking backwards keeps the indexes valid while removing, and it removes every matching
        // pair, not just the first.
        for (int i = _openPaths.Count - 1; i >= 0; i--)
        {
            if (_openPaths[i].isLike(a, b))
            {
                this._openPaths.RemoveAt(i);
            }
        }
    }

    public void setLevelData_standardPaths(pair[] standardpaths)
    {
        // A new list drops every pair that was open before, including those opened by rotation.
        this._openPaths = new List<pair>();
        for (int i = 0; i < standardpaths.Length; i++)
        {
            _openPaths.Add(standardpaths[i]);
        }
    }

    public void setLevelData_openablePaths(openablePair[] openablepaths)
    {
        this._openablePaths = new List<openablePair>();
        for (int i = 0; i < openablepaths.Length; i++)
        {
            _openablePaths.Add(openablepaths[i]);
        }
    }

    public void checkAndUnlock(Quaternion rota, float tolerance)
    {
        // Adds each matching pair once; a pair that is already open, from a standard path or
        // another entry, is not added or highlighted again.
        foreach ( openablePair p in this._openablePaths )
        {
            if (p.isOpenable(rota, tolerance))
            {
                if (!(this._openPaths.Contains(p.getPair())))
                {
                    this._openPaths.Add(p.getPair());
                    this._openedPaths.Add(p);
                    p.Highlight();
                }
            }
        }

        // Nullable because the pass below may find nothing to close.
        openablePair? toRemove = null;
        bool foundPathToClose = false;

        // When several no longer match, only the last one found is closed this frame; the rest
        // close on later frames. A pair that another entry still matches stays open.
        foreach (openablePair p in this._openedPaths)
        {
            if (!p.isOpenable(rota, tolerance) && !this._openablePaths.Exists(o => o.getPair().Equals(p.getPair()) && o.isOpenable(rota, tolerance)))
            {
                toRemove = p;
                foundPathToClose = true;
                
            }                        
        }

        if (foundPathToClose)
        {
            // Removal happens after the loop, since changing _openedPaths inside the foreach would
            // throw.
            openablePair p = toRemove.Value;
            this._openPaths.Remove(p.getPair());
            this._openedPaths.Remove(p);
            p.deHighlight();
        }

    }
	
}
