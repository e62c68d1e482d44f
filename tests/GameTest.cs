// Test helper: every test starts the game afresh, from empty PlayerPrefs in a file of its own, with
// the example's scene builders, and drives it with the example's commands. Tests run one at a time,
// since the engine stand-in is static state.
using System;
using System.Collections.Generic;
using System.IO;
using Example;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest : IDisposable
{
    protected readonly List<string> Log = new List<string>();

    protected GameTest()
    {
        PlayerPrefs.FilePath = Path.Combine(AppContext.BaseDirectory, "playerprefs.json");
        Scenes.NewSession();
        Host.Output = Log.Add;
    }

    public void Dispose()
    {
        Host.Output = Console.WriteLine;
    }

    /// <summary>Loads a scene as the game does and runs its first frame.</summary>
    protected void Load(int scene)
    {
        Host.LoadScene(scene);
        Commands.Frame();
    }

    /// <summary>Runs example commands, one a line, and returns what they printed.</summary>
    protected string Run(params string[] lines)
    {
        List<string> output = new List<string>();
        foreach (string line in lines)
        {
            output.Add(Commands.Execute(line));
        }
        return string.Join("\n", output);
    }

    protected static T Find<T>() where T : UnityEngine.Object
    {
        return UnityEngine.Object.FindObjectOfType<T>();
    }

    /// <summary>No message, coroutine or command raised an exception (the log says which did).</summary>
    protected void AssertNoExceptions()
    {
        Assert.True(Host.ExceptionCount == 0, string.Join("\n", Log));
    }
}
