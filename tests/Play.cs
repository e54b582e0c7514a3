using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Boots the engine with fresh saved settings for each test and checks that no exception was counted.</summary>
public abstract class Play : IDisposable
{
    protected readonly string prefs = Path.Combine(Path.GetTempPath(), "cardgame-test-" + Guid.NewGuid() + ".txt");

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

    /// <summary>Loads a scene the way the scripts do (at the end of a frame) and plays until idle.</summary>
    protected static string Open(string scene) => Runner.Start(scene);

    /// <summary>Title, normal mode and the samurai: a new run on floor 1 of the map.</summary>
    protected static void NewRun(string fighter = "Samurai")
    {
        Runner.Start();
        Do("click NormalModeButton");
        Do("click " + fighter);
    }

    protected static string Text(string name) => GameObject.Find(name).GetComponent<Text>().text;

    protected static bool Shown(string name) => GameObject.Find(name) != null;

    protected static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();

    protected static CardObject[] Cards(string holder) =>
        GameObject.Find(holder).transform.Cast<Transform>().Select(t => t.GetComponent<CardObject>()).Where(c => c != null).ToArray();

    protected static int[] DeckNumbers() => Cards("MapDeck").Select(c => c.cardNumber).ToArray();
}
