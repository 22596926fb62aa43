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

    /// <summary>The tutorial's fixed deal, played on as after "Tap to Continue": the deck shuffled, every card free.</summary>
    protected void FixedDeal()
    {
        Deal(tutorialDone: false);
        PlayerPrefs.SetInt("TutorialNumber", 1);
        Play.activeColliderTutorial();
        Do("wait 0.5");
    }

    /// <summary>Puts these cards, in this order, at the front of the deck.</summary>
    protected static void DeckFirst(params string[] names)
    {
        for (int i = names.Length - 1; i >= 0; i--)
        {
            GameObject card = Cards.topcornerObjectNumber.Single(c => c.name == names[i]);
            Cards.topcornerObjectNumber.Remove(card);
            Cards.topcornerObjectNumber.Insert(0, card);
        }
    }

    /// <summary>Each column's cards by name, a face-down one ending in "?".</summary>
    protected static string Columns() => string.Join(" | ", Cards.setOpenColumnObjectNumber.Select(c =>
        string.Join(" ", c.Select(card => card.name.Replace("Card_", "") + (card.activeSelf ? "" : "?")))));

    protected static int Slot(int number) => Cards._submitList[number - 1].submitChildList.Count - 1;

    protected static (int score, int moves) Counts => (ButtonScript.instance._score, ButtonScript.instance._moves);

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
