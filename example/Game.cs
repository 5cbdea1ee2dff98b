/*
 * The engine's side of the start: begins the game at scene 0 and runs the player's commands
 * (README, "How to play"): pressing buttons, setting Inspector values, running frames, entering
 * triggers, tilting the device, dragging the steering wheel and declining an ad.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Game
{
    /// <summary>
    /// DeclaredOnly limits each lookup to the members declared on one type, so Set climbs the base
    /// types itself. NonPublic lets it reach private Inspector fields as well as public ones.
    /// </summary>
    const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
    /// <summary>
    /// Every type from the assemblies that hold SceneController, Engine and Game. Find matches a
    /// bare class name against this list, so any script there can be named in a command.
    /// </summary>
    static readonly Type[] types = new[] { typeof(SceneController), typeof(Engine), typeof(Game) }.SelectMany(t => t.Assembly.GetTypes()).ToArray();

    public static void Start()
    {
        // Registering comes before the load so that LoadScene(0) finds a builder for index 0.
        Scenes.Register();
        Engine.Reset();
        SceneManager.LoadScene(0);
    }

    public static void Wait(float seconds)
    {
        // Seconds become whole frames, rounded, with at least one. If frameTime were 0.02, "wait
        // 1" would run 50 frames and "wait 0" would still run 1.
        for (int frames = Math.Max(1, (int)Math.Round(seconds / Engine.frameTime)); frames > 0; frames--)
            Engine.Frame();
    }

    /// <summary>Runs one command line; false once the player quits.</summary>
    public static bool Run(string line)
    {
        // RemoveEmptyEntries lets repeated spaces through, so "press  X" parses like "press X". A
        // blank line gives no words and returns before any echo.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return true;
        Console.WriteLine("> " + string.Join(" ", words));
        // A missing second or third word leaves arg or value null, which the handler then gets as
        // it is.
        string arg = words.Length > 1 ? words[1] : null, value = words.Length > 2 ? words[2] : null;
        try
        {
            switch (words[0])
            {
                case "press": Press(arg, words.Skip(2).ToArray()); break;
                case "set": Set(arg, value); break;
                case "wait": Wait(Number(arg)); break;
                case "show": Show(); break;
                case "trigger": Trigger(Active(arg), Active(value)); break;
                case "tilt": Input.acceleration = new Vector3(Number(arg), 0, 0); break;
                case "drag":
                    // Only an active, enabled wheel is found, so dragging fails while the wheel's
                    // UI is hidden.
                    SteeringWheel wheel = (SteeringWheel)Find("SteeringWheel").Item1;
                    wheel.OnDrag(Number(arg));
                    // The wheel is let go right after it turns, so later frames spring it back
                    // toward the centre.
                    wheel.OnPointerUp();
                    break;
                // Any word other than "decline" after ad clears the flag again.
                case "ad": ConsoliAds.Instance.declineNextRewardedVideo = arg == "decline"; break;
                case "quit": return false;
                default: throw new ArgumentException("Unknown command: " + words[0]);
            }
        }
        catch (Exception e)
        {
            // Method.Invoke wraps a thrown exception in TargetInvocationException, so the inner
            // message is the useful one. No error ends the run; only quit returns false.
            Console.WriteLine("Error: " + (e.InnerException ?? e).Message);
        }
        Debug.Flush();
        return true;
    }

    /// <summary>
    /// The invariant culture makes "0.5" parse with a dot on any machine. Bad text throws a
    /// FormatException, which Run reports.
    /// </summary>
    static float Number(string text) { return float.Parse(text, CultureInfo.InvariantCulture); }

    static object Convert(string text, Type type)
    {
        // Enums are parsed by member name; everything else goes through ChangeType, so "true"
        // becomes a bool and "3" an int.
        return type.IsEnum ? Enum.Parse(type, text) : System.Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
    }

    /// <summary>The first active, enabled component of the named type, and the member after the dot.</summary>
    static (Component, string) Find(string target)
    {
        // The target takes the form "Type.member"; a target without a dot gives an empty member
        // name.
        string[] parts = target.Split('.');
        Type type = types.FirstOrDefault(t => t.Name == parts[0] && typeof(Component).IsAssignableFrom(t))
            ?? throw new ArgumentException("Unknown component " + parts[0]);
        // Objects that are not active in the hierarchy are skipped, as is a disabled Behaviour. A
        // plain Component such as a Collider always counts. The c check drops objects without that
        // component.
        Component component = Engine.Objects.Where(g => g.activeInHierarchy).Select(g => g.GetComponent(type))
            .FirstOrDefault(c => c && (!(c is Behaviour b) || b.enabled))
            ?? throw new ArgumentException("No active " + parts[0]);
        return (component, parts.Length > 1 ? parts[1] : "");
    }

    /// <summary>Calls the method that takes these arguments; optional parameters left out keep their defaults.</summary>
    static void Press(string target, string[] args)
    {
        (Component component, string name) = Find(target);
        // The first public method with this name is chosen if it can take the argument count: at
        // least as many parameters as arguments, and no more required ones. Overloads are not
        // compared by type.
        MethodInfo method = component.GetType().GetMethods().FirstOrDefault(m => m.Name == name && m.GetParameters().Length >= args.Length
            && m.GetParameters().Count(p => !p.IsOptional) <= args.Length) ?? throw new ArgumentException("No button " + target);
        // Parameters past the given arguments take their DefaultValue. For example, args ["2"] on
        // M(int a, bool b = true) calls M(2, true).
        object[] values = method.GetParameters().Select((p, i) => i < args.Length ? Convert(args[i], p.ParameterType) : p.DefaultValue).ToArray();
        object result = method.Invoke(component, values);
        if (method.ReturnType != typeof(void)) Console.WriteLine(result);
    }

    static void Set(string target, string value)
    {
        (Component component, string name) = Find(target);
        // The walk starts at the concrete type, so a member on the derived class wins over one of
        // the same name on a base. Within one type, a field is tried before a property.
        for (Type t = component.GetType(); t != null; t = t.BaseType)
        {
            FieldInfo field = t.GetField(name, Members);
            PropertyInfo property = t.GetProperty(name, Members);
            if (field != null) { field.SetValue(component, Convert(value, field.FieldType)); return; }
            if (property != null) { property.SetValue(component, Convert(value, property.PropertyType)); return; }
        }
        throw new ArgumentException("No field " + target);
    }

    static GameObject Active(string name)
    {
        // The first object with this exact name that is active in the hierarchy is used; inactive
        // namesakes are ignored.
        return Engine.Objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy) ?? throw new ArgumentException("No active " + name);
    }

    /// <summary>The object enters the spot's trigger and stays in it for a frame.</summary>
    static void Trigger(GameObject other, GameObject spot)
    {
        // The object is moved onto the spot first, so handlers that read positions see it inside.
        other.transform.position = spot.transform.position;
        // This is null when the object has no Collider, and the handlers still receive it.
        Collider collider = other.GetComponent<Collider>();
        // Every script on the spot gets OnTriggerEnter before any gets OnTriggerStay. The activity
        // check is repeated for each send, so a spot that an enter handler deactivates gets no
        // stay.
        foreach (string message in new[] { "OnTriggerEnter", "OnTriggerStay" })
            foreach (MonoBehaviour m in spot.GetComponents<MonoBehaviour>())
                if (m && m.gameObject.activeInHierarchy) Engine.Send(m, message, collider);
    }

    static void Show()
    {
        // The roots are the objects without a parent. Each tree prints depth-first, indented two
        // spaces per level.
        foreach (GameObject root in Engine.Objects.Where(g => g.transform.parent is null).ToList())
            Show(root.transform, "");
        Console.WriteLine("PlayerPrefs: " + string.Join(", ", PlayerPrefs.Entries.Select(e => e.Key + "=" + e.Value)));
    }

    static void Show(Transform t, string indent)
    {
        // An inactive object hides its whole subtree from the listing.
        if (!t.gameObject.activeInHierarchy) return;
        Text text = t.GetComponent<Text>();
        Image image = t.GetComponent<Image>();
        Slider slider = t.GetComponent<Slider>();
        // A line reads like: Fill fill 0.50, with a quoted text for a Text and two decimals for an
        // image's fill or a slider's value.
        Console.WriteLine(indent + t.name + (text ? " \"" + text.text + "\"" : "") + (image ? " fill " + image.fillAmount.ToString("0.00") : "")
            + (slider ? " value " + slider.value.ToString("0.00") : ""));
        for (int i = 0; i < t.childCount; i++) Show(t.GetChild(i), indent + "  ");
    }
}
