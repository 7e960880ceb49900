// The start: runs the game on the stand-in engine (stubs/UnityEngine) and reads one typed command a
// line from standard input, as DESIGN.md lists them. The game ends at quit or at the end of input.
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
    /// Parsing with the invariant culture means "0.5" reads as a half on any machine, whatever its
    /// decimal separator.
    /// </summary>
    static readonly CultureInfo Invariant = CultureInfo.InvariantCulture;

    public static void Main()
    {
        Start();
        // Engine.quit is checked before each read, so a command that quits the game stops the loop
        // without consuming further input.
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null) Command(line);
    }

    public static void Start() => Engine.Start(Scenes.Table);

    public static void Command(string line)
    {
        // Splitting into at most four words keeps the rest of the line in the last word, so "click
        // A B x y" gives an argument of "x y". A blank line gives no words and reaches case null.
        var words = line.Trim().Split(' ', 4, StringSplitOptions.RemoveEmptyEntries);
        // A missing word (index out of range), a bad number (format error) or a missing object or
        // method throws here and is printed as one error line, so the session goes on.
        try
        {
            switch (words.FirstOrDefault())
            {
                case null: break;
                case "frames":
                    // Runs up to N frames and stops early if a frame quits the game.
                    for (int i = int.Parse(words[1]); i > 0 && !Engine.quit; i--) Engine.Frame();
                    break;
                case "click": Click(words[1], words[2], words.Length > 3 ? words[3] : null); break;
                case "key": Input.SetKey(words[1], words[2] == "down"); break;
                case "mouse": Input.mousePosition = new Vector3(float.Parse(words[1], Invariant), float.Parse(words[2], Invariant), 0); break;
                case "type":
                    var field = On<InputField>(words[1]);
                    // The text is re-split from the line into at most three parts, so inner spaces
                    // survive: "type NameField Lil  Red" sets "Lil  Red". With no text the field
                    // becomes "".
                    if (field.interactable) field.text = string.Join(" ", line.Trim().Split(' ', 3).Skip(2));
                    else Console.WriteLine(words[1] + " is locked");
                    break;
                case "toggle":
                    var toggle = On<Toggle>(words[1]);
                    if (toggle.interactable) toggle.isOn = words[2] == "on";
                    else Console.WriteLine(words[1] + " is locked");
                    break;
                case "choose": On<Dropdown>(words[1]).value = int.Parse(words[2]); break;
                case "slide": On<Slider>(words[1]).value = float.Parse(words[2], Invariant); break;
                case "show": Show(); break;
                // The scene is only requested here. The first frame still runs the old scene with
                // isLoadingLevel true and builds the new one at its end. The second frame gives
                // the new scene its Start and first Update.
                case "load":
                    SceneManager.LoadScene(words[1]);
                    Engine.Frame();
                    Engine.Frame();
                    break;
                default: Console.WriteLine("unknown command: " + line); break;
            }
        }
        catch (Exception e)
        {
            Console.WriteLine($"error: {line}: {e.Message}");
        }
    }

    /// <summary>
    /// Only active objects are found. A missing object or one without T throws ArgumentException,
    /// which Command prints.
    /// </summary>
    static T On<T>(string name) where T : Component =>
        GameObject.Find(name)?.GetComponent<T>() ?? throw new ArgumentException("no active " + typeof(T).Name + " on " + name);

    // Presses the button wired to METHOD: calls it on the active TYPE component.
    static void Click(string type, string method, string arg)
    {
        // The first component in creation order whose class name matches is used. A disabled
        // behaviour is skipped, and a component that is not a Behaviour always counts as active.
        var target = Engine.Components.FirstOrDefault(c => c.GetType().Name == type && (!(c is Behaviour b) || b.enabled))
            ?? throw new ArgumentException("no active " + type);
        // The overload is picked by name and arity: none without an argument, one with it. If
        // nothing matches, First throws, and Command reports it.
        var call = target.GetType().GetMethods().First(m => m.Name == method && m.GetParameters().Length == (arg == null ? 0 : 1));
        // The text argument is converted to the parameter's type, so "3" becomes an int 3 for an
        // int parameter and stays a string for a string parameter.
        var args = arg == null ? null : new[] { Convert.ChangeType(arg, call.GetParameters()[0].ParameterType, Invariant) };
        try
        {
            // An exception inside the game's method arrives wrapped. It is unwrapped and printed
            // with the class and method, the same format Engine.Send uses.
            call.Invoke(target, args);
        }
        catch (TargetInvocationException e)
        {
            Console.WriteLine($"error: {e.InnerException.GetType().Name}: {e.InnerException.Message} ({type}.{method})");
        }
    }

    // Prints every active object that shows something, with what it shows: also where each moving
    // piece is, the cannon's angle and each sound's clip and volume.
    static void Show()
    {
        foreach (var c in Engine.Components)
        {
            // Engine.Components already leaves out inactive objects; this skips disabled
            // behaviours on active ones.
            if (c is Behaviour b && !b.enabled) continue;
            // Arms are tried in order and the first match wins. A component matching none, or an
            // AudioSource without a clip, gives null and prints nothing. Text colour is printed
            // only when it is not white.
            string shown = c switch
            {
                Text t => Quote(t.text) + (t.color.Equals(Color.white) ? "" : $" color {N(t.color.r)},{N(t.color.g)},{N(t.color.b)},{N(t.color.a)}"),
                InputField f => "input " + Quote(f.text) + (f.interactable ? "" : " locked"),
                Toggle t => "toggle " + (t.isOn ? "on" : "off") + (t.interactable ? "" : " locked"),
                Slider s => "slider " + N(s.value),
                Dropdown d => "dropdown " + Quote(d.captionText.text),
                Image i => "image " + (i.sprite ? i.sprite.name + " " : "") + "alpha " + N(i.color.a),
                Effect_MoveBy_A or PlayerMovements or WormMovements or Wheel_Rotation or EnemyBirdMovements or Projectile or DragLaunch or CoinRotation =>
                    (c is WormMovements ? c.tag + " " : "") + $"at {N(c.transform.position.x)},{N(c.transform.position.y)}",
                Cannon k => "angle " + N(k.transform.rotation.eulerAngles.z),
                AudioSource a when a.clip => $"sound {a.clip.name} volume {N(a.volume)}",
                _ => null
            };
            // Each component prints on its own line under its object's name, so an object with two
            // shown components, like Logo, appears twice.
            if (shown != null) Console.WriteLine($"{c.name}: {shown}");
        }
    }

    /// <summary>
    /// Carriage returns are dropped and newlines escaped so each entry stays on one output line:
    /// "a\r\nb" prints as "a\nb".
    /// </summary>
    static string Quote(string text) => "\"" + text.Replace("\r", "").Replace("\n", "\\n") + "\"";
    /// <summary>
    /// Prints at most two decimals with trailing zeros dropped: 1.5 gives "1.5", 2 gives "2", 0.333
    /// gives "0.33".
    /// </summary>
    static string N(float value) => value.ToString("0.##", Invariant);
}
