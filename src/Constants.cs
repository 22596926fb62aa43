/*
 * Holds fixed values shared across the game: card layout coordinates and offsets, tween timings,
 * score amounts and card-count numbers. All are static readonly fields, so they are set once when
 * the class initializes and cannot be reassigned. UnityEngine is imported only for the Vector3
 * field.
 */
using UnityEngine;

public static class Constants
{
    //SubmitCard position
    public static readonly float submitCardPosX = -3.64f;
    public static readonly float submitCardPosY = 6.05f;
    public static readonly float submitCardDiffX = 1.22f;
    /// <summary>
    /// submitCardDiffX and cardPosDiffX both hold 1.22, so changing one does not change the other.
    /// </summary>
    public static readonly float submitCardDiffY = 1.75f;

    //BottomCard position
    public static readonly float cardPosX = -3.65f;
    public static readonly float cardPosY = 0.42f;
    public static readonly float cardPosZ = 0f;
    public static readonly float cardPosDiffX = 1.22f;
    public static readonly float cardPosDiffY = 0.12f;
    public static readonly float cardPosDiffZ = 0.2f;

    //OpenCard position
    public static readonly float openCardFirstZ = -7f;
    public static readonly float openCardDiffY = 0.4f;

    public static readonly float tweenCardMovement = 0.2f;
    public static readonly float selectedCardTween = 0.2f;

    //DeckOpenCard position
    public static readonly Vector3 deckOpenCardPosition = new Vector3(3.62f, 2.35f, 1f);

    /// <summary>
    /// Both defaults are 27. Because they are readonly rather than const, they cannot be used as
    /// switch case labels or attribute arguments.
    /// </summary>
    public static readonly int submitDefaultValue1 = 27;
    public static readonly int submitDefaultValue2 = 27;

    public static readonly float hintInvokeTime = 3f;

    //different score constants
    public static readonly int openToSubmitScore = 10;
    public static readonly int deckToSubmitScore = 10;
    public static readonly int newCardOpenScore = 5;
    public static readonly int deckToOpenScore = 5;
    public static readonly int refreshDeck = 100;
    public static readonly int on10SecEmpty = 2;

    //cards
    public static readonly int numberCardSubmitMultiple = 15;
    public static readonly int lastCardValue = 13;
}
