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

    /// <summary>
    /// The game in play brought, by the test's own calls, to all cards in their slots but the kings of
    /// Clubs and Diamonds, the Club face up alone in column 0 and the Diamond drawn from the deck.
    /// </summary>
    protected void NearlyFinished()
    {
        var all = Cards.setOpenColumnObjectNumber.SelectMany(c => c).Concat(Cards.topcornerObjectNumber)
            .Concat(Cards._submitList.SelectMany(s => s.submitChildList.Skip(1))).ToList();
        Cards._submitList.ForEach(s => s.submitChildList.RemoveRange(1, s.submitChildList.Count - 1));
        GameObject club = all.Single(c => c.name == "Card_13_Club"), diamond = all.Single(c => c.name == "Card_13_Diamond");
        foreach (GameObject back in Cards.setDisableCardObjectNumber.SelectMany(b => b)) UnityEngine.Object.Destroy(back);
        Cards.setDisableCardObjectNumber.ForEach(b => b.Clear());
        Cards.setOpenColumnObjectNumber.ForEach(c => c.Clear());
        Cards.topcornerObjectNumber.Clear();
        for (int n = 1; n <= 13; n++)
            foreach (string suit in Cards.suitOrderString)
            {
                GameObject card = all.Single(c => c.name == "Card_" + n + "_" + suit);
                if (card == club || card == diamond) continue;
                Cards._submitList[n - 1].submitChildList.Add(card);
                card.tag = CardState.Submitted.ToString();
                card.SetActive(true);
                card.transform.position = Cards._submitList[n - 1].submitChildList[0].transform.position;
            }
        for (int i = 0; i < 7; i++) Cards.openCardFirstObjectNumber[i] = null;
        Cards.setOpenColumnObjectNumber[0].Add(club);
        Cards.openCardFirstObjectNumber[0] = club;
        club.tag = CardState.Open.ToString();
        club.SetActive(true);
        club.transform.position = new Vector3(-3.65f, 0.42f, -7);
        Cards.topcornerObjectNumber.Add(diamond);
        diamond.tag = CardState.Deck.ToString();
        diamond.transform.position = Constants.deckOpenCardPosition;
        diamond.SetActive(false);
        Cards.resetOpenFirstObjectNumber();
        Do("wait 0.5");
    }

    /// <summary>From NearlyFinished, the last moves by input: the king of Clubs tapped, the Diamond drawn and dragged to slot K.</summary>
    protected void FinishGame()
    {
        Do("tap -3.65 0.42", "wait 1", "tap 3.62 2.35", "wait 1", "drag 2.27 2.35 2.46 4.30", "wait 3");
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
}
