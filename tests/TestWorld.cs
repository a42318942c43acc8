using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using Yarn.Unity;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from a fresh engine world with its own save folder.</summary>
public abstract class TestWorld : IDisposable
{
    protected readonly string dataPath = Path.Combine(Path.GetTempPath(), "comic-tests-" + Guid.NewGuid().ToString("N"));
    protected string SaveFile => Path.Combine(dataPath, "playerInfo.dat");

    protected TestWorld()
    {
        Engine.Reset();
        Directory.CreateDirectory(dataPath);
        Application.persistentDataPath = dataPath;
        UnityEngine.Random.InitState(7);
    }

    /// <summary>An exception that the engine caught in any script fails the test.</summary>
    public void Dispose()
    {
        string[] errors = Engine.Errors.ToArray();
        Engine.Reset();
        Directory.Delete(dataPath, true);
        Assert.Empty(errors);
    }

    protected static GameManager Game => GameManager.Instance;

    /// <summary>Builds the first scene with the example's own code and runs its first frames.</summary>
    protected static void Boot(params string[] switches)
    {
        World.Boot(switches);
        Engine.RunFor(2);
    }

    /// <summary>Hands lines to the host as the player's or the dialogue's actions.</summary>
    protected static void Run(params string[] lines)
    {
        foreach (string line in lines) Host.Run(line);
    }

    protected static GameObject Named(string path) => GameObject.Find(path) ?? throw new ArgumentException("no active " + path);

    protected static bool Shown(string path) => GameObject.Find(path) != null;

    protected static string SpriteOf(string path) => Named(path).GetComponent<SpriteRenderer>().sprite?.name;

    protected static object Var(bool top, string name)
    {
        InMemoryVariableStorage storage = top ? Game.memStorageTop : Game.memStorageBottom;
        storage.TryGetValue(name, out object value);
        return value;
    }

    protected static int Count(string report) => Engine.Reports.Count(r => r == report);

    /// <summary>Makes both characters through the quick chooser and lands in the scene the switches pick.</summary>
    protected static void StartLife(params string[] switches)
    {
        Boot(switches.Append("testCharChoose").ToArray());
        Settings.Instance.oppDiffPercentage = 100;
        Run("type QuickName Alex", "click QuickOK", "<<wait 3>>");
    }

    protected static CharacterInfo MainChar => Game.topInfo.isMainChar ? Game.topInfo : Game.bottomInfo;
    protected static CharacterInfo OtherChar => Game.topInfo.isMainChar ? Game.bottomInfo : Game.topInfo;
}
