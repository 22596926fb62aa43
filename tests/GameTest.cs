using System;
using System.IO;
using System.Linq;
using Game;
using IxlaVel.Gaming.Engine;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Builds the start's scene anew and feeds it typed commands as the start does.</summary>
public abstract class GameTest : IDisposable
{
    readonly StringWriter output = new StringWriter();
    readonly TextWriter console = Console.Out;

    protected GameTest()
    {
        Host.Reset();
        PlayerPrefs.DeleteAll();
        GameEngine.CurrentLayer = string.Empty;
        StoreScript.readytopurchase = true;
        StoreScript.connected = null;
        Console.SetOut(output);
    }

    public void Dispose() => Console.SetOut(console);

    /// <summary>The game as the start runs it; a player past the tutorial unless told otherwise.</summary>
    protected void Launch(bool tutorialDone = true)
    {
        if (tutorialDone) PlayerPrefs.SetInt("TutorialNumber", 1);
        Scene.Build();
        Host.Begin();
    }

    /// <summary>Launches, waits for the main menu and taps Play.</summary>
    protected void Deal(bool tutorialDone = true)
    {
        Launch(tutorialDone);
        Do("wait 4", "tap 0 1", "wait 2");
    }

    protected void Do(params string[] lines)
    {
        foreach (string line in lines) Program.Command(line);
    }

    protected string Output => output.ToString();

    protected static NumberCardManagerScript Cards => ButtonScript.instance._numberCardManagerScript;

    protected static NumberCardGamePlayScript Play => Cards.GetComponent<NumberCardGamePlayScript>();

    protected static GameObject Top(int column) => Cards.openCardFirstObjectNumber[column];

    /// <summary>"tap X Y" at the centre of an object.</summary>
    protected static string TapOn(GameObject go) => FormattableString.Invariant($"tap {go.transform.position.x} {go.transform.position.y}");

    protected static string DragTo(GameObject go, GameObject onto) => FormattableString.Invariant(
        $"drag {go.transform.position.x} {go.transform.position.y} {onto.transform.position.x} {onto.transform.position.y}");
}
