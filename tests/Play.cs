using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Boots the engine with fresh saved settings for each test and checks that no exception was counted.</summary>
public abstract class Play : IDisposable
{
    readonly string prefs = Path.Combine(Path.GetTempPath(), "cardgame-test-" + Guid.NewGuid() + ".txt");

    protected Play()
    {
        PlayerPrefs.FilePath = prefs;
        Runner.Init();
    }

    public void Dispose()
    {
        Assert.Equal(0, Engine.ExceptionCount);
        File.Delete(prefs);
    }

    protected static string Do(string command) => Runner.Do(command);

    protected static string Text(string name) => GameObject.Find(name).GetComponent<Text>().text;

    protected static bool Shown(string name) => GameObject.Find(name) != null;
}
