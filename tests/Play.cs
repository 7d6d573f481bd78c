using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in's state is static and shared, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Drives the example's scenes with its own commands, as a player would.</summary>
public abstract class Play
{
    static Play() => Scenes.Register();

    protected static void Open(int buildIndex)
    {
        Host.Reset();
        Host.Load(buildIndex);
    }

    /// <summary>Opens a level and presses Play on its mission statement.</summary>
    protected static void Start(int buildIndex, int introFrames = 0, string platform = "WindowsEditor")
    {
        Open(buildIndex);
        Run("platform " + platform, "frames 1", "click MainCamera Btn_Play", "frames " + introFrames);
    }

    protected static void Run(params string[] commands)
    {
        foreach (string command in commands) Program.Run(command);
    }

    protected static string Output(params string[] commands)
    {
        TextWriter console = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        try { Run(commands); }
        finally { Console.SetOut(console); }
        return output.ToString();
    }

    protected static GameObject Obj(string path) => Host.Lookup(path);
    protected static T Get<T>(string path) => Host.Lookup(path).GetComponent<T>();
    protected static bool Active(string path) => Host.Lookup(path).activeInHierarchy;
}
