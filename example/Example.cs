// The start: does the engine's part and no more. It builds the scene as the Unity scene holds it, wired as the
// inspector would, runs frames and turns typed commands into button presses.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Example
{
    /// <summary>
    /// Field names whose objects Part creates inactive. Since menuCam is among them, Status reports
    /// a game camera at start unless something activates the menu camera.
    /// </summary>
    private static readonly string[] hiddenAtStart = { "homePanel", "playAgainPanel", "replayPanel", "settingsPanel", "menuCam" };
    /// <summary>
    /// GameObject fields that Status leaves out of its panel list.
    /// </summary>
    private static readonly string[] notPanels = { "ball", "ballPos", "currentPlayerGo" };

    /// <summary>
    /// Returns 1 for a missing or wrong mode, and 0 when input ends.
    /// </summary>
    public static int Main(string[] args)
    {
        if (args.Length == 0 || (args[0] != "single" && args[0] != "two"))
        {
            Console.WriteLine("usage: single|two [course 0-5] [practice]");
            return 1;
        }
        // The second word is the course unless it is "practice", and "practice" anywhere turns
        // practice mode on. For example, "two 3 practice" gives two players, course 3 and
        // practice, while "single practice" gives course 0 and practice.
        MonoBehaviour game = Build(args[0] == "two", args.Length > 1 && args[1] != "practice" ? int.Parse(args[1]) : 0, args.Contains("practice"));
        // Runs 0.1 seconds, as "wait 0.1" would, so the first status line shows the scene after
        // its first frames rather than as built.
        Engine.Run(0.1f);
        Console.WriteLine(Status(game));

        string line;
        // Reads until ReadLine returns null at end of input. Blank lines are skipped; each other
        // line gives one command and one status line.
        while ((line = Console.ReadLine()) != null)
        {
            if (line.Trim().Length > 0)
            {
                Command(game, line);
                Console.WriteLine(Status(game));
            }
        }
        return 0;
    }

    // 18 holes: a start, a target with the hole's trigger 15 ahead of the start, and water 15 off to the right of it
    public static MonoBehaviour Build(bool two, int course, bool practice)
    {
        Engine.Reset();
        // The course reaches the game through PlayerPrefs under "course", written before the game
        // component exists.
        PlayerPrefs.SetInt("course", course);

        GameObject[] starts = new GameObject[18], targets = new GameObject[18], holes = new GameObject[18];
        for (int i = 0; i < 18; i++)
        {
            // Numbers are two digits, so i = 2 gives "03".
            string number = (i + 1).ToString("00");
            // Each hole sits 100 along x. For i = 2: start (200,0,0), target and hole trigger
            // (200,0,15), water (215,0,15) with radius 4.
            starts[i] = Place("HoleStart " + number, "HoleStart", new Vector3(i * 100, 0, 0));
            targets[i] = Place("HoleTarget " + number, "HoleTarget", new Vector3(i * 100, 0, 15));
            targets[i].AddComponent<MeshRenderer>();
            holes[i] = Place("Hole " + number, "Hole", new Vector3(i * 100, 0, 15));
            // The tags "Hole" and "OB" are what ballAttributes.OnTriggerEnter tests to tell the
            // hole from the water.
            holes[i].AddComponent<SphereCollider>().isTrigger = true;
            SphereCollider water = Place("Water " + number, "OB", new Vector3(i * 100 + 15, 0, 15)).AddComponent<SphereCollider>();
            water.isTrigger = true;
            water.radius = 4;
        }

        GameObject[] balls = new GameObject[two ? 2 : 1];
        for (int i = 0; i < balls.Length; i++)
        {
            balls[i] = Place("Ball " + (i + 1), "Player", Vector3.zero);
            // Only the first ball starts visible, with live physics and a collider. In two-player
            // mode the second starts hidden, kinematic and without collisions. Each ball gets a
            // MeshRenderer, which Ball reads for its colour.
            balls[i].AddComponent<MeshRenderer>().enabled = i == 0;
            balls[i].AddComponent<Rigidbody>().isKinematic = i > 0;
            balls[i].AddComponent<SphereCollider>().enabled = i == 0;
            balls[i].AddComponent<ballAttributes>();
        }

        GameObject host = new GameObject(two ? "TwoPlayer" : "SinglePlayer");
        host.AddComponent<AudioSource>();
        MonoBehaviour game = two ? host.AddComponent<TwoPlayer>() : host.AddComponent<SinglePlayer>();
        // Set skips names the class lacks, so fields present in only one of the two game classes
        // are simply left alone.
        Set(game, "ball", balls[0]);
        Set(game, "players", balls);
        Set(game, "currentPlayerGo", balls[0]);
        Set(game, "practiceMode", practice);
        Set(game, "holeStarts", starts);
        Set(game, "holeTargets", targets);
        Set(game, "holes", holes);
        Set(game, "aimBalls", new[] { new GameObject("aimBall 1"), new GameObject("aimBall 2") });
        // White, red, blue and yellow.
        Set(game, "ballColor", new[] { new Color(1, 1, 1), new Color(1, 0, 0), new Color(0, 0, 1), new Color(1, 1, 0) });
        // Runs after the Set calls so it never overwrites them. Each public instance field
        // declared on the game's own class that is still null gets a part made from its type and
        // name. Value-typed fields are never null and stay untouched.
        foreach (FieldInfo field in game.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly).Where(f => f.GetValue(game) == null))
        {
            field.SetValue(game, Part(field.FieldType, field.Name));
        }

        new GameObject("Menu").AddComponent<Menu>();
        new GameObject("UnityAdsInitializer").AddComponent<UnityAdsInitializer>();
        return game;
    }

    /// <summary>
    /// Creates a named, tagged object at the given position.
    /// </summary>
    private static GameObject Place(string name, string tag, Vector3 position)
    {
        GameObject part = new GameObject(name);
        part.tag = tag;
        part.transform.position = position;
        return part;
    }

    private static void Set(MonoBehaviour game, string name, object value)
    {
        // GetField(name) finds public fields only, and the null-conditional makes an absent field
        // a no-op.
        game.GetType().GetField(name)?.SetValue(game, value);
    }

    // What a field of the game names: a text, panel, camera or clip (arrays: three cameras, else one a hole)
    private static object Part(Type type, string name)
    {
        if (type.IsArray)
        {
            Type element = type.GetElementType();
            // Camera arrays get 3 elements and all other arrays get 18, one per hole. For example,
            // "cameras" yields "cameras 1" to "cameras 3".
            Array parts = Array.CreateInstance(element, element == typeof(Camera) ? 3 : 18);
            for (int i = 0; i < parts.Length; i++)
            {
                // GameObject elements are built as Text components, and their objects are stored,
                // so each carries a Text that Card can read.
                object part = Part(element == typeof(GameObject) ? typeof(Text) : element, name + " " + (i + 1));
                parts.SetValue(element == typeof(GameObject) ? ((Text)part).gameObject : part, i);
            }
            return parts;
        }
        if (type == typeof(AudioClip))
        {
            // The clip's name drops "Sound", so a field "hitSound" gives "hit".
            return new AudioClip { name = name.Replace("Sound", "") };
        }
        if (type == typeof(Material))
        {
            return new Material();
        }
        if (!typeof(UnityEngine.Object).IsAssignableFrom(type))
        {
            // Types outside UnityEngine.Object get null, so those fields stay null.
            return null;
        }
        GameObject gameObject = new GameObject(name);
        // Array elements are named with a number suffix and so never match hiddenAtStart; they
        // always start active.
        gameObject.SetActive(!hiddenAtStart.Contains(name));
        if (type == typeof(GameObject))
        {
            return gameObject;
        }
        // AddComponent is invoked generically because the component type is known only at run
        // time.
        return typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(type).Invoke(gameObject, null);
    }

    // wait SECONDS, or a button press: a public method of the game with its number, then one frame
    public static void Command(MonoBehaviour game, string line)
    {
        // Empty entries are dropped, so "  wait   2" gives ["wait","2"].
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // Only public instance methods declared on the game's own class match, so inherited
        // MonoBehaviour methods cannot be called.
        MethodInfo method = game.GetType().GetMethod(words[0], BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
        try
        {
            if (words[0] == "wait")
            {
                // Invariant culture makes "0.5" parse the same in any locale.
                Engine.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
            }
            else if (method == null)
            {
                Console.WriteLine("unknown command: " + words[0]);
            }
            else
            {
                // Each parameter takes the next word converted to its type, and extra words are
                // ignored. A missing word throws IndexOutOfRange and a non-number throws
                // FormatException. Frame runs only if the call did not throw.
                method.Invoke(game, method.GetParameters().Select((p, i) => Convert.ChangeType(words[i + 1], p.ParameterType, CultureInfo.InvariantCulture)).ToArray());
                Engine.Frame();
            }
        }
        catch (TargetInvocationException e)
        {
            Console.WriteLine("[exception] " + e.InnerException);
        }
        catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
        {
            Console.WriteLine("expected a number: " + line);
        }
    }

    // One line read from the scene: time, pars, hole, strokes, total(s), scorecard, active panels, camera, saved values, ball(s)
    public static string Status(MonoBehaviour game)
    {
        SinglePlayer single = game as SinglePlayer;
        TwoPlayer two = game as TwoPlayer;
        // The two classes name their fields differently, for example holeIntText against holeText.
        // TrimEnd drops the empty tail of a card, so "3,4,,," becomes "3,4".
        string scores = single != null
            ? "par " + string.Join(",", single.parTexts.Select(t => t.text)) + "=" + single.parTotalText.text + " hole " + single.holeIntText.text + " strokes " + single.strokeIntText.text + " total " + single.scoreTotalText.text
                + " card " + string.Join(",", single.scoreTexts.Select(t => t.text)).TrimEnd(',')
            : "par " + string.Join(",", two.parTexts.Select(t => t.text)) + "=" + two.parTotalText.text + " hole " + two.holeText.text + " player " + (two.currentPlayer + 1) + " strokes " + two.scoreText.text
                + " totals " + two.totalScoreText1.text + "/" + two.totalScoreText2.text
                + " card " + Card(two.scoretexts1) + " / " + Card(two.scoretexts2);
        // Every declared public GameObject field outside notPanels whose own active flag is set is
        // listed by field name.
        string panels = string.Join(",", game.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)
            .Where(f => f.FieldType == typeof(GameObject) && !notPanels.Contains(f.Name) && ((GameObject)f.GetValue(game)).activeSelf)
            .Select(f => f.Name));
        Camera[] cameras = single != null ? single.cameras : two.cameras;
        Camera menuCam = single != null ? single.menuCam : two.menuCam;
        // An active menu camera wins. Otherwise the first active camera's object name is used,
        // such as "cameras 2", or nothing if none is active.
        string camera = menuCam.gameObject.activeSelf ? "menu" : cameras.Where(c => c.gameObject.activeSelf).Select(c => c.gameObject.name).FirstOrDefault();
        GameObject[] balls = single != null ? new[] { single.ball } : two.players;
        // Lists every saved pair, including the course that Build stored.
        string saved = string.Join(" ", PlayerPrefs.prefs.Select(p => p.Key + "=" + p.Value));
        return string.Format(CultureInfo.InvariantCulture, "t={0:F2} {1} panels {2} camera {3} saved {4} {5}", Time.time, scores, panels, camera, saved,
            string.Join(" ", balls.Select(Ball)));
    }

    private static string Ball(GameObject ball)
    {
        // GetComponent<Renderer> finds the MeshRenderer that Build added. The heading is the y
        // rotation rounded to whole degrees.
        Color colour = ball.GetComponent<Renderer>().material.color;
        return string.Format(CultureInfo.InvariantCulture, "{0} {1} heading {2:F0} colour {3}/{4}/{5}",
            ball.name, ball.transform.position, ball.transform.eulerAngles.y, colour.r, colour.g, colour.b);
    }

    private static string Card(GameObject[] texts)
    {
        // Reads the Text that Part put on each element's object.
        return string.Join(",", texts.Select(t => t.GetComponent<Text>().text)).TrimEnd(',');
    }
}
