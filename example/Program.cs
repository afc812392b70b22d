// Plays the Unity engine's part for the scripts, on the stand-in in stubs/UnityEngine: makes each
// scene's objects in code, by build index, and turns the player's actions read from standard
// input into frames, input and messages, printing a status line after each.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Example
{
    /// <summary>
    /// Each "wait" is run as frames of this length, so "wait 0.1" becomes Math.Round(0.1 / 0.02) =
    /// 5 frames. The rounding absorbs float error in the division.
    /// </summary>
    const float FrameTime = 0.02f;

    /// <summary>
    /// The first word of a line picks the message that is sent to the object named by the second
    /// word, with a null argument.
    /// </summary>
    static readonly Dictionary<string, string> mouseMessages = new Dictionary<string, string> {
        { "click", "OnMouseDown" }, { "hover", "OnMouseEnter" }, { "leave", "OnMouseExit" }
    };

    /// <summary>
    /// Set by the Scene wrapper just before a builder runs, so it always holds the build index of
    /// the scene loaded last.
    /// </summary>
    public static int scene;
    /// <summary>
    /// Only scene 0's builder sets this. Status reads it unconditionally, so Start must run before
    /// Do.
    /// </summary>
    public static GameDirector director;
    // The objects of the loaded scene, by name.
    public static readonly Dictionary<string, GameObject> objects = new Dictionary<string, GameObject>();

    public static void Main()
    {
        Start();
        string line;
        // Reads until input ends or the game quits. The quit check comes after printing, so "quit"
        // is the last line written.
        while ((line = Console.ReadLine()) != null)
        {
            Console.WriteLine(Do(line));
            if (Host.quit)
            {
                return;
            }
        }
    }

    public static void Start()
    {
        // The array position is the build index that Host loads. Level 1 has waypoints 0 to 5, and
        // its goal loads scene 3. Level 2 has waypoints 0 to 10, and its goal goes back to the
        // menu at scene 1.
        Host.Start(new Action[] {
            Scene(0, Director),
            Scene(1, Menu),
            Scene(2, () => Level(5, 3).AddComponent<level1>().highlights = Highlights(4)),
            Scene(3, () => Level(10, 1).AddComponent<level2>().highlights = Highlights(8)),
            Scene(4, () => Make("BackButton").AddComponent<ButtonActionToMainMenu>())
        });
    }

    /// <summary>
    /// Carries out one line of the player's actions and returns the status line, or "quit".
    /// </summary>
    public static string Do(string line)
    {
        // Empty entries are dropped, so extra spaces don't change the word count that picks the
        // action below.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        float value;
        if (words.Length == 2 && words[0] == "wait" && Number(words[1], out value))
        {
            // For example, "wait 0.16" runs 8 frames. Zero, negative or very small values run
            // none, and a quit mid-wait stops the remaining frames.
            for (int frame = (int)Math.Round(value / FrameTime); frame > 0 && !Host.quit; frame--)
            {
                Host.Frame(FrameTime);
            }
        }
        else if (words.Length == 3 && words[0] == "hold" && Number(words[2], out value))
        {
            // The value stays held across later lines until another "hold" of the same name
            // replaces it. "hold Vertical 0" releases it.
            Host.Hold(words[1], value);
        }
        else if (words.Length == 2 && mouseMessages.ContainsKey(words[0]))
        {
            // Find has already printed a notice for a missing or inactive object, and ?. then
            // skips the message.
            Find(words[1])?.SendMessage(mouseMessages[words[0]], null);
        }
        else if (words.Length == 2 && (words[0] == "touch" || words[0] == "untouch"))
        {
            string message = words[0] == "touch" ? "OnTriggerEnter" : "OnTriggerExit";
            GameObject other = Find(words[1]);
            // The Player is only looked up when the other object exists, so a bad name prints a
            // single "no" line.
            GameObject player = other == null ? null : Find("Player");
            if (player != null)
            {
                // Each side receives the other's Collider. An object without one is given null.
                other.SendMessage(message, player.GetComponent<Collider>());
                player.SendMessage(message, other.GetComponent<Collider>());
            }
        }
        else
        {
            // A line that cannot be read still returns the current status line.
            Console.WriteLine("can't read: " + line);
        }
        return Host.quit ? "quit" : Status();
    }

    static string Status()
    {
        string status = "scene " + scene + " | lives " + director.playerLifes;
        GameObject found;
        if (objects.TryGetValue("Player", out found))
        {
            // The position prints through Vector3.ToString with one decimal, for example "at (4.0,
            // 0.0, 0.0)".
            status += " | player wp " + found.GetComponent<waypointing>()._curWaypointID + " at " + found.transform.position;
        }
        if (objects.TryGetValue("Camera", out found))
        {
            // eulerAngles gives angles in 0..360, so a camera tilted slightly down reads about
            // 350, not -10.
            Vector3 angles = found.transform.rotation.eulerAngles;
            status += string.Format(CultureInfo.InvariantCulture, " | camera ({0:F1}, {1:F1})", angles.x, angles.y);
        }
        // Inactive highlights are left out, so "lit" shows only the paths currently shown, in the
        // dictionary's enumeration order.
        string[] lit = objects.Values.Where(g => g.name.StartsWith("Highlight") && g.activeInHierarchy).Select(g => g.name).ToArray();
        if (lit.Length > 0)
        {
            status += " | lit " + string.Join(" ", lit);
        }
        AudioSource music = director.GetComponent<AudioSource>();
        if (music.isPlaying)
        {
            status += " | music " + music.clip.name;
        }
        return status;
    }

    static bool Number(string word, out float value)
    {
        // The invariant culture makes "0.5" parse the same in every locale.
        return float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
    }

    static GameObject Find(string name)
    {
        GameObject found;
        // An inactive object, such as an unlit highlight, counts as absent here.
        if (objects.TryGetValue(name, out found) && found.activeInHierarchy)
        {
            return found;
        }
        Console.WriteLine("no " + name + " in this scene");
        return null;
    }

    static Action Scene(int index, Action build)
    {
        return () => {
            scene = index;
            // Clearing forgets the previous scene's names. Objects kept across loads stay alive
            // but are no longer found by name.
            objects.Clear();
            build();
        };
    }

    static GameObject Make(string name, string tag = null, float x = 0, float z = 0)
    {
        // Objects sit on the y = 0 plane at (x, 0, z). A later Make with the same name replaces
        // the map entry.
        GameObject made = new GameObject(name) { tag = tag };
        made.transform.position = new Vector3(x, 0, z);
        objects[name] = made;
        return made;
    }

    static void Director()
    {
        // The tag lets scripts find the director by tag. Its AudioSource is the one Status reports
        // as music.
        GameObject made = Make("GameDirector", "GameDirector");
        made.AddComponent<AudioSource>();
        director = made.AddComponent<GameDirector>();
    }

    static void Menu()
    {
        Make("StartButton").AddComponent<ButtonActionStartGame>();
        Make("CreditsButton").AddComponent<ButtonActionToCredits>();
        Make("ExitButton").AddComponent<ButtonActionExitGame>();
        GameObject figure = Make("Figure");
        // The Rigidbody lets the figure be moved by velocity during frames. The looping walk sound
        // and the 2-second play time are handed to the figure's button script.
        figure.AddComponent<Animator>();
        figure.AddComponent<Rigidbody>();
        AudioSource walkSound = figure.AddComponent<AudioSource>();
        walkSound.loop = true;
        ButtonActionPlayAnimation animation = figure.AddComponent<ButtonActionPlayAnimation>();
        animation.walkSound = walkSound;
        animation.startGameAfterAnimation = true;
        animation.playTime = 2;
        animation.blendOut = Make("BlendOut");
    }

    /// <summary>
    /// A play level's objects: waypoints 0 to last in a row 4 units apart, the player, the camera,
    /// the life icons, a patrolling enemy across the row and the goal at the last waypoint. Returns
    /// the object that takes the level's path data.
    /// </summary>
    static GameObject Level(int last, int nextScene)
    {
        wayPointDB db = Make("WaypointDB", "wpDB").AddComponent<wayPointDB>();
        // Waypoint i sits at x = 4i. For last = 5 that gives six waypoints from x = 0 to x = 20,
        // with the goal at x = 20.
        db.waypoints = new Transform[last + 1];
        for (int i = 0; i <= last; i++)
        {
            db.waypoints[i] = Make("Waypoint" + i, null, 4 * i).transform;
        }

        GameObject player = Make("Player", "Player");
        player.AddComponent<Collider>();
        player.AddComponent<Animator>();
        player.AddComponent<waypointing>().initialWaypoint = 0;
        player.AddComponent<Player>().collisionSound = Make("CollisionSound").AddComponent<AudioSource>();

        GameObject camera = Make("Camera");
        cameraController controller = camera.AddComponent<cameraController>();
        controller.MinClampX = -30;
        controller.MaxClampX = 45;
        controller.MinClampY = -360;
        controller.MaxClampY = 360;
        // Setting parent records CameraView as the camera's child, so GetChild(0) returns it.
        Make("CameraView").transform.parent = camera.transform;

        for (int i = 1; i <= 3; i++)
        {
            // Each life icon is tagged with its own name, so each can be found separately by tag.
            Make("LifeBarElement" + i, "LifeBarElement" + i).AddComponent<GUITexture>();
        }

        // The patrol runs along z from -4 to 4 at x = 6, between waypoint 1 (x = 4) and waypoint 2
        // (x = 8).
        GameObject enemy = Make("Enemy", null, 6, -4);
        enemy.AddComponent<Collider>();
        enemy.AddComponent<Renderer>();
        enemyPatrol2 patrol = enemy.AddComponent<enemyPatrol2>();
        patrol.wp1 = Make("PatrolStart", null, 6, -4).transform;
        patrol.wp2 = Make("PatrolEnd", null, 6, 4).transform;
        patrol.speed = 2;
        enemy.AddComponent<Enemy>();
        GameObject area = Make("WarningArea", null, 6, -4);
        // As a child, the area is inactive whenever the enemy is. Positions are world-only, so it
        // keeps its own position rather than following the enemy.
        area.transform.parent = enemy.transform;
        area.AddComponent<Collider>();
        area.AddComponent<Renderer>();
        WarningArea warning = area.AddComponent<WarningArea>();
        // The area's color goes from yellow (1, 1, 0) toward red.
        warning.startColor = new Color(1, 1, 0);
        warning.finishColor = Color.red;

        GameObject goal = Make("Goal", null, 4 * last);
        goal.AddComponent<Collider>();
        goal.AddComponent<ActionLevelFinished>().nextSceneNumber = nextScene;

        // This is a fresh empty object; the caller adds the level's script and highlights to it.
        return Make("Level");
    }

    static Transform[] Highlights(int count)
    {
        Transform[] highlights = new Transform[count];
        for (int i = 0; i < count; i++)
        {
            GameObject highlight = Make("Highlight" + i);
            // Highlights start hidden and only show in the status line once something activates
            // them.
            highlight.SetActive(false);
            highlights[i] = highlight.transform;
        }
        return highlights;
    }
}
