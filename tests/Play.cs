using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the game as the start does, with PlayerPrefs and saves in a folder of its own.
public abstract class Play : IDisposable
{
    /// <summary>
    /// A fresh Guid per test keeps each test's PlayerPrefs and saves apart from every other test's.
    /// </summary>
    protected readonly string dataPath = Path.Combine(Path.GetTempPath(), "flufftopia-tests", Guid.NewGuid().ToString());

    protected Play()
    {
        Program.Boot(dataPath);
        // A fixed seed makes random facts and their draws repeat from run to run.
        UnityEngine.Random.InitState(7);
    }

    public void Dispose()
    {
        if (Directory.Exists(dataPath))
            Directory.Delete(dataPath, true);
    }

    // Typed commands as a player gives them; no script may throw on the way.
    protected static void Run(params string[] commands)
    {
        foreach (string command in commands)
            Program.Run(command);
        // Only output lines starting with "error" fail the test, and the check runs after the
        // whole batch.
        Assert.DoesNotContain(Engine.output, line => line.StartsWith("error"));
    }

    protected static void Repeat(string command, int times)
    {
        Run(Enumerable.Repeat(command, times).ToArray());
    }

    protected static T Get<T>()
    {
        // First throws if no object carries the component.
        return Engine.objects.Select(o => o.GetComponent<T>()).First(c => c != null);
    }

    protected static GameObject Obj(string name)
    {
        return Scenes.Find(name);
    }

    protected static string Text(string name)
    {
        return Obj(name).GetComponent<Text>().text;
    }

    protected static string Sprite(string name)
    {
        return Obj(name).GetComponent<Image>().sprite?.name;
    }

    // Story mode from the main menu, with coins to spend.
    protected static Click Story(float gold = 0)
    {
        Run("StartMenuScript.StartStoryMode");
        // Set after the menu command, so it replaces whatever gold story mode starts with.
        Get<Click>().gold = gold;
        return Get<Click>();
    }
}
