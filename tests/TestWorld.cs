using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from a fresh engine world with its own save folder.</summary>
public abstract class TestWorld : IDisposable
{
    protected readonly string dataPath = Path.Combine(Path.GetTempPath(), "comic-tests-" + Guid.NewGuid().ToString("N"));

    protected TestWorld()
    {
        Engine.Reset();
        Directory.CreateDirectory(dataPath);
        Application.persistentDataPath = dataPath;
        UnityEngine.Random.InitState(7);
    }

    public void Dispose()
    {
        Engine.Reset();
        Directory.Delete(dataPath, true);
    }
}
