/*
 * Plays the whole tutorial deal with scripted moves. It checks that all 16 steps report completion
 * and that continuing stores the tutorial as done. It then confirms play resumes with all 52 cards
 * present once each.
 */
using System.Linq;
using IxlaVel.Gaming.Engine;
using UnityEngine;
using Xunit;

public class TutorialTests : GameTest
{
    [Fact]
    public void TheTutorialIsPlayedThroughAndTheGameGoesOn()
    {
        Deal(tutorialDone: false);
        Do("tap 3.62 2.35", "wait 1", "drag 2.27 2.35 -2.43 0.30", "wait 1");
        Do("tap 1.23 -0.06", "wait 1");
        Assert.Equal("Card_5_Heart", Top(4).name);
        Do("tap -3.65 0.42", "wait 1.5", "tap 3.67 -0.30", "wait 1.5", "tap -2.43 0.9", "wait 1.5");
        foreach (string tap in new[] { "-2.43 0.42", "3.67 -0.18", "3.67 -0.06", "-1.21 0.18", "0.01 0.06", "1.23 -0.06",
            "3.67 0.06", "0.01 0.18", "0.01 0.30", "0.01 0.42", "-2.43 0.42" })
            Do("tap " + tap, "wait 1.5");
        // Each of the 16 steps logs "<n> Completed".
        for (int step = 0; step < 16; step++) Assert.Contains(step + " Completed", Output);
        Assert.Contains("Tap to Continue\nthe Game", ButtonScript.instance.taptoStart.GetComponent<TextMesh>().text);

        // Tapping to continue stores TutorialNumber 1 and hands input back to the game play layer.
        Do("tap 0 -4.5", "wait 1");
        Assert.Equal(1, PlayerPrefs.GetInt("TutorialNumber"));
        Assert.Equal("Game Play", GameEngine.CurrentLayer);
        Assert.Equal("Game Play", Play.openCardButtonNumber.Layer[0]);
        // The columns, the deck and the slots (skipping each slot's first child, its placeholder)
        // hold 52 distinct cards, so none was lost or doubled.
        var cards = Cards.setOpenColumnObjectNumber.SelectMany(c => c).Concat(Cards.topcornerObjectNumber)
            .Concat(Cards._submitList.SelectMany(s => s.submitChildList.Skip(1))).ToList();
        Assert.Equal(52, cards.Count);
        Assert.Equal(52, cards.Distinct().Count());
    }
}
