/// <summary>
/// Card suit, card state and game mode enums; SetCharacter compares CardState names with tags.
/// </summary>
public enum CardType
{
	Default = 0,
	Spade,
	Heart,
	Club,
	Diamond
}

public enum CardState
{
	Untagged = 0,
	Open,
	Submitted,
	Deck,
	Hint,
	OpenCardHint,
	CardBack	
}

public enum GameMode
{
	ABCDMode,
	NumberMode
}
