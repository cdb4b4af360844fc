/*
 * Runs the game from the console. Boot clears the engine, hands it the scene list and builder from
 * Scenes, loads build index 0 and runs one frame. Each line read then goes to Run, which acts on
 * the command and always moves the game on by at least one frame (wait runs its own). Print
 * reports the engine's lines and any changes it finds. It finds them by comparing against two
 * dictionaries that it replaces on every call, so each change is printed once.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

// The start: does Unity's part for a player. It loads the scenes, runs frames on simulated time,
// takes typed commands and prints what changed.
public static class Program
{
    /// <summary>
    /// The last printed text or sprite name for each Text and Image. A component not in it counts
    /// as "", so a new component with empty text prints nothing.
    /// </summary>
    static Dictionary<Component, string> shown = new Dictionary<Component, string>();
    /// <summary>
    /// The activeSelf of each object as of the last Print. An object missing from it gets neither a
    /// shown nor a hidden line, so objects new since the last print are never announced this way.
    /// </summary>
    static Dictionary<GameObject, bool> active = new Dictionary<GameObject, bool>();

    public static void Main(string[] args)
    {
        Boot(args.Length > 0 ? args[0] : null);
        Print();
        string line;
        // The loop ends at end of input, at a line that is "quit", or once a script calls
        // Application.Quit. The quit flag is checked before the next read, so a quit during a
        // frame ends the loop without waiting for more input.
        while (!Engine.quit && (line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            Run(line);
            Print();
        }
    }

    // Starts at build index 0; dataPath, if given, is where PlayerPrefs and the save file are kept.
    public static void Boot(string dataPath)
    {
        Engine.Reset();
        if (dataPath != null)
            Application.persistentDataPath = dataPath;
        // These must be set before the load, because Engine.Load checks the scene name against
        // buildOrder and builds it through buildScene.
        Engine.buildOrder = Scenes.buildOrder;
        Engine.buildScene = Scenes.Build;
        UnityEngine.SceneManagement.SceneManager.LoadScene(0);
        Engine.Frame();
    }

    // One command, then its frame (or, for wait, its frames).
    public static void Run(string line)
    {
        // Splits into at most two parts, so the value keeps its inner spaces. "Click.Clicked"
        // gives a null value; "wait  0.5" gives " 0.5", which is trimmed to "0.5".
        string[] words = line.Trim().Split(' ', 2);
        string value = words.Length > 1 ? words[1].Trim() : null;
        try
        {
            if (words[0] == "wait")
            {
                // This returns before the shared frame at the end, because Engine.Wait runs its
                // own frames: "wait 0.5" runs round(0.5 / 0.02) = 25 frames. A missing value makes
                // float.Parse throw ArgumentNullException, which the catch below handles.
                Engine.Wait(float.Parse(value, CultureInfo.InvariantCulture));
                return;
            }
            if (words[0] == "key")
                Engine.Press(Enum.Parse<KeyCode>(value, true));
            else if (words[0] == "activate")
                Activate(value);
            else if (words[0] == "help")
                Help();
            else if (words[0].Contains('.'))
                Call(words[0], value);
            else if (words[0] != "")
                Console.WriteLine("unknown command: " + words[0] + " (help lists the commands)");
        }
        catch (Exception e) when (e is FormatException || e is ArgumentException || e is InvalidCastException || e is OverflowException)
        {
            Console.WriteLine("cannot read the value in: " + line.Trim());
        }
        // Every command other than wait, including unknown and unreadable ones, advances exactly
        // one frame.
        Engine.Frame();
    }

    static void Activate(string name)
    {
        // A bare "activate" gives a null name. It is turned into "" because Find's alias lookup
        // throws on a null key.
        GameObject obj = Scenes.Find(name ?? "");
        if (obj == null)
            Console.WriteLine("no object " + name);
        else
            obj.SetActive(true);
    }

    static IEnumerable<MonoBehaviour> Scripts()
    {
        // Walks Engine.objects in order, inactive objects included. Call rejects inactive targets
        // itself so it can say why.
        return Engine.objects.SelectMany(o => o.GetComponents<MonoBehaviour>());
    }

    // Calls a public method as the button or input field wired to it would.
    static void Call(string command, string value)
    {
        string[] names = command.Split('.', 2);
        // The first script whose type name matches exactly, with case, wins. The method must be a
        // public instance method; an empty method name, as in "Click.", finds nothing.
        MonoBehaviour target = Scripts().FirstOrDefault(b => b.GetType().Name == names[0]);
        MethodInfo method = target?.GetType().GetMethod(names[1], BindingFlags.Public | BindingFlags.Instance);
        if (method == null)
        {
            Console.WriteLine("no " + command + " in the loaded scenes (help lists them)");
            return;
        }
        if (!target.gameObject.activeSelf)
        {
            Console.WriteLine(names[0] + " is not active");
            return;
        }
        // A disabled or non-interactable button refuses the call, as a real click on it would do
        // nothing.
        Button button = target.GetComponent<Button>();
        if (button != null && (!button.enabled || !button.interactable))
        {
            Console.WriteLine(names[0] + " cannot be clicked now");
            return;
        }
        ParameterInfo[] parameters = method.GetParameters();
        // Every parameter gets the same value converted to its own type; parameterless methods
        // ignore the value. A conversion failure throws here and is reported by Run's catch.
        object[] args = parameters.Select(p => Convert(value, p.ParameterType)).ToArray();
        try
        {
            method.Invoke(target, args);
        }
        catch (TargetInvocationException e)
        {
            // An exception thrown inside the method is printed rather than passed on, so one
            // failing command does not end the loop.
            Console.WriteLine("error in " + command + ": " + e.InnerException.Message);
        }
    }

    static object Convert(string value, Type type)
    {
        if (type == typeof(GameObject))
            return Scenes.Find(value ?? "");
        if (type == typeof(string))
            return value ?? "";
        // Converts with the invariant culture, so "2.5" becomes 2.5f on any machine. A null value
        // for a number throws InvalidCastException, which Run's catch reports.
        return System.Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
    }

    static void Help()
    {
        Console.WriteLine("commands: Type.Method [value], key Y|N|Escape, wait SECONDS, activate NAME, help, quit");
        // Lists only methods Call can feed: public, declared on the script's own type, returning
        // void, with at most one parameter, and not property accessors.
        foreach (Type type in Scripts().Select(b => b.GetType()).Distinct())
            foreach (MethodInfo method in type.GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
                if (!method.IsSpecialName && method.ReturnType == typeof(void) && method.GetParameters().Length <= 1)
                    Console.WriteLine("  " + type.Name + "." + method.Name + string.Concat(method.GetParameters().Select(p => " <" + p.Name + ">")));
    }

    // Prints the engine's lines, then each object switched on or off and every text and picture that
    // changed since it was last printed. Objects a scene load makes or removes go with its scene line.
    static void Print()
    {
        // Checked before the output is cleared. A scene line means objects that vanished went with
        // the load and need no hidden lines.
        bool loaded = Engine.output.Any(line => line.StartsWith("scene: "));
        foreach (string line in Engine.output)
            Console.WriteLine(line);
        Engine.output.Clear();
        Dictionary<Component, string> now = new Dictionary<Component, string>();
        Dictionary<GameObject, bool> nowActive = new Dictionary<GameObject, bool>();
        foreach (GameObject obj in Engine.objects)
        {
            nowActive[obj] = obj.activeSelf;
            // Only objects seen at the last print whose flag changed are reported.
            if (active.TryGetValue(obj, out bool was) && was != obj.activeSelf)
                Console.WriteLine((obj.activeSelf ? "shown: " : "hidden: ") + obj.name);
            foreach (Text text in obj.GetComponents<Text>())
                Changed(text, text.text ?? "", "", now);
            foreach (Image image in obj.GetComponents<Image>())
                Changed(image, image.sprite?.name ?? "", "picture ", now);
        }
        if (!loaded)
            foreach (GameObject obj in active.Keys.Where(o => active[o] && !nowActive.ContainsKey(o)))
                Console.WriteLine("hidden: " + obj.name);
        // Both maps are replaced rather than merged, so components and objects that no longer
        // exist drop out of the next comparison.
        shown = now;
        active = nowActive;
    }

    static void Changed(Component component, string value, string prefix, Dictionary<Component, string> now)
    {
        now[component] = value;
        // An unseen component compares against "". For example, a new Text showing "Fluffcoins: 0"
        // prints, while a Text whose text is null prints nothing.
        if (value != (shown.TryGetValue(component, out string before) ? before : ""))
            Console.WriteLine(component.gameObject.name + ": " + prefix + value);
    }
}
