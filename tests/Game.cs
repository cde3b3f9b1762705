using System;
using System.IO;
using UnityEngine;
using Xunit;

// The tests share one static engine, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts at the example's menu, online, as a new player, and reads what the game prints.</summary>
public abstract class Game
{
    readonly StringWriter output = new StringWriter();

    protected Game()
    {
        Console.SetOut(output);
        Time.timeScale = 1;
        PlayerPrefs.SetInt(GameManager.GameAUDIO_, 0);
        PlayerPrefs.SetInt(GameManager.Game_MAX_LEVEL, 0);
        Host.Start();
    }

    protected string Printed => output.ToString();

    protected int Count(string printed) { return Printed.Split(printed).Length - 1; }

    protected static void Do(params string[] commands)
    {
        foreach (string command in commands) Host.Command(command);
    }

    /// <summary>Starts the level with the gun and lets its first frame run.</summary>
    protected static void Play(int level, int gun) { Do($"play {level} {gun}", "wait 0.1"); }

    /// <summary>Aims at the named object, fires and lets the shot land.</summary>
    protected static void Shoot(string name) { Do("aim " + name, "OnClickgun_fire", "wait 0.1"); }

    protected static bool Shown(string name) { return GameObject.Find(name) != null; }

    protected static bool HudShown => Shown("txttimner");

    protected static string Text(string name) { return GameObject.Find(name).GetComponent<UnityEngine.UI.Text>().text; }
}
