using System.Linq;
using IxlaVel.Gaming.Engine;
using UnityEngine;
using Xunit;

public class FinishTests : GameTest
{
    /// <summary>
    /// The game in play brought, by the test's own calls, to all cards in their slots but the kings of
    /// Clubs and Diamonds, the Club face up alone in column 0 and the Diamond drawn from the deck.
    /// </summary>
    void NearlyFinished()
    {
        var all = Cards.setOpenColumnObjectNumber.SelectMany(c => c).Concat(Cards.topcornerObjectNumber).ToList();
        GameObject club = all.Single(c => c.name == "Card_13_Club"), diamond = all.Single(c => c.name == "Card_13_Diamond");
        foreach (GameObject back in Cards.setDisableCardObjectNumber.SelectMany(b => b)) Object.Destroy(back);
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

    [Fact]
    public void TheLastDiamondEndsTheGame_KeepsTheBest_AndShowsGameOver()
    {
        Deal();
        NearlyFinished();
        ButtonScript.instance._score = 300;
        Do("tap -3.65 0.42", "wait 1");
        Assert.False(ButtonScript.instance.isGameComplete);
        Do("tap 3.62 2.35", "wait 1", "drag 2.27 2.35 2.46 4.30", "wait 3");
        Assert.True(ButtonScript.instance.isGameComplete);
        Assert.Equal("Game Over", GameEngine.CurrentLayer);
        Assert.True(ButtonScript.instance.gameOverScreen.activeSelf);
        Assert.False(ButtonScript.instance.gamePlayScreen.activeSelf);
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
        Do("tap -3.65 0.42", "wait 1", "tap 3.62 2.35", "wait 1", "drag 2.27 2.35 2.46 4.30", "wait 3");
        Do("tap -2.5 -3", "wait 2");
        Assert.Equal("Game Play", GameEngine.CurrentLayer);
        Assert.Equal(24, Cards.topcornerObjectNumber.Count);
        Assert.Equal(28, Cards.setOpenColumnObjectNumber.Sum(c => c.Count));

        NearlyFinished();
        Do("tap -3.65 0.42", "wait 1", "tap 3.62 2.35", "wait 1", "drag 2.27 2.35 2.46 4.30", "wait 3");
        Do("tap 0 -3", "wait 2");
        Assert.Equal("Main Menu", GameEngine.CurrentLayer);
        Assert.True(ButtonScript.instance.mainMenuScreen.activeSelf);
        Do("tap 0 1", "wait 2");
        Assert.Equal("Game Play", GameEngine.CurrentLayer);
        Assert.Equal(24, Cards.topcornerObjectNumber.Count);
    }
}
