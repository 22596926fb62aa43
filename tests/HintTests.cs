/*
 * Drives a dealt game through scripted taps and waits, and checks two things: the hint sequence
 * and the labels across the top of play. Hint copies appear one at a time and leave the real cards
 * where they were. The score loses points as the game clock runs.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class HintTests : GameTest
{
    [Fact]
    public void HintSlidesACopyOfEachOpenMove_ThenATapClearsThem()
    {
        FixedDeal();
        string columns = Columns();
        // The hints come in a fixed order. Four cards go to their slots' placeholder cards, then
        // 5_Heart goes onto 6_Spade, and last the deck goes onto its dummy.
        Do("tap 0 -6.5", "wait 0.4");
        Assert.Equal(new[] { "Card_1_Spade", "Card_6_Spade", "Card_8_Spade", "Card_10_Spade", "Card_5_Heart", "Deck" },
            Play.hintMovementNumber.Select(h => h.origObject.name));
        Assert.Equal(new[] { "DefaultDisplay_1_Default", "DefaultDisplay_6_Default", "DefaultDisplay_8_Default", "DefaultDisplay_10_Default", "Card_6_Spade", "DummyDeck" },
            Play.hintMovementNumber.Select(h => h.destObject.name));
        // Copies are shown one at a time. After 1.3 seconds only the ace's clone is out, sitting
        // at its slot position with z -10. By 2 seconds that clone is gone, and the 6_Spade clone
        // appears a second later.
        Do("wait 0.9");
        GameObject copy = GameObject.FindGameObjectsWithTag("Hint").Single();
        Assert.Equal("Card_1_Spade(Clone)", copy.name);
        Assert.Equal(new Vector3(-3.64f, 6.05f, -10).ToString(), copy.transform.position.ToString());
        Do("wait 0.7");
        Assert.Empty(GameObject.FindGameObjectsWithTag("Hint"));
        Do("wait 1");
        Assert.Equal("Card_6_Spade(Clone)", GameObject.FindGameObjectsWithTag("Hint").Single().name);

        // A tap stops the sequence, destroys the clones and empties the list; matching the earlier
        // Columns() snapshot shows the hint never moved a real card.
        Do("tap 0 -3", "wait 0.1");
        Assert.Empty(GameObject.FindGameObjectsWithTag("Hint"));
        Assert.Empty(Play.hintMovementNumber);
        Assert.Equal(columns, Columns());
    }

    [Fact]
    public void TheLabelsFollowTheGame_AndTheClockCostsTwoPointsEveryTenSeconds()
    {
        FixedDeal();
        // The clock stays at 00:00 through three idle seconds, so it starts only with the first
        // move.
        Do("wait 3");
        Assert.Equal("00:00", ButtonScript.instance.gpTimerDisplayTextNumber.text);
        Do("tap -3.65 0.42", "wait 1");
        Assert.Equal(new[] { "1", "10", "10", "00:01" }, new[] { ButtonScript.instance.gpMovesDisplayTextNumber, ButtonScript.instance.gpScoreDisplayTextNumber,
            ButtonScript.instance.gpBestScoreDisplayTextNumber, ButtonScript.instance.gpTimerDisplayTextNumber }.Select(t => t.text));
        // The score falls by 2 every ten seconds: 10 at 00:01, 8 at 00:10, and at 00:50 it is 10 −
        // 5 × 2 = 0.
        Do("wait 9.1");
        Assert.Equal("00:10", ButtonScript.instance.gpTimerDisplayTextNumber.text);
        Assert.Equal("8", ButtonScript.instance.gpScoreDisplayTextNumber.text);
        Do("wait 40");
        Assert.Equal("00:50", ButtonScript.instance.gpTimerDisplayTextNumber.text);
        Assert.Equal(0, ButtonScript.instance._score);
    }
}
