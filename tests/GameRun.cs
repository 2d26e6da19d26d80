using System;
using System.IO;
using UnityEngine;
using Xunit;

// The scripts share static state (the picker's count, the SDK, the listener's volume, PlayerPrefs).
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the game as the host runs it: from its own PlayerPrefs, MainMenu first, a frame a line,
/// with the console captured; at the end the game ends, as the host ends it.
/// </summary>
public abstract class GameRun : IDisposable
{
    protected readonly GameHost host = new GameHost();
    protected readonly StringWriter output = new StringWriter();

    protected void Start(string prefs)
    {
        File.WriteAllText("PlayerPrefs.txt", prefs);
        Console.SetOut(output);
        host.LoadScene("MainMenu");
    }

    public void Dispose() { host.send("OnDestroy"); }

    protected void Frames(params string[] lines)
    {
        foreach (string line in lines)
            host.Frame(line);
    }

    protected GameObject Find(string name) { return host.objects.Find(o => o.name == name); }

    /// <summary>Whether the canvas or button of that name is enabled.</summary>
    protected bool Enabled(string name) { return Find(name).GetComponent<Behaviour>().enabled; }
}
