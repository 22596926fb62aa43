/*
 * Drives the end of a game through typed taps, drags and waits on the GameTest fixture. The tests
 * cover the last diamond ending the game and showing Game Over, the best-score rule fed straight
 * into setBestScoreNumber, and the Replay and Home buttons after a finished game. Each test starts
 * from Deal. NearlyFinished and FinishGame then bring the game to its last moves by direct edits
 * and by input.
 */
using System.Linq;
using IxlaVel.Gaming.Engine;
using UnityEngine;
using Xunit;

public class FinishTests : GameTest
{
    [Fact]
    public void TheLastDiamondEndsTheGame_KeepsTheBest_AndShowsGameOver()
    {
        Deal();
        NearlyFinished();
        ButtonScript.instance._score = 300;
        Do("tap -3.65 0.42", "wait 1");
        // The king of Clubs has gone to its slot, but the Diamond still waits in the deck, so the
        // game is not yet over.
        Assert.False(ButtonScript.instance.isGameComplete);
        Do("tap 3.62 2.35", "wait 1", "drag 2.27 2.35 2.46 4.30", "wait 3");
        Assert.True(ButtonScript.instance.isGameComplete);
        Assert.Equal("Game Over", GameEngine.CurrentLayer);
        Assert.True(ButtonScript.instance.gameOverScreen.activeSelf);
        Assert.False(ButtonScript.instance.gamePlayScreen.activeSelf);
        // From the score of 300 set above, the remaining moves must end at 320 over 3 moves, and
        // that pair becomes the stored best.
        Assert.Equal((320, 3), (PlayerPrefs.GetInt("BestScoreNumber"), PlayerPrefs.GetInt("BestMoveNumber")));
        Assert.Equal(new[] { "3", "320", "320", "3" }, new[] { ButtonScript.instance.goMovesDisplayText, ButtonScript.instance.goScoreDisplayText,
            ButtonScript.instance.goBestScoreDisplayText, ButtonScript.instance.goBestMovesDisplayText }.Select(t => t.text));
        Assert.Contains("[sound] GameCompleteParticles(Clone)", Output);
        Assert.Contains("review prompt shown", Output);
        Assert.Contains("interstitial shown", Output);
        Assert.Empty(Cards.setOpenColumnObjectNumber);
        Assert.Equal(0, Cards.cardContainerNumberObject.transform.childCount);
    }

    [Fact]
    public void ALaterGameIsTheBestOnlyWithAsHighAScoreAndNoMoreMoves()
    {
        Deal();
        ButtonScript script = ButtonScript.instance;
        // Each tuple is a game's score and moves, then the best expected after it; PlayerPrefs
        // keeps the best from one row to the next. 50/90 sets the first best. 40/80 keeps it,
        // since the score is lower even with fewer moves. 60/95 keeps it, since there are more
        // moves. 60/90 replaces it with a higher score and no more moves.
        foreach ((int score, int moves, int best, int bestMoves) in new[] { (50, 90, 50, 90), (40, 80, 50, 90), (60, 95, 50, 90), (60, 90, 60, 90) })
        {
            script._score = score;
            script._moves = moves;
            script.setBestScoreNumber(0, 0, "01:00");
            Assert.Equal((best, bestMoves), (PlayerPrefs.GetInt("BestScoreNumber"), PlayerPrefs.GetInt("BestMoveNumber")));
            Assert.Equal(best.ToString(), script.goBestScoreDisplayText.text);
        }
    }

    [Fact]
    public void ReplayDealsANewGame_HomeGoesToTheMenuFromWhichPlayStartsAnother()
    {
        Deal();
        NearlyFinished();
        FinishGame();
        // This taps Replay on the Game Over screen; a fresh deal puts 24 cards in the deck and 28
        // in the seven columns, all 52.
        Do("tap -2.5 -3", "wait 2");
        Assert.Equal("Game Play", GameEngine.CurrentLayer);
        Assert.Equal(24, Cards.topcornerObjectNumber.Count);
        Assert.Equal(28, Cards.setOpenColumnObjectNumber.Sum(c => c.Count));

        NearlyFinished();
        FinishGame();
        // This taps Home this time; tapping at 0 1 on the menu is Play, as Deal does it.
        Do("tap 0 -3", "wait 2");
        Assert.Equal("Main Menu", GameEngine.CurrentLayer);
        Assert.True(ButtonScript.instance.mainMenuScreen.activeSelf);
        Do("tap 0 1", "wait 2");
        Assert.Equal("Game Play", GameEngine.CurrentLayer);
        Assert.Equal(24, Cards.topcornerObjectNumber.Count);
    }
}
