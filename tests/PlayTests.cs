/*
 * Plays scripted taps and drags on a dealt board and checks the outcome of each move. The checks
 * cover the columns, the slots, the deck fan, the (score, moves) counts and the undo stack.
 * FixedDeal gives a known layout, and DeckFirst fixes which stock cards are drawn next, so exact
 * column strings can be asserted. Undo is checked against every kind of move, in reverse order,
 * until no steps remain.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PlayTests : GameTest
{
    /// <summary>
    /// Deck taps the stock and Undo taps the undo button, each given as a screen point for Do.
    /// </summary>
    const string Deck = "tap 3.62 2.35", Undo = "tap -2.5 -6.5";
    /// <summary>
    /// Columns() joins the columns from left to right with " | ", listing each one bottom to top. A
    /// '?' follows a face-down card, which is why 2_Spade and 1_Heart lose theirs once they are
    /// turned up.
    /// </summary>
    const string FixedColumns = "1_Spade | 1_Heart? 13_Club | 4_Heart? 13_Heart? 6_Spade | 7_Spade? 13_Spade? 9_Heart? 10_Spade"
        + " | 6_Heart? 12_Spade? 13_Diamond? 2_Spade? 5_Heart | 2_Club? 10_Diamond? 5_Diamond? 11_Spade? 7_Heart? 8_Spade"
        + " | 12_Club? 10_Heart? 6_Club? 9_Spade? 5_Spade? 1_Club? 11_Club";

    [Fact]
    public void TheDeckDrawsToAFanOfThree_TurnsToRefresh_AndRecycles()
    {
        Deal();
        // Twenty-four draws empty the stock. The fan keeps the last three cards at fixed x
        // positions, and only the top card keeps its collider. Each draw adds one undo step.
        for (int i = 0; i < 24; i++) Do(Deck, "wait 0.5");
        Assert.Equal(new[] { 1.21f, 1.74f, 2.27f }, Play.openDeckCardsNumber.Select(c => c.transform.position.x));
        Assert.Equal(new[] { false, false, true }, Play.openDeckCardsNumber.Select(c => c.GetComponent<BoxCollider>().enabled));
        Assert.Equal("uiTexRefresh", Play.deckSpriteRender.sprite.name);
        Assert.Equal(24, Play._undoStepNumber.Count);

        // The score is set to 150 so the cost of recycling shows. The 25th tap turns the waste
        // back and leaves (score, moves) at (50, 25). So the recycle costs 100 points, counts as a
        // move, and clears both the fan and the undo history.
        ButtonScript.instance._score = 150;
        Do(Deck, "wait 0.5");
        Assert.Equal((50, 25), Counts);
        Assert.Empty(Play.openDeckCardsNumber);
        Assert.Empty(Play._undoStepNumber);
        Assert.Equal("uiTexCardBack", Play.deckSpriteRender.sprite.name);
        // Twenty-four more draws and a second recycle take the remaining 50 points down to 0 and
        // no lower.
        for (int i = 0; i < 25; i++) Do(Deck, "wait 0.5");
        Assert.Equal(0, Counts.score);

        // Turning isThreeCards on in the middle of a game makes the very next draw show three
        // active cards.
        ButtonScript.instance.isThreeCards = true;
        Do(Deck, "wait 0.5");
        Assert.Equal(3, Play.openDeckCardsNumber.Count(c => c.activeSelf));
    }

    [Fact]
    public void ATapMovesToAFittingColumnOrSlot_FlipsTheCardBelow_OrShakesWithNoChange()
    {
        FixedDeal();
        // 13_Club has no fitting place, so this tap changes no column and plays the error sound.
        Do("tap -2.43 0.30", "wait 1");
        Assert.Equal(FixedColumns, Columns());
        Assert.Contains("[sound] Error", Output);

        Do("tap -3.65 0.42", "wait 1");
        Assert.Equal(1, Slot(1));
        Assert.Equal((10, 1), Counts);
        // Moving 5_Heart onto 6_Spade adds 5 points (10 to 15) and turns 2_Spade face up.
        // Substring(3) skips the now-empty first column and its separator.
        Do("tap 1.23 -0.06", "wait 1");
        Assert.StartsWith("1_Heart? 13_Club | 4_Heart? 13_Heart? 6_Spade 5_Heart | 7_Spade? 13_Spade? 9_Heart? 10_Spade | 6_Heart? 12_Spade? 13_Diamond? 2_Spade |",
            Columns().Substring(3));
        Assert.Equal((15, 2), Counts);
        // The king goes to the empty first column and turns up 1_Heart beneath it; after three
        // moves there are three undo steps.
        Do("tap -2.43 0.30", "wait 1");
        Assert.StartsWith("13_Club | 1_Heart |", Columns());
        Assert.Equal(3, Play._undoStepNumber.Count);
        Do("tap -2.43 0.42", "wait 1");
        Assert.StartsWith("13_Club |  | ", Columns());
        // Undo lifts the ace back out of its slot onto the second column.
        Do(Undo, "wait 1");
        Assert.StartsWith("13_Club | 1_Heart |", Columns());
    }

    [Fact]
    public void ADraggedCardLandsOnAFittingTop_SlotOrEmptyColumn_ElseGoesBack()
    {
        FixedDeal();
        // A drop on no target sends 5_Heart back to where it started, at z -7, and leaves every
        // column unchanged.
        Do("drag 1.23 -0.06 0 -3", "wait 1");
        Assert.Equal(FixedColumns, Columns());
        Assert.Equal(new Vector3(1.23f, -0.06f, -7).ToString(), Top(4).transform.position.ToString());

        Do("drag -3.65 0.42 -3.64 6.05", "wait 1", "drag -2.43 0.30 -3.65 0.42", "wait 1", "drag 1.23 -0.06 -1.21 0.18", "wait 1");
        Assert.Equal(1, Slot(1));
        Assert.StartsWith("13_Club | 1_Heart | 4_Heart? 13_Heart? 6_Spade 5_Heart | 7_Spade? 13_Spade? 9_Heart? 10_Spade | 6_Heart? 12_Spade? 13_Diamond? 2_Spade |", Columns());
        // Three accepted drags give 20 points over three moves.
        Assert.Equal((20, 3), Counts);
        // Two undos take back 5_Heart and the king, and turn 1_Heart face down again.
        Do(Undo, "wait 1", Undo, "wait 1");
        Assert.StartsWith(" | 1_Heart? 13_Club |", Columns());
    }

    [Fact]
    public void UndoTakesBackEachKindOfMove_OneATap_TillTheButtonIsOff()
    {
        FixedDeal();
        DeckFirst("Card_3_Heart", "Card_12_Diamond", "Card_3_Spade");
        Do(Deck, "wait 1", Deck, "wait 1", "tap 2.27 2.35", "wait 1");
        // 12_Diamond moves from the fan onto 13_Club for 5 points. The move count of three
        // includes both draws.
        Assert.Equal((5, 3), Counts);
        Do("tap -3.65 0.42", "wait 1", "tap 3.67 -0.30", "wait 1", "tap -2.43 0.9", "wait 1", Deck, "wait 1", "tap 2.27 2.35", "wait 1");
        Assert.StartsWith("13_Club 12_Diamond 11_Club | 1_Heart |", Columns());
        Assert.Equal(1, Slot(3));
        // Eight steps are recorded, so eight undos run back to the deal and a ninth does nothing.
        Assert.Equal(8, Play._undoStepNumber.Count);

        // Undoing the slot move returns 3_Spade to the end of the fan and re-enables only its
        // collider.
        Do(Undo, "wait 1");
        Assert.Equal(0, Slot(3));
        Assert.Equal("Card_3_Spade", Play.openDeckCardsNumber.Last().name);
        Assert.Equal(new[] { false, true }, Play.openDeckCardsNumber.Select(c => c.GetComponent<BoxCollider>().enabled));
        // These two undos take back the third draw and the stack's move to the empty column, which
        // turns 1_Heart face down again.
        Do(Undo, "wait 1", Undo, "wait 1");
        Assert.StartsWith(" | 1_Heart? 13_Club 12_Diamond 11_Club |", Columns());
        Do(Undo, "wait 1");
        Assert.EndsWith("1_Club? 11_Club", Columns());
        Do(Undo, "wait 1");
        Assert.StartsWith("1_Spade | 1_Heart? 13_Club 12_Diamond |", Columns());
        Assert.Equal(0, Slot(1));
        // Undoing the fan move restores the dealt columns and puts 12_Diamond back behind 3_Heart
        // in the fan.
        Do(Undo, "wait 1");
        Assert.Equal(FixedColumns, Columns());
        Assert.Equal(new[] { "Card_3_Heart", "Card_12_Diamond" }, Play.openDeckCardsNumber.Select(c => c.name));
        Do(Undo, "wait 1", Undo, "wait 1");
        Assert.Empty(Play.openDeckCardsNumber);
        int moves = Counts.moves;
        // With no steps left, Undo leaves the move count as it was.
        Do(Undo, "wait 1");
        Assert.Equal(moves, Counts.moves);
    }

    [Fact]
    public void UndoOfTheFourthDrawnCardFromItsSlot_ShiftsTheFanBack_AndKeepsTheWholeDeck()
    {
        FixedDeal();
        DeckFirst("Card_3_Heart", "Card_12_Diamond", "Card_4_Spade", "Card_3_Spade");
        // Four draws push 3_Heart out of the fan's three places.
        for (int i = 0; i < 4; i++) Do(Deck, "wait 1");
        Do("tap 2.27 2.35", "wait 1");
        Assert.Equal(1, Slot(3));
        // After the undo, the fan shifts back so 3_Spade sits third at the same x. The deck list
        // still holds all 24 cards, with 3_Heart first.
        Do(Undo, "wait 1");
        Assert.Equal(new[] { "Card_12_Diamond", "Card_4_Spade", "Card_3_Spade" }, Play.openDeckCardsNumber.Select(c => c.name));
        Assert.Equal(new[] { 1.21f, 1.74f, 2.27f }, Play.openDeckCardsNumber.Select(c => c.transform.position.x));
        Assert.Equal(24, Cards.topcornerObjectNumber.Count);
        Assert.Equal("Card_3_Heart", Cards.topcornerObjectNumber[0].name);
    }

    [Fact]
    public void InThreeCardModeADeckOfFewerThanThreeDealsNothing_AndTheBoardStillTakesTaps()
    {
        Deal();
        NearlyFinished();
        // The flag is set after a near-finished deal, so the draw runs with fewer than three cards
        // left. It shows nothing, and the next tap still plays a card to a slot.
        ButtonScript.instance.isThreeCards = true;
        Do(Deck, "wait 1", "tap -3.65 0.42", "wait 1");
        Assert.Empty(Play.openDeckCardsNumber);
        Assert.Equal(3, Slot(13));
    }

    [Fact]
    public void ColumnsTakeOneLowerOfTheOtherColour_SlotsFollowTheSuitOrder_EmptyColumnsTakeAKing()
    {
        FixedDeal();
        // checkCardTypeFunc is true for a red-black pair and false for two of one colour or for
        // Default.
        Assert.True(Play.checkCardTypeFunc("Spade", "Heart") && Play.checkCardTypeFunc("Diamond", "Club"));
        Assert.False(Play.checkCardTypeFunc("Spade", "Club") || Play.checkCardTypeFunc("Heart", "Diamond") || Play.checkCardTypeFunc("Default", "Heart"));
        Do("tap -3.65 0.42", "wait 1");
        // Once the first column is empty, 5_Heart is dragged to three places that refuse it. It
        // stays on top of the fifth column, and the first column stays empty.
        Do("drag 1.23 -0.06 0.01 0.06", "wait 1", "drag 1.23 -0.06 1.24 6.05", "wait 1", "drag 1.23 -0.06 -3.65 0.42", "wait 1");
        Assert.Equal("Card_5_Heart", Top(4).name);
        Assert.Equal(0, Slot(5));
        Assert.Null(Top(0));
        Do("drag 2.45 -0.18 -3.64 4.30", "wait 1");
        Assert.Equal(1, Slot(8));
    }

    [Fact]
    public void AKingDraggedFromTheFanToAnEmptyColumnIsUndoneBackToTheFan()
    {
        Deal();
        NearlyFinished();
        // A king drawn into the fan goes to the empty first column, and Undo returns it to the fan
        // as the fan's only card.
        Do("tap -3.65 0.42", "wait 1", Deck, "wait 1", "drag 2.27 2.35 -3.65 0.42", "wait 1");
        Assert.Equal("Card_13_Diamond", Top(0).name);
        Do(Undo, "wait 1");
        Assert.Null(Top(0));
        Assert.Equal("Card_13_Diamond", Play.openDeckCardsNumber.Single().name);
    }
}
