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
    static Dictionary<Text, string> shown = new Dictionary<Text, string>();

    public static void Main(string[] args)
    {
        Boot(args.Length > 0 ? args[0] : null);
        Print();
        string line;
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
        Engine.buildOrder = Scenes.buildOrder;
        Engine.buildScene = Scenes.Build;
        UnityEngine.SceneManagement.SceneManager.LoadScene(0);
        Engine.Frame();
    }

    // One command, then its frame (or, for wait, its frames).
    public static void Run(string line)
    {
        string[] words = line.Trim().Split(' ', 2);
        string value = words.Length > 1 ? words[1].Trim() : null;
        try
        {
            if (words[0] == "wait")
            {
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
        Engine.Frame();
    }

    static void Activate(string name)
    {
        GameObject obj = Scenes.Find(name ?? "");
        if (obj == null)
            Console.WriteLine("no object " + name);
        else
            obj.SetActive(true);
    }

    static IEnumerable<MonoBehaviour> Scripts()
    {
        return Engine.objects.SelectMany(o => o.GetComponents<MonoBehaviour>());
    }

    // Calls a public method as the button or input field wired to it would.
    static void Call(string command, string value)
    {
        string[] names = command.Split('.', 2);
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
        ParameterInfo[] parameters = method.GetParameters();
        object[] args = parameters.Select(p => Convert(value, p.ParameterType)).ToArray();
        try
        {
            method.Invoke(target, args);
        }
        catch (TargetInvocationException e)
        {
            Console.WriteLine("error in " + command + ": " + e.InnerException.Message);
        }
    }

    static object Convert(string value, Type type)
    {
        if (type == typeof(GameObject))
            return Scenes.Find(value ?? "");
        if (type == typeof(string))
            return value ?? "";
        return System.Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
    }

    static void Help()
    {
        Console.WriteLine("commands: Type.Method [value], key Y|N|Escape, wait SECONDS, activate NAME, help, quit");
        foreach (Type type in Scripts().Select(b => b.GetType()).Distinct())
            foreach (MethodInfo method in type.GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
                if (!method.IsSpecialName && method.ReturnType == typeof(void) && method.GetParameters().Length <= 1)
                    Console.WriteLine("  " + type.Name + "." + method.Name + string.Concat(method.GetParameters().Select(p => " <" + p.Name + ">")));
    }

    // Prints the engine's lines, then every text that changed since it was last printed.
    static void Print()
    {
        foreach (string line in Engine.output)
            Console.WriteLine(line);
        Engine.output.Clear();
        Dictionary<Text, string> now = new Dictionary<Text, string>();
        foreach (Text text in Engine.objects.SelectMany(o => o.GetComponents<Text>()))
        {
            now[text] = text.text ?? "";
            if (now[text] != (shown.TryGetValue(text, out string before) ? before : ""))
                Console.WriteLine(text.gameObject.name + ": " + now[text]);
        }
        shown = now;
    }
}
