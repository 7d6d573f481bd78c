// The start: does the host's part that Unity plays. It registers a builder for each build index,
// loads index 0, then runs the commands it reads from standard input, one a line.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program
{
    /// <summary>
    /// Builds scene 0 before any input is read. The loop stops at the end of standard input, where
    /// ReadLine gives null. Each line has its own try, so a bad number or a missing argument only
    /// prints "error: " with the message, and the run goes on.
    /// </summary>
    public static void Main()
    {
        Scenes.Register();
        Host.Load(0);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            try { Run(line); }
            catch (Exception e) { Console.WriteLine("error: " + e.Message); }
        }
    }

    /// <summary>
    /// Parsing uses the invariant culture, so "1.5" reads the same on any machine. Text that is not
    /// a number throws FormatException, which Main prints as an error.
    /// </summary>
    static float Number(string s) => float.Parse(s, CultureInfo.InvariantCulture);

    /// <summary>Runs one command line; an unknown command or object prints one line saying so.</summary>
    public static void Run(string line)
    {
        // Everything after '#' is dropped as a remark, and runs of spaces give no empty words. For
        // example, "place Van 0 0 40 # start" becomes [place, Van, 0, 0, 40].
        string[] a = line.Split('#')[0].Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (a.Length == 0) return;
        GameObject target = null, other = null;
        // The assignment inside the condition sets target. Lookup also matches inactive objects,
        // so a hidden dialog can still be named here.
        if (a.Length > 1 && new[] { "click", "enter", "stay", "exit", "hit", "collide", "part", "place", "show" }.Contains(a[0]) && (target = Host.Lookup(a[1])) == null)
        {
            Console.WriteLine("no object " + a[1]);
            return;
        }
        // The second object is optional. Without it, other and collider stay null, so the trigger
        // messages receive a null collider.
        if (new[] { "enter", "stay", "exit", "hit", "collide", "part" }.Contains(a[0]) && a.Length > 2 && (other = Host.Lookup(a[2])) == null)
        {
            Console.WriteLine("no object " + a[2]);
            return;
        }
        Collider collider = other?.GetComponent<Collider>();
        // A one-word line goes to default, so a bare "frames" is reported as unknown. "gizmos",
        // with or without more words, reaches default as well and is handled there.
        switch (a.Length > 1 ? a[0] : "")
        {
            case "frames": Host.Frames(int.Parse(a[1])); break;
            case "key": Host.Key(a[1]); break;
            case "mouse": Host.Mouse(Number(a[1]), Number(a[2]), a[3]); break;
            case "touch": Host.Touch(Number(a[1]), Number(a[2]), Enum.Parse<TouchPhase>(a[3], true)); break;
            case "platform": Host.Platform(Enum.Parse<RuntimePlatform>(a[1], true)); break;
            case "click":
                // The optional fourth word is read as an int, and otherwise as a bool. "click
                // Level1 Select 3" sends Select(3), "true" sends a bool, and any other word throws
                // FormatException.
                object[] args = a.Length < 4 ? new object[0]
                    : new object[] { int.TryParse(a[3], out int n) ? n : (object)bool.Parse(a[3]) };
                target.SendMessage(a[2], args);
                break;
            case "enter": target.SendMessage("OnTriggerEnter", collider); break;
            case "stay": target.SendMessage("OnTriggerStay", collider); break;
            case "exit": target.SendMessage("OnTriggerExit", collider); break;
            // The event objects carry only gameObject and collider; every other member keeps its
            // default.
            case "hit": target.SendMessage("OnControllerColliderHit", new ControllerColliderHit { gameObject = other, collider = collider }); break;
            case "collide": target.SendMessage("OnCollisionEnter", new Collision { gameObject = other, collider = collider }); break;
            case "part": target.SendMessage("OnCollisionExit", new Collision { gameObject = other, collider = collider }); break;
            case "place":
                target.transform.position = new Vector3(Number(a[2]), Number(a[3]), Number(a[4]));
                // The optional sixth value is a yaw in degrees. It replaces the whole rotation
                // with a turn about y alone.
                if (a.Length > 5) target.transform.rotation = Quaternion.Euler(0, Number(a[5]), 0);
                break;
            case "show": Show(target); break;
            default:
                if (a[0] == "gizmos")
                    foreach (GameObject g in Host.Objects) g.SendMessage("OnDrawGizmos");
                else Console.WriteLine("unknown command: " + line.Trim());
                break;
        }
    }

    /// <summary>
    /// Prints the object line, then one line per component other than Transform. Each of those
    /// lines lists the component's public instance fields (not its properties), with enabled first
    /// for Behaviours.
    /// </summary>
    static void Show(GameObject g)
    {
        Console.WriteLine(g.name + (g.activeInHierarchy ? " active" : " inactive") + " at " + g.transform.position
            + " turned " + g.transform.rotation.eulerAngles);
        foreach (Component c in g.GetComponents<Component>().Where(c => !(c is Transform)))
        {
            var fields = c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance).Select(f => f.Name + "=" + Text(f.GetValue(c)));
            if (c is Behaviour b) fields = fields.Prepend("enabled=" + b.enabled);
            Console.WriteLine("  " + c.GetType().Name + ": " + string.Join(" ", fields));
        }
    }

    /// <summary>
    /// Arrays are printed element by element through Text itself. Engine objects print as their
    /// name, so a reference field shows the name of the object it points at.
    /// </summary>
    static string Text(object value) =>
        value == null ? "null"
        : value is Array array ? "[" + string.Join(", ", array.Cast<object>().Select(Text)) + "]"
        : value is UnityEngine.Object asset ? asset.name
        : Convert.ToString(value, CultureInfo.InvariantCulture);
}
