// The start: plays Unity's part, building each scene in code and reading the commands of
// ../shared/JOBS.md, one a line; after each it prints what a player would see.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Host
{
    /// <summary>
    /// Order matters: Load hands these out as restartTable, moveButtons and winTable, and Status
    /// lists the active ones in this same order.
    /// </summary>
    static readonly string[] panels = { "RestartTable", "MoveButtons", "WinTable" };

    public static void Main()
    {
        Console.WriteLine(Start());
        for (string line; (line = Console.ReadLine()) != null;)
            Console.WriteLine(Do(line));
    }

    public static string Start()
    {
        // Invariant culture keeps float.Parse and the printed numbers on a dot decimal point, so
        // "run 0.02" reads the same on any machine.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        SceneManager.LoadScene("Menu");
        // LoadScene only marks the scene pending; "run 0" steps no frames, and Do then builds the
        // menu through Load and returns its status.
        return Do("run 0");
    }

    public static string Do(string line)
    {
        // Words are split on spaces with empties dropped; a blank line or a missing argument
        // throws inside the try below and comes back as a skipped line.
        var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        try
        {
            var o = w[0] is "click" or "hit" or "move" ? Find(w[1]) : null;
            if (w[0] == "click")
            {
                // Takes the first component with a public method of that name; words from w[3] on
                // are converted to its parameter types, so in "click Bus Rotate -1" the "-1"
                // becomes Rotate's argument.
                var c = o.components.Find(c => c.GetType().GetMethod(w[2]) != null) ?? throw new Exception("no method " + w[2]);
                var m = c.GetType().GetMethod(w[2]);
                m.Invoke(c, m.GetParameters().Select((p, i) => Convert.ChangeType(w[3 + i], p.ParameterType)).ToArray());
            }
            else if (w[0] == "key")
                Input.down = Enum.Parse<KeyCode>(w[1]);
            else if (w[0] == "hit")
            {
                // Both sides get OnCollisionEnter, the bus first, each told the other object.
                Send(Find("Bus"), "OnCollisionEnter", new Collision { gameObject = o });
                Send(o, "OnCollisionEnter", new Collision { gameObject = Find("Bus") });
            }
            else if (w[0] == "move")
            {
                // Three numbers set the position; six also set an Euler rotation, so "move Bus 0 3
                // 0 30 0 0" gives (0, 3, 0) turned 30 degrees about x.
                var v = w.Skip(2).Select(float.Parse).ToArray();
                o.transform.position = new Vector3(v[0], v[1], v[2]);
                if (v.Length > 3)
                    o.transform.rotation = Quaternion.Euler(v[3], v[4], v[5]);
            }
            else if (w[0] == "run")
                for (int frames = (int)Math.Round(float.Parse(w[1]) * 50); frames > 0; frames--)
                    Frame();
            else
                throw new Exception("unknown command " + w[0]);
            // Runs after every successful command, so a scene requested during it is built before
            // the status is read.
            Load();
            return Status();
        }
        catch (Exception e)
        {
            // Invoke wraps a thrown exception in its own, so the inner message is the one shown.
            return "skipped: " + (e.InnerException ?? e).Message;
        }
    }

    static GameObject Find(string name) =>
        SceneManager.objects.Find(o => o.name == name) ?? throw new Exception("no object " + name);

    static void Send(GameObject o, string message, params object[] args)
    {
        foreach (var c in o.components)
            c.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(c, args);
    }

    // FixedUpdate of every object, then Update, then the coroutines; a key is down for one frame.
    static void Frame()
    {
        // Each frame is a fixed 0.02 s scaled by timeScale; "run 0.1" rounds to 5 frames, and at
        // timeScale 0 frames still run but no time passes.
        Time.deltaTime = 0.02f * Time.timeScale;
        // The active set is taken once, so an object switched off during FixedUpdate still gets
        // this frame's Update.
        var active = SceneManager.objects.Where(o => o.activeSelf).ToList();
        active.ForEach(o => Send(o, "FixedUpdate"));
        active.ForEach(o => Send(o, "Update"));
        foreach (var b in active.SelectMany(o => o.components.OfType<MonoBehaviour>()))
            b.coroutines.RemoveAll(r => !(r.Current is WaitForSeconds s && (s.seconds -= Time.deltaTime) > 0) && !r.MoveNext());
        Input.down = 0;
    }

    // Builds the loaded scene with what the inspector would set, then calls Start.
    static void Load()
    {
        if (!SceneManager.pending)
            return;
        SceneManager.pending = false;
        SceneManager.objects.Clear();
        if (Application.loadedLevelName == "Menu")
            New("Menu").AddComponent<LoadLevelSelect>();
        else
        {
            var manager = New("Manager", "Manager").AddComponent<EventManager>();
            (manager.restartTable, manager.moveButtons, manager.winTable) = (New(panels[0], false), New(panels[1]), New(panels[2], false));
            manager.text = new UnityEngine.UI.Text();
            New("Bus", "Player").AddComponent<Rigidbody>().gameObject.AddComponent<BusController>();
            New("Camera").AddComponent<FollowCamera>().rotateSpeed = 5;
            var wall = New("Wall", "Wall").AddComponent<Wall>();
            (wall.strange, wall.eyes) = (1000, New("Eyes").transform);
            wall.transform.position = wall.eyes.position = new Vector3(0, 0, 100);
            New("Block").AddComponent<Rigidbody>().gameObject.AddComponent<RGBController>();
            New("Finish", "Finish");
            New("Jumper", "Jumper");
        }
        // A copy is iterated, so a Start that creates objects does not change the list mid-loop.
        SceneManager.objects.ToList().ForEach(o => Send(o, "Start"));
    }

    static GameObject New(string name, string tag = "Untagged") => new GameObject(name) { tag = tag };
    static GameObject New(string name, bool active) => new GameObject(name) { activeSelf = active };

    static string Status()
    {
        var s = Application.loadedLevelName + " | time x" + Time.timeScale;
        // The menu has no bus or manager to report, so its status stops at the level and time
        // scale.
        if (s.StartsWith("Menu"))
            return s;
        Transform bus = Find("Bus").transform, camera = Find("Camera").transform;
        var (body, block) = (Find("Bus").GetComponent<Rigidbody>(), Find("Block"));
        return $"{s} | {Find("Manager").GetComponent<EventManager>().text.text} | panels: {string.Join(", ", panels.Where(n => Find(n).activeSelf))}"
            + $" | bus {bus.position} {bus.eulerAngles} | camera {camera.position} {camera.eulerAngles} | force {body.force} torque {body.torque}"
            + $" | wall {Find("Wall").tag} | block {(block.GetComponent<Rigidbody>().isKinematic ? "kinematic" : "falling")}{(block.activeSelf ? "" : ", hidden")}";
    }
}
