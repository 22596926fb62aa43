/*
 * Checks the start of the game. The title gives way to the main menu, and Play works only once the
 * menu is up. A fresh deal fills slots, columns and deck in the expected shape. Face-up cards show
 * the right rank text, colour and sprite. The first deal uses the tutorial layout and later deals
 * are shuffled.
 */
using System.Linq;
using IxlaVel.Gaming.Engine;
using UnityEngine;
using Xunit;

public class StartTests : GameTest
{
    [Fact]
    public void LaunchShowsTheMainMenuAfterTheTitle()
    {
        Launch();
        Do("wait 3");
        // The title lasts between 3 and 3.6 seconds before the main menu layer becomes current.
        Assert.NotEqual("Main Menu", GameEngine.CurrentLayer);
        Do("wait 0.6");
        Assert.Equal("Main Menu", GameEngine.CurrentLayer);
        Assert.Contains("PlayButton (0.00, 1.00", Host.Show());
    }

    [Fact]
    public void PlayDealsSlotsColumnsAndDeck_OnlyOnceTheMenuIsUp()
    {
        Launch();
        // A Play tap during the title is ignored; only a tap once the menu is up starts the game.
        Do("wait 1", "tap 0 1", "wait 3");
        Assert.Equal("Main Menu", GameEngine.CurrentLayer);
        Do("tap 0 1", "wait 2");
        Assert.Equal("Game Play", GameEngine.CurrentLayer);
        // Each of the 13 slots holds a single placeholder, showing A to K in order.
        Assert.Equal(new[] { "A", "2", "3", "4", "5", "6", "7", "8", "9", "10", "J", "Q", "K" },
            Cards._submitList.Select(s => s.submitChildList.Single().GetComponent<SetCharacter>().cardNumber.text));
        // Column i holds i + 1 cards, i of them face down, and only its top card is active.
        for (int i = 0; i < 7; i++)
        {
            Assert.Equal(i + 1, Cards.setOpenColumnObjectNumber[i].Count);
            Assert.Equal(i, Cards.setDisableCardObjectNumber[i].Count);
            Assert.Equal(new[] { Top(i) }, Cards.setOpenColumnObjectNumber[i].Where(c => c.activeSelf));
        }
        Assert.Equal(24, Cards.topcornerObjectNumber.Count);
        Assert.Contains("Card_", Output);
    }

    [Fact]
    public void FaceUpCardsShowRankColourAndSuitOrFace()
    {
        Deal();
        foreach (GameObject card in Cards.openCardFirstObjectNumber)
        {
            SetCharacter face = card.GetComponent<SetCharacter>();
            // Names read Card_<rank>_<suit>. Ranks 11 to 13 use a face sprite named after the face
            // and the suit, and other ranks use the suit's sprite. Hearts and diamonds are red.
            string[] parts = card.name.Split('_');
            int rank = int.Parse(parts[1]);
            Assert.Equal(new[] { "A", "2", "3", "4", "5", "6", "7", "8", "9", "10", "J", "Q", "K" }[rank - 1], face.cardNumber.text);
            bool red = parts[2] == "Heart" || parts[2] == "Diamond";
            Assert.Equal(red ? Color.red : Color.black, face.cardNumber.color);
            string[] faces = { "Jack", "Queen", "King" };
            Assert.Equal(rank > 10 ? "uiTex" + faces[rank - 11] + parts[2] : "uiTex" + parts[2], face.cardTypeRender.sprite.name);
        }
    }

    [Fact]
    public void TheFirstGameIsTheTutorialLayout_LaterGamesAreShuffled()
    {
        // With the tutorial not yet done the layout is fixed; two later deals differ in deck
        // order.
        Deal(tutorialDone: false);
        Assert.Equal("Card_13_Club", Top(1).name);
        Assert.Equal("Card_11_Club", Top(6).name);

        Host.Reset();
        Deal();
        string first = string.Join(",", Cards.topcornerObjectNumber.Select(c => c.name));
        Host.Reset();
        Deal();
        Assert.NotEqual(first, string.Join(",", Cards.topcornerObjectNumber.Select(c => c.name)));
    }
}
