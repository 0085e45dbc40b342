using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine is one for the whole program, as in Unity: the tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts the example on a fresh install and plays it with typed commands.</summary>
public abstract class GameTest
{
    readonly StringWriter output = new StringWriter();

    protected GameTest()
    {
        File.Delete(Engine.prefsFile);
        vGPGS_LoginScript.isConnected = false;
        Restart();
    }

    /// <summary>The program started again, with what it saved.</summary>
    protected void Restart()
    {
        Engine.Reset();
        Console.SetOut(output);
        Game.Start();
    }

    /// <summary>Types the commands and answers what the game printed since the last call.</summary>
    protected string Run(params string[] commands)
    {
        foreach (var command in commands) Game.Do(command);
        var printed = output.ToString();
        output.GetStringBuilder().Clear();
        return printed;
    }

    /// <summary>Picks career race n in the menu and loads it, with races up to completed unlocked.</summary>
    protected string Race(int race, int completed = 1)
    {
        PlayerPrefs.SetInt("COMPLETED_RACE", completed);
        return Run("click " + race + " CarrearRaceSelectionFunction", "click CarrearRaceSelection LoadCarrearRace");
    }

    protected static bool Shown(string name) { return Game.Named(name) != null; }
    protected static string Text(string name) { return Game.Named(name).GetComponent<Text>().text; }
    protected static float Fill(string name) { return Game.Named(name).GetComponent<Image>().fillAmount; }
    protected static int Pref(string key) { return PlayerPrefs.GetInt(key); }
    protected static string Scene() { return UnityEngine.SceneManagement.SceneManager.GetActiveScene().name; }
}
