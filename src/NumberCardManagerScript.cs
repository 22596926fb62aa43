/*
 * Builds and tracks a seven-column card layout. startGame resets scores through ButtonScript,
 * creates a row of submit placeholders and one card per suit and value, and deals seven columns of
 * growing length, with card backs over all but each column's last card. The remaining cards go to
 * the deck list. The column lists, their parallel card-back lists, the per-column open card and an
 * invisible per-column placeholder are shared state that the public helpers read and update as
 * cards are grouped, moved, revealed and submitted. NumberCardGamePlayScript is started only after
 * this layout is complete.
 */
using UnityEngine;
using System.Collections.Generic;
using IxlaVel.Gaming.Engine;

public class NumberCardManagerScript : MonoBehaviour
{

	
	/// <summary>
	/// Parent of every dealt card and of the card backs created during the deal;
	/// DestroyAllCardObject empties it.
	/// </summary>
	public GameObject cardContainerNumberObject;
	/// <summary>
	/// Parent of the submit placeholders created in startGame.
	/// </summary>
	public GameObject submitCardContainer;
	/// <summary>
	/// Prefab for the card backs laid over face-down cards and for the invisible per-column
	/// placeholders.
	/// </summary>
	public GameObject instantiateNumberCardBack;
	/// <summary>
	/// Parent of the per-column placeholders stored in lastDisableCardNumber.
	/// </summary>
	public GameObject lastDisableCardHolder;
	public GameObject submitPrefab;
	public GameObject cardPrefab;
	public GameObject Default1;
	public GameObject Default2;
	public GameObject Default3;
	
	/// <summary>
	/// Working list of every created card in deal order; it is shuffled only when the
	/// TutorialNumber preference is 1, and it is cleared once dealt.
	/// </summary>
	[Space(20)]
	public List<GameObject> cardContainerNumberTemp;
	/// <summary>
	/// One entry per column holding that column's face-up last card, or null once the column is
	/// empty.
	/// </summary>
	public List<GameObject> openCardFirstObjectNumber;
	/// <summary>
	/// Per column, the card backs still covering face-down cards; back k lies over card k of the
	/// same column, and openCardfromColumn compares the two list counts to decide whether a
	/// column's top card is face-down.
	/// </summary>
	public List<List<GameObject>> setDisableCardObjectNumber;
	/// <summary>
	/// Per column, every real card from the bottom face-down one to the last face-up one, in
	/// stacking order; startGame builds this at runtime.
	/// </summary>
	public List<List<GameObject>> setOpenColumnObjectNumber;
	/// <summary>
	/// Cards left in the deck after the deal, all placed at Constants.deckOpenCardPosition.
	/// </summary>
	public List<GameObject> topcornerObjectNumber;
	/// <summary>
	/// One invisible card back per column; openCardfromColumn and resetOpenFirstObjectNumber enable
	/// its collider when the column has no open card, and resetOpenFirstObjectNumber disables it
	/// otherwise.
	/// </summary>
	public List<GameObject> lastDisableCardNumber;
	
	
	/// <summary>
	/// suitOrderObject and suitOrderString are parallel lists: startGame gives renderer j the
	/// sprite of the suit named by string j.
	/// </summary>
	[Space(20)]
	public List<SpriteRenderer> suitOrderObject;
	public List<string> suitOrderString;
	/// <summary>
	/// Copy of suitOrderString with "Default" at index 0, so each suit's index here is one higher
	/// than in suitOrderString.
	/// </summary>
	public List<string> suitOrderStringCheck;
	
	[Space(20)]
	public Sprite spadeSprite;
	public Sprite heartSprite;
	public Sprite clubSprite;
	public Sprite diamondSprite;
	
	

	
	/// <summary>
	/// One entry per card value; entry k - 1 belongs to value k and starts with that value's
	/// placeholder.
	/// </summary>
	[Space(20)]
	public List<SubmiData> _submitList;
	
	
	
	/// <summary>
	/// During the deal, the index of the face-up slot in the current column, which equals the
	/// column number.
	/// </summary>
	private int cardOpenSpot;
	/// <summary>
	/// Index in cardContainerNumberTemp of the next card to deal; it reaches 28 after the seven
	/// columns.
	/// </summary>
	private int cardCount;
	/// <summary>
	/// Running deal position: X advances once per column, while Y and Z are reset per column and
	/// stepped per card.
	/// </summary>
	private float cardPosX;
	private float cardPosY;
	private float cardPosZ;
	/// <summary>
	/// Starting world positions recorded by groupObjects, in column order from the selected card
	/// onward.
	/// </summary>
	public List<Vector3> groupPosition;
	
	
	/// <summary>
	/// Rebuilds the table from scratch; the other methods index the lists filled here, so this must
	/// run first.
	/// </summary>
	public void startGame()
	{
		StoreScript.AdMobRequestInterstitial("ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX");

		// Resets the shared state on the ButtonScript singleton, then refreshes its display with
		// zeros and a zero timer.
		ButtonScript.instance.isGameComplete 		= 		false;
		ButtonScript.instance.isPause				= 		false;
		ButtonScript.instance._score				= 		0;
		ButtonScript.instance._moves				= 		0;
		
		
		
		ButtonScript.instance.moveCountnScoreNumber(0,0);
		ButtonScript.instance.timerTextDisplayNumber("00:00");
		
		
		openCardFirstObjectNumber 		= 		new List<GameObject>();
		cardContainerNumberTemp 		= 		new List<GameObject>();
		setDisableCardObjectNumber 		= 		new List<List<GameObject>>();
		setOpenColumnObjectNumber 		= 		new List<List<GameObject>>();
		lastDisableCardNumber 			= 		new List<GameObject>();
		suitOrderStringCheck			= 		new List<string>();
		_submitList						= 		new List<SubmiData>();

		
		// The copy is taken before "Default" is inserted, so suitOrderString itself never gains
		// the extra entry.
		suitOrderStringCheck.AddRange(suitOrderString);

		for (int j = 0; j < this.suitOrderString.Count; j++)
		{

			// A string that names no suit leaves that renderer's sprite unchanged.
			if (suitOrderString[j] == CardType.Spade.ToString())
				suitOrderObject[j].sprite = this.spadeSprite;
			else if (suitOrderString[j] == CardType.Heart.ToString())
				suitOrderObject[j].sprite = this.heartSprite;
			else if (suitOrderString[j] == CardType.Club.ToString())
				suitOrderObject[j].sprite = this.clubSprite;
			else if (suitOrderString[j] == CardType.Diamond.ToString())
				suitOrderObject[j].sprite = this.diamondSprite;
		}
		
		// With "Default" at index 0, getIndexFromSuitOrder returns 0 for it and a suit's position
		// plus one otherwise; with Spade first in suitOrderString, Spade gives 1.
		suitOrderStringCheck.Insert(0,"Default");

			
			
			float submitCardPosX = Constants.submitCardPosX ;
			float submitCardPosY = Constants.submitCardPosY ;
			
			string cardType = CardType.Default.ToString();
			
			//card Number from 1 to 13
			for (int submitCard = 1; submitCard <= Constants.lastCardValue; submitCard++)
			{
				
				
				// One placeholder per card value; after the seventh, X returns to the start and Y
				// drops one row, so 13 values give rows of 7 and 6.
				GameObject submitObject = Instantiate(this.submitPrefab, new Vector3(submitCardPosX, submitCardPosY, -7.0f), Quaternion.identity) as GameObject;
				
				
				submitObject.name = "DefaultDisplay_" + submitCard + "_" + cardType;
				
				
				submitCardPosX += Constants.submitCardDiffX;
				
				if (submitCard == 7)
				{
					submitCardPosX = Constants.submitCardPosX;
					submitCardPosY -= Constants.submitCardDiffY;
				}
				
				
				submitObject.tag = CardState.Submitted.ToString();
				submitObject.transform.parent = this.submitCardContainer.transform;

				// A new SubmiData is added per placeholder, so _submitList[submitCard - 1] is the
				// entry just created and the placeholder becomes its first element.
				_submitList.Add(new SubmiData());

				_submitList[submitCard - 1].submitChildList.Add(submitObject);

			}
			
			string suitCardTypeString = string.Empty;
			
			
			// Cards are first laid in a row at y = -1; these positions are temporary, because the
			// deal and deck loops move every card.
			submitCardPosX = Constants.submitCardPosX;

			
			
			// Creates the cards suit by suit, with values 1 to Constants.lastCardValue, named
			// Card_value_suit; 13 values across 4 suits give 52 cards.
			for (int suiltCardType = 1; suiltCardType <= 4; suiltCardType++)
			{
				
				if (suiltCardType == 1)
					suitCardTypeString = CardType.Spade.ToString();
				else if (suiltCardType == 2)
					suitCardTypeString = CardType.Heart.ToString();
				else if (suiltCardType == 3)
					suitCardTypeString = CardType.Club.ToString();
				else if (suiltCardType == 4)
					suitCardTypeString = CardType.Diamond.ToString();
				
				
				
				for (int cardTempNumber = 1; cardTempNumber <= Constants.lastCardValue; cardTempNumber++)
				{
					
					GameObject cardSuitObject = Instantiate(this.cardPrefab, new Vector3(submitCardPosX, -1.0f, -7.0f), Quaternion.identity) as GameObject;
					cardSuitObject.name = "Card_" + cardTempNumber + "_" + suitCardTypeString;
					
					
					
					submitCardPosX += Constants.submitCardDiffX;
					
					cardSuitObject.transform.parent = this.cardContainerNumberObject.transform;
					
					cardContainerNumberTemp.Add(cardSuitObject);
				}
				
			}
			// Only a TutorialNumber of 1 shuffles; any other value keeps creation order, which
			// setCardsForTutorial then rearranges into a fixed layout.
			if (PlayerPrefs.GetInt("TutorialNumber") == 1)
			{
				Debug.Log("Shuffle");
				GameEngine.Shuffle(cardContainerNumberTemp);	
			}
			
			
			
			

			
			cardOpenSpot = 0;
			cardCount = 0;
			
			cardPosX = Constants.cardPosX;
			
			// Column j receives j + 1 cards, j of them face-down and one face-up, consuming 1 + 2
			// + ... + 7 = 28 cards.
			for (int j = 0; j < 7; j++)
			{
				
				cardPosY = Constants.cardPosY;
				
				cardPosZ = Constants.cardPosZ;
				
				List<GameObject> defaultRowVisiableCard = new List<GameObject>();
				List<GameObject> defaultRowDisableCard = new List<GameObject>();
				
				
				
				
				
				
				
				for (int i = 0; i <= cardOpenSpot; i++)
				{
					//Visible Card
					GameObject defaultCardBackInstance;
					
					// The column's last slot is the face-up card: it is activated, tagged Open and
					// recorded as the column's open card, with no back.
					if (i == cardOpenSpot)
					{
						defaultCardBackInstance = null;
						cardContainerNumberTemp[cardCount].transform.position = new Vector3(cardPosX, cardPosY, cardPosZ);
						cardContainerNumberTemp[cardCount].SetActive(true);
						
						openCardFirstObjectNumber.Add(cardContainerNumberTemp[cardCount]);

						cardContainerNumberTemp[cardCount].tag = CardState.Open.ToString();
						
					}
					else
					{
						// Face-down slots get a card back at the same position; the real card is
						// moved there but not activated here.
						defaultCardBackInstance = Instantiate(instantiateNumberCardBack, new Vector3(cardPosX, cardPosY, cardPosZ), Quaternion.identity) as GameObject;
						
						cardContainerNumberTemp[cardCount].transform.position = new Vector3(cardPosX, cardPosY, cardPosZ);
						
					}		
					
					// Face-up and face-down real cards both go into the column list, so for
					// face-down slots its indices line up with the back list.
					defaultRowVisiableCard.Add(cardContainerNumberTemp[cardCount]);
					
					if (defaultCardBackInstance != null)
					{
						defaultRowDisableCard.Add(defaultCardBackInstance);
						defaultCardBackInstance.transform.parent = this.cardContainerNumberObject.transform;
					}
					
					// Each following card sits lower by cardPosDiffY, at a depth reduced by
					// cardPosDiffZ.
					cardPosY -= Constants.cardPosDiffY;
					cardPosZ -= Constants.cardPosDiffZ;
					
					cardCount++;
					
				}
				
				
				setOpenColumnObjectNumber.Add(defaultRowVisiableCard);
				setDisableCardObjectNumber.Add(defaultRowDisableCard);
				
				
				cardPosX += Constants.cardPosDiffX;
				cardOpenSpot++;
			}
			
			
			

			
			// Show Topcorner in Block First \\ Begin \\
			for (int i = cardCount; i < cardContainerNumberTemp.Count; i++)
			{
				//Filling the open sorting block with the cards left in deck
				topcornerObjectNumber.Add(cardContainerNumberTemp[i]);
				// Every card after the 28 dealt ones goes to the deck list, tagged Deck and
				// stacked at one local position under the container; 52 cards leave 24 here.
				cardContainerNumberTemp[i].tag 					= 		CardState.Deck.ToString();
				cardContainerNumberTemp[i].transform.localPosition 	= 		Constants.deckOpenCardPosition;

			}
			
			
			// Only the working list is emptied; the card objects stay under
			// cardContainerNumberObject.
			cardContainerNumberTemp.Clear();
			// Show Topcorner in Block First \\ End \\
			
			
			// Instantiate Disable Open Card object \\ Begin \\
			for (int i = 0; i < openCardFirstObjectNumber.Count; i++)
			{
				// Each open card is moved to the shared openCardFirstZ depth. The column's
				// placeholder is then created at the column's X, at the Y of column 0's single
				// card (the top row) and at that depth.
				Vector3 positionVisibleCard = openCardFirstObjectNumber[i].transform.position;
				positionVisibleCard.z = Constants.openCardFirstZ;
				openCardFirstObjectNumber[i].transform.position = positionVisibleCard;
				
				GameObject lastCard = Instantiate(instantiateNumberCardBack, new Vector3(openCardFirstObjectNumber[i].transform.position.x, openCardFirstObjectNumber[0].transform.position.y, openCardFirstObjectNumber[i].transform.position.z), Quaternion.identity) as GameObject;
				// The placeholder is tagged Open, but its sprite renderer is disabled, so it is
				// not drawn.
				lastCard.name = "LastCard_"+i+"_0";
				lastCard.tag = CardState.Open.ToString();
				
				lastCard.transform.parent = this.lastDisableCardHolder.transform;
				
				lastCard.GetComponent<SpriteRenderer>().enabled = false;
				
				lastDisableCardNumber.Add(lastCard);
				
			}
			// Instantiate Disable Open Card object \\ End \\
			
		
		setCardsForTutorial();
		// Runs after setCardsForTutorial, so gameplay starts from the final arranged layout.
		GetComponent<NumberCardGamePlayScript>().startGamePlay();
		
		debugCardShow();
		
		
	}
	
	
	/// <summary>
	/// Unless TutorialNumber is 1, rearranges the unshuffled deal into a fixed layout through a
	/// sequence of swaps. Each swap exchanges two list entries and the two cards' world positions.
	/// When a deck card replaces a face-up card, the incoming card is activated, tagged Open and
	/// recorded in openCardFirstObjectNumber, while the outgoing card is tagged Deck and
	/// deactivated. Deck cards entering face-down slots are tagged Untagged. Steps depend on
	/// earlier ones: slots such as [4][3], [4][4], [5][1], [5][5] and deck indices 8 and 23 are
	/// swapped more than once, so reordering the steps changes the result.
	/// </summary>
	void setCardsForTutorial()
	{
		
		if (PlayerPrefs.GetInt("TutorialNumber") == 1) {
			return;
		}
		
		
		
		// Swap column 4 place 3 with column 1 place 0 \\Begin\\
		GameObject fromCard = setOpenColumnObjectNumber[4][3];
		// Both slots in this swap are face-down, so neither tag nor active state changes.
		Vector3 fromPosition = fromCard.transform.position ;
		
		GameObject toCard = setOpenColumnObjectNumber[1][0];
		Vector3 toPosition = toCard.transform.position ;
		
		
		setOpenColumnObjectNumber[1][0] = fromCard;
		toCard.transform.position = fromPosition;
		
		setOpenColumnObjectNumber[4][3] = toCard;
		fromCard.transform.position = toPosition ;
		// Swap column 4 place 3 with column 1 place 0 \\End\\
		
		
		// set topCorner card to Should Col Second a　card \\Begin\\
		fromCard = topcornerObjectNumber[10];
		// Deck card 10 becomes column 1's face-up card, and the replaced card goes to deck slot
		// 10, hidden.
		fromPosition = fromCard.transform.position;
		toCard = setOpenColumnObjectNumber[1][1];
		toPosition = toCard.transform.position;
		
		
		setOpenColumnObjectNumber[1][1] = fromCard;
		toCard.transform.position = fromPosition;
		setOpenColumnObjectNumber[1][1].tag = CardState.Open.ToString();
		setOpenColumnObjectNumber[1][1].SetActive(true);
		openCardFirstObjectNumber[1] = fromCard;
		
		topcornerObjectNumber[10] = toCard;
		fromCard.transform.position = toPosition ;
		topcornerObjectNumber[10].tag = CardState.Deck.ToString();
		topcornerObjectNumber[10].SetActive(false);
		// set topCorner card to Should Col Second a　card \\End\\
		
		
		
		// Swap topCorner zero to twenty tw. Begin \\
		fromCard = topcornerObjectNumber[22];
		// Deck-to-deck swaps only exchange list entries; no position update is needed because both
		// cards still sit at the shared deck position.
		fromPosition = fromCard.transform.position;
		toCard = topcornerObjectNumber[0];
		toPosition = toCard.transform.position;
		
		
		topcornerObjectNumber[22] = toCard;
		topcornerObjectNumber[0] = fromCard;
		// Swap topCorner zero to twenty tw. Ends \\
		
		
		// Swap topCorner 8 to column 6 -------- Open card to open card. Begin \\
		fromCard = topcornerObjectNumber[8];
		fromPosition = fromCard.transform.position;
		toCard = setOpenColumnObjectNumber[6][6];
		toPosition = toCard.transform.position;
		
		
		
		setOpenColumnObjectNumber[6][6] = fromCard;
		toCard.transform.position = fromPosition;
		setOpenColumnObjectNumber[6][6].SetActive(true);
		setOpenColumnObjectNumber[6][6].tag = CardState.Open.ToString();
		openCardFirstObjectNumber[6] = fromCard;
		
		
		topcornerObjectNumber[8] = toCard;
		fromCard.transform.position = toPosition ;
		topcornerObjectNumber[8].tag = CardState.Deck.ToString();
		topcornerObjectNumber[8].SetActive(false);
		// Swap topCorner 8 to column 6 -------- Open card to open card. End \\
		
		
		
		
		// Swap topCorner 9 to column 6 -------- Deck card to disabled card Begin \\
		fromCard = topcornerObjectNumber[9];
		fromPosition = fromCard.transform.position;
		toCard = setOpenColumnObjectNumber[6][3];
		toPosition = toCard.transform.position;
		
		setOpenColumnObjectNumber[6][3] = fromCard;
		toCard.transform.position = fromPosition;
		// The deck card placed in this face-down slot is tagged Untagged and is not activated,
		// since it stays under a card back.
		setOpenColumnObjectNumber[6][3].tag = CardState.Untagged.ToString();
		
		topcornerObjectNumber[9] = toCard;
		fromCard.transform.position = toPosition ;
		topcornerObjectNumber[9].tag = CardState.Deck.ToString();
		
		// Swap topCorner 9 to column 6 -------- Deck card to disabled card End 
		
		
		
		// swap topCorner TopCaorner 21 to 1
		fromCard = topcornerObjectNumber[21];
		fromPosition = fromCard.transform.position;
		toCard = topcornerObjectNumber[1];
		toPosition = toCard.transform.position;
		
		
		topcornerObjectNumber[21] = toCard;
		topcornerObjectNumber[1] = fromCard;
		// swap topCorner TopCaorner 21 to 1
		
		
		
		// Swap column 3 place 2 to column 6 place 0
		
		fromCard = setOpenColumnObjectNumber[3][2];
		fromPosition = fromCard.transform.position;
		toCard = setOpenColumnObjectNumber[6][0];
		toPosition = toCard.transform.position;
		
		setOpenColumnObjectNumber[6][0] = fromCard;
		toCard.transform.position = fromPosition;
		
		setOpenColumnObjectNumber[3][2] = toCard;
		fromCard.transform.position = toPosition ;
		
		
		
		
		// Swap column 3 place 2 to column 6 place 0 ------ End
		
		
		// TopCaorner 23 to 3rd column
		
		fromCard = topcornerObjectNumber[23];
		fromPosition = fromCard.transform.position;
		toCard = setOpenColumnObjectNumber[3][1];
		toPosition = toCard.transform.position;
		
		setOpenColumnObjectNumber[3][1] = fromCard;
		toCard.transform.position = fromPosition;
		setOpenColumnObjectNumber[3][1].tag = CardState.Untagged.ToString();
		
		topcornerObjectNumber[23] = toCard;
		fromCard.transform.position = toPosition ;
		topcornerObjectNumber[23].tag = CardState.Deck.ToString();
		
		
		// TopCaorner 23 to 3rd column
		
		
		// Swap topCorner 5 to column 5 open Begin 
		
		
		fromCard = topcornerObjectNumber[5];
		fromPosition = fromCard.transform.position;
		toCard = setOpenColumnObjectNumber[5][5];
		toPosition = toCard.transform.position;
		
		
		setOpenColumnObjectNumber[5][5] = fromCard;
		toCard.transform.position = fromPosition;
		setOpenColumnObjectNumber[5][5].SetActive(true);
		setOpenColumnObjectNumber[5][5].tag = CardState.Open.ToString();
		openCardFirstObjectNumber[5] = fromCard;
		
		topcornerObjectNumber[5] = toCard;
		fromCard.transform.position = toPosition ;
		topcornerObjectNumber[5].tag = CardState.Deck.ToString();
		topcornerObjectNumber[5].SetActive(false);
		
		
		// Swap topCorner 5 to column 5 open End 
		
		
		
		
		
		// Swap topCorner 12 to column 4 disable Begin
		fromCard = topcornerObjectNumber[12];
		fromPosition = fromCard.transform.position;
		toCard = setOpenColumnObjectNumber[4][3];
		toPosition = toCard.transform.position;
		
		setOpenColumnObjectNumber[4][3] = fromCard;
		toCard.transform.position = fromPosition;
		setOpenColumnObjectNumber[4][3].tag = CardState.Untagged.ToString();
		
		topcornerObjectNumber[12] = toCard;
		fromCard.transform.position = toPosition ;
		topcornerObjectNumber[12].tag = CardState.Deck.ToString();
		
		// Swap topCorner 12 to column 4 disable End
		
		
		
		// Swap column 2 disable to column 5 disable Begin
		
		fromCard = setOpenColumnObjectNumber[2][1];
		fromPosition = fromCard.transform.position;
		toCard = setOpenColumnObjectNumber[5][1];
		toPosition = toCard.transform.position;
		
		setOpenColumnObjectNumber[5][1] = fromCard;
		toCard.transform.position = fromPosition;
		
		setOpenColumnObjectNumber[2][1] = toCard;
		fromCard.transform.position = toPosition ;
		
		
		
		// Swap column 2 disable to column 5 disable End
		
		
		// Swap column 4 disable to column 5 list Begin
		fromCard = setOpenColumnObjectNumber[4][0];
		fromPosition = fromCard.transform.position;
		toCard = setOpenColumnObjectNumber[5][3];
		toPosition = toCard.transform.position;
		
		
		setOpenColumnObjectNumber[5][3] = fromCard;
		toCard.transform.position = fromPosition;
		setOpenColumnObjectNumber[4][0] = toCard;
		fromCard.transform.position = toPosition ;
		// Swap column 4 disable to column 5 list End
		
		
		// Topcorner 15 to column 4 end ( 3rd col ) Begin
		fromCard = topcornerObjectNumber[15];
		fromPosition = fromCard.transform.position;
		toCard = setOpenColumnObjectNumber[4][4];
		toPosition = toCard.transform.position;
		
		
		setOpenColumnObjectNumber[4][4] = fromCard;
		toCard.transform.position = fromPosition;
		setOpenColumnObjectNumber[4][4].tag = CardState.Open.ToString();
		setOpenColumnObjectNumber[4][4].SetActive(true);
		openCardFirstObjectNumber[4] = fromCard;
		
		topcornerObjectNumber[15] = toCard;
		fromCard.transform.position = toPosition ;
		topcornerObjectNumber[15].tag = CardState.Deck.ToString();
		topcornerObjectNumber[15].SetActive(false);
		
		// Topcorner 15 to column 4 end ( 3rd col ) End
		
		
		
		// Swap column 5 to column 6 Begin 
		fromCard = setOpenColumnObjectNumber[5][1];
		fromPosition = fromCard.transform.position;
		toCard = setOpenColumnObjectNumber[6][4];
		toPosition = toCard.transform.position;
		
		
		setOpenColumnObjectNumber[6][4] = fromCard;
		toCard.transform.position = fromPosition;
		setOpenColumnObjectNumber[5][1] = toCard;
		fromCard.transform.position = toPosition ;
		// Swap column 5 to column 6 End
		
		// Swap column 5 to column 4 Begin
		fromCard = setOpenColumnObjectNumber[5][2];
		fromPosition = fromCard.transform.position;
		toCard = setOpenColumnObjectNumber[4][4];
		toPosition = toCard.transform.position;
		
		
		setOpenColumnObjectNumber[4][4] = fromCard;
		setOpenColumnObjectNumber[4][4].SetActive(true);
		setOpenColumnObjectNumber[4][4].tag = CardState.Open.ToString();
		openCardFirstObjectNumber[4] = fromCard;
		
		toCard.transform.position = fromPosition;
		setOpenColumnObjectNumber[5][2] = toCard;
		setOpenColumnObjectNumber[5][2].SetActive(false);
		setOpenColumnObjectNumber[5][2].tag = CardState.Untagged.ToString();
		fromCard.transform.position = toPosition ;
		// Swap column 5 to column 4 End
		
		
		
		
		// Swap column 6 place 3 to column 6 place 0 Begin
		
		fromCard = setOpenColumnObjectNumber[6][3];
		fromPosition = fromCard.transform.position;
		toCard = setOpenColumnObjectNumber[6][0];
		toPosition = toCard.transform.position;
		
		
		setOpenColumnObjectNumber[6][0] = fromCard;
		toCard.transform.position = fromPosition;
		setOpenColumnObjectNumber[6][3] = toCard;
		fromCard.transform.position = toPosition ;
		// Swap column 6 place 3 to column 6 place 0 End
		
		
		
		
		// Swap column 3 1 to column 4 list 2 Begin
		fromCard = setOpenColumnObjectNumber[3][1];
		fromPosition = fromCard.transform.position;
		toCard = setOpenColumnObjectNumber[4][2];
		toPosition = toCard.transform.position;
		
		
		setOpenColumnObjectNumber[4][2] = fromCard;
		toCard.transform.position = fromPosition;
		setOpenColumnObjectNumber[3][1] = toCard;
		fromCard.transform.position = toPosition ;
		// Swap column 3 1 to column 4 list 2 End
		
		
		
		
		// Swap Top corner of index 8 to column 5 place 0 Begin 
		fromCard = topcornerObjectNumber[8];
		// Deck index 8 holds the former [6][6] card from an earlier step; it now goes face-down to
		// [5][0] and is deactivated.
		fromPosition = fromCard.transform.position;
		toCard = setOpenColumnObjectNumber[5][0];
		toPosition = toCard.transform.position;
		
		
		setOpenColumnObjectNumber[5][0] = fromCard;
		toCard.transform.position = fromPosition;
		setOpenColumnObjectNumber[5][0].tag = CardState.Untagged.ToString();
		
		setOpenColumnObjectNumber[5][0].SetActive(false);
		
		topcornerObjectNumber[8] = toCard;
		fromCard.transform.position = toPosition ;
		topcornerObjectNumber[8].tag = CardState.Deck.ToString();
		topcornerObjectNumber[8].SetActive(false);
		
		// Swap Top corner of index 8 to column 5 place 0 End
		
		
		
		
		// Swap column number 5, place 1 to column 2, place 0 Begin
		fromCard = setOpenColumnObjectNumber[5][1];
		fromPosition = fromCard.transform.position;
		toCard = setOpenColumnObjectNumber[2][0];
		toPosition = toCard.transform.position;
		
		
		setOpenColumnObjectNumber[2][0] = fromCard;
		toCard.transform.position = fromPosition;
		// [5][1] still refers to the card just placed in [2][0], so that card goes there untagged
		// and inactive; the slot is refilled only afterwards.
		setOpenColumnObjectNumber[5][1].tag = CardState.Untagged.ToString();
		
		setOpenColumnObjectNumber[5][1].SetActive(false);
		
		setOpenColumnObjectNumber[5][1] = toCard;
		fromCard.transform.position = toPosition ;
		
		// Swap column number 5, place 1 to column 2, place 0 End
		
		
		// Swap column 5 place 1 to Topcorner 20 Begin 
		fromCard = topcornerObjectNumber[20];
		fromPosition = fromCard.transform.position;
		toCard = setOpenColumnObjectNumber[5][1];
		toPosition = toCard.transform.position;
		
		
		setOpenColumnObjectNumber[5][1] = fromCard;
		toCard.transform.position = fromPosition;
		setOpenColumnObjectNumber[5][1].tag = CardState.Untagged.ToString();
		
		setOpenColumnObjectNumber[5][1].SetActive(false);
		
		topcornerObjectNumber[20] = toCard;
		fromCard.transform.position = toPosition ;
		topcornerObjectNumber[20].tag = CardState.Deck.ToString();
		topcornerObjectNumber[20].SetActive(false);
		
		// Swap column 5 place 1 to Topcorner 20 End
		
		
		// Swap topcornerCard to column 5 Begin
		fromCard = topcornerObjectNumber[23];
		fromPosition = fromCard.transform.position;
		toCard = setOpenColumnObjectNumber[5][5];
		toPosition = toCard.transform.position;
		
		
		setOpenColumnObjectNumber[5][5] = fromCard;
		toCard.transform.position = fromPosition;
		
		setOpenColumnObjectNumber[5][5].tag = CardState.Open.ToString();
		setOpenColumnObjectNumber[5][5].SetActive(true);
		openCardFirstObjectNumber[5] = fromCard;
		
		
		topcornerObjectNumber[23] = toCard;
		fromCard.transform.position = toPosition ;
		topcornerObjectNumber[23].tag = CardState.Deck.ToString();
		topcornerObjectNumber[23].SetActive(false);
		
		// Swap topcornerCard to column 5 Ends
		
		
		
		
		// Swap topcornerCard to column 6 Begin
		fromCard = topcornerObjectNumber[3];
		fromPosition = fromCard.transform.position;
		toCard = setOpenColumnObjectNumber[6][2];
		toPosition = toCard.transform.position;
		
		
		setOpenColumnObjectNumber[6][2] = fromCard;
		toCard.transform.position = fromPosition;
		setOpenColumnObjectNumber[6][2].tag = CardState.Untagged.ToString();
		
		setOpenColumnObjectNumber[6][2].SetActive(false);
		
		topcornerObjectNumber[3] = toCard;
		fromCard.transform.position = toPosition ;
		topcornerObjectNumber[3].tag = CardState.Deck.ToString();
		topcornerObjectNumber[3].SetActive(false);
		
		// Swap topcornerCard to column 6 End
		
		
		
		
		
		
		
		
		// Swap topcornerCard 12 to column 4 disable Begin
		fromCard = topcornerObjectNumber[12];
		fromPosition = fromCard.transform.position;
		toCard = setOpenColumnObjectNumber[4][3];
		toPosition = toCard.transform.position;
		
		
		setOpenColumnObjectNumber[4][3] = fromCard;
		toCard.transform.position = fromPosition;
		setOpenColumnObjectNumber[4][3].tag = CardState.Untagged.ToString();
		
		setOpenColumnObjectNumber[4][3].SetActive(false);
		
		topcornerObjectNumber[12] = toCard;
		fromCard.transform.position = toPosition ;
		topcornerObjectNumber[12].tag = CardState.Deck.ToString();
		topcornerObjectNumber[12].SetActive(false);
		// Swap topcornerCard 12 to column 4 disable End
		
		// Swap column 2 place 0 to column 2 place 1 Begin
		
		
		fromCard = setOpenColumnObjectNumber[2][0];
		fromPosition = fromCard.transform.position;
		toCard = setOpenColumnObjectNumber[2][1];
		toPosition = toCard.transform.position;
		
		
		setOpenColumnObjectNumber[2][1] = fromCard;
		toCard.transform.position = fromPosition;
		setOpenColumnObjectNumber[2][0] = toCard;
		fromCard.transform.position = toPosition ;
		// Swap column 2 place 0 to column 2 place 1 End
		
		
	}
	
	
	
	
	void Update()
	{
	}
	
	public void DestroyAllCardObject()
	{
		// Destroys every child of the card container (cards and card backs) and of the submit
		// container (placeholders), and clears the suit-order check list; the other lists are not
		// cleared here.
		Debug.Log("Total Child: "+ this.cardContainerNumberObject.transform.childCount);
		this.suitOrderStringCheck.Clear();
		
		for (int i = this.cardContainerNumberObject.transform.childCount - 1; i >= 0; i--)
		{
			GameObject.Destroy(this.cardContainerNumberObject.transform.GetChild(i).gameObject);
		}
		
		
		for (int i = this.submitCardContainer.transform.childCount - 1; i >= 0; i--)
		{
			GameObject.Destroy(this.submitCardContainer.transform.GetChild(i).gameObject);
		}
		
	}
	
	/// <summary>
	/// Returns the position of placeObject in submit, or -1 when it is absent.
	/// </summary>
	public int getIndexFromSubmit(List<GameObject> submit, GameObject placeObject)
	{
		int getIndex = -1;
		
		if (submit.Contains(placeObject))
		{
			
			getIndex = submit.IndexOf(placeObject);
		}
		return getIndex;
	}
	
	/// <summary>
	/// Index in suitOrderStringCheck, offset by one for the leading "Default"; -1 for an unknown
	/// name.
	/// </summary>
	public int getIndexFromSuitOrder(string item)
	{
		int getIndex = -1;
		
		if (suitOrderStringCheck.Contains(item))
		{
			getIndex = suitOrderStringCheck.IndexOf(item);
		}
		return getIndex;
	}
	
	/// <summary>
	/// Position of the card in the deck list, or -1 when it is not in the deck.
	/// </summary>
	public int getIndexFromDeck(GameObject placeObject)
	{
		int getIndex = -1;
		
		if (topcornerObjectNumber.Contains(placeObject))
		{
			getIndex = topcornerObjectNumber.IndexOf(placeObject);
		}
		
		
		return getIndex;
	}
	
	/// <summary>
	/// Finds the card's column first, then the card's position inside that column.
	/// </summary>
	public int getObjectIndexFromCol(GameObject placeObject)
	{
		int columnIndex = this.getColumnIndex(placeObject);
		
		return setOpenColumnObjectNumber[columnIndex].IndexOf(placeObject);
		
	}
	
	/// <summary>
	/// Index 0 of each list is that value's placeholder, so submitted cards report 1 or more; -1
	/// when absent.
	/// </summary>
	public int getObjectIndexFromSubmitList(int listIndex, GameObject placeObject)
	{
		return _submitList[listIndex].submitChildList.IndexOf(placeObject);
	}
	
	/// <summary>
	/// Scans every column without stopping early, so a card listed in more than one column reports
	/// the last; -1 when in none.
	/// </summary>
	public int getColumnIndex(GameObject placeObject)
	{
		int getIndex = -1;
		for (int i = 0; i < setOpenColumnObjectNumber.Count; i++)
		{
			if (setOpenColumnObjectNumber[i].Contains(placeObject))
			{
				getIndex = i;
				
			}
		}
		return getIndex;
		
	}
	
	/// <summary>
	/// Removes a card from the deck list if it is there. Otherwise it removes the card from its
	/// column and then, recursively, each direct child still in that column, so a group built by
	/// groupObjects leaves as one.
	/// </summary>
	public void removeCardfromColumn(GameObject selectedObject)
	{
		
		// The column is found before any removal, since the card can no longer be found
		// afterwards.
		int columnIndex = this.getColumnIndex(selectedObject);
		
		if (topcornerObjectNumber.Contains(selectedObject))
		{
			topcornerObjectNumber.Remove(selectedObject);
		}
		else
		{
			
			setOpenColumnObjectNumber[columnIndex].Remove(selectedObject);
			
			for (int i = 0; i < selectedObject.transform.childCount; i++)
			{
				if (setOpenColumnObjectNumber[columnIndex].Contains(selectedObject.transform.GetChild(i).gameObject))
				{
					
					
					this.removeCardfromColumn(selectedObject.transform.GetChild(i).gameObject);
				}
				
				
			}
		}
		
	}
	
	public void openCardfromColumn(int index)
	{
		// After a column loses cards there are three cases: the column is empty; it has more cards
		// than backs, so the top card is already face-up and simply becomes the open card; or its
		// top card is face-down and gets turned over.
		if (setOpenColumnObjectNumber[index].Count == 0)
		{
			//For first card
			openCardFirstObjectNumber[index] = null;
			// An empty column has no open card, so its placeholder's collider is switched on.
			lastDisableCardNumber[index].GetComponent<BoxCollider>().enabled = true;
			
			
			
			
		}
		else if (setOpenColumnObjectNumber[index].Count > setDisableCardObjectNumber[index].Count)
		{
			
			//For Rest Cards
			openCardFirstObjectNumber[index] = setOpenColumnObjectNumber[index][setOpenColumnObjectNumber[index].Count - 1];
			
			
		}
		else
		{
			// The top real card sits at index backs - 1: its back is destroyed, and the card is
			// activated, scored, tagged Open and made the open card. Example: with 4 cards over 3
			// backs, moving the open card away leaves 3 and 3; lastCard is 2, so back 2 goes and
			// card 2 opens.
			int lastCard = setDisableCardObjectNumber[index].Count - 1;
			
			GameObject.Destroy(setDisableCardObjectNumber[index][lastCard]);
			
			setOpenColumnObjectNumber[index][lastCard].SetActive(true);
			
			ButtonScript.instance.moveCountnScoreNumber(0, Constants.newCardOpenScore);
			
			setOpenColumnObjectNumber[index][lastCard].tag = CardState.Open.ToString();
			
			// The back is also dropped from the list below, leaving more cards than backs, so the
			// next call takes the face-up branch.
			openCardFirstObjectNumber[index] = setOpenColumnObjectNumber[index][lastCard];
			
			
			
			//Remove card from disableList
			setDisableCardObjectNumber[index].RemoveAt(lastCard);
			
		}
		
		
		
		
		
	}
	
	/// <summary>
	/// Appends the card to column index and makes it the open card, then recurses through its
	/// direct children that carry NumberCardScript. A dragged group therefore lands in child order,
	/// and its last card ends up as the open card.
	/// </summary>
	public void setCardInColumn(GameObject placeObject, int index)
	{
		//Add Gameobject to the same row
		setOpenColumnObjectNumber[index].Add(placeObject);
		openCardFirstObjectNumber[index] = placeObject;
		
		for (int i = 0; i < placeObject.transform.childCount; i++)
		{
			
			if (placeObject.transform.GetChild(i).GetComponent<NumberCardScript>())
			{
				this.setCardInColumn(placeObject.transform.GetChild(i).gameObject, index);
				
				
				
			}
		}
		
	}
	
	/// <summary>
	/// Clears the entry of each null or empty column. Each time the loop meets a non-empty column,
	/// entry index is set to the last card of column index, which does nothing if that column is
	/// empty. Entries of other non-empty columns are left as they were.
	/// </summary>
	public void setOpenCardFirstObject(int index)
	{
		for (int i = 0; i < setOpenColumnObjectNumber.Count; i++)
		{
			
			if (setOpenColumnObjectNumber[i] == null)
			{
				//For first card
				openCardFirstObjectNumber[i] = null;
			}
			else if (setOpenColumnObjectNumber[i].Count <= 0)
			{
				//For first card
				openCardFirstObjectNumber[i] = null;
			}
			else 
			{
				
				for (int j = 0; j < setOpenColumnObjectNumber[index].Count; j++)
				{
					if (j == (setOpenColumnObjectNumber[index].Count - 1))
					{
						
						//For Rest Cards
						openCardFirstObjectNumber[index] = setOpenColumnObjectNumber[index][j];
						
						
					}
					
					
					
					
				}
				
				
			}
		}
		
		
		
	}
	
	/// <summary>
	/// Restacks the column's depths without touching X or Y: card i gets z = -i * cardPosDiffZ and
	/// the last card gets openCardFirstZ. Example with three cards and a diff of 0.1: 0, -0.1, then
	/// openCardFirstZ.
	/// </summary>
	public void rearrangeOpenCardPosition(int index)
	{
		
		
		int lastIndex = setOpenColumnObjectNumber[index].Count-1;
		Vector3 temporaryPosition = Vector3.zero;
		float outZ = 0.0f;
		
		
		for (int i = 0; i < setOpenColumnObjectNumber[index].Count; i++)
		{
			
			temporaryPosition = setOpenColumnObjectNumber[index][i].transform.position;
			
			if (i == lastIndex)
			{
				temporaryPosition.z = Constants.openCardFirstZ;
				
			}	
			else 
			{
				temporaryPosition.z = outZ;
				
			}
			setOpenColumnObjectNumber[index][i].transform.position = temporaryPosition;
			
			outZ -= Constants.cardPosDiffZ;
			
		}
		
	}
	
	/// <summary>
	/// Walks the column from the selected card to its end, parenting each card under the selected
	/// card so they move together, and storing each starting position in groupPosition.
	/// </summary>
	public GameObject groupObjects(GameObject selectedObject)
	{
		
		groupPosition 	= new List<Vector3>();
		
		// Only cards tagged Open are grouped; any other object is returned unchanged, with
		// groupPosition left empty.
		if (selectedObject.tag == CardState.Open.ToString())
		{
			//This is open card
			//Group them together
			int getCardListIndex = this.getObjectIndexFromCol(selectedObject);
			
			//Get column index
			int listIndex = this.getColumnIndex(selectedObject);
			
			for (int i = getCardListIndex; i < setOpenColumnObjectNumber[listIndex].Count; i++)
			{
				setOpenColumnObjectNumber[listIndex][i].transform.parent = selectedObject.transform;
				groupPosition.Add(setOpenColumnObjectNumber[listIndex][i].transform.position);
				
				
			}
		}
		return selectedObject;
	}
	
	
	/// <summary>
	/// Reports whether the object carries a group: true when any direct child has a BoxCollider,
	/// false for null or when no child has one.
	/// </summary>
	public bool groupChild(GameObject selectedObject)
	{
		
		if (selectedObject == null)
		{
			return false;
		}
		
		int childCount = selectedObject.transform.childCount;
		

		for (int i = 0; i < childCount; i++)
		{
			
			if (selectedObject.transform.GetChild(i).GetComponent<BoxCollider>() != null)
			{
				return true;
			}
			
		}
		
		
		
		return false;
	}
	
	/// <summary>
	/// Walks the list from the end: the last card gets openCardFirstZ, and each earlier card gets a
	/// depth cardPosDiffZ larger than the next, starting at cardPosDiffZ. Three cards with a diff
	/// of 0.1 give indices 2, 1 and 0 the depths openCardFirstZ, 0.1 and 0.2.
	/// </summary>
	public void rearrangeSubmmitedCards(List<GameObject> submittedCard)
	{
		
		//Sorting Card for submit
		Vector3 temporaryPosition = Vector3.zero;
		float outZ = 0.0f;
		
		for (int j = submittedCard.Count-1; j >= 0; j--)
		{
			
			
			temporaryPosition = submittedCard[j].transform.position;
			
			if (j == (submittedCard.Count - 1))
			{
				
				temporaryPosition.z = Constants.openCardFirstZ;
			}
			else 
			{
				
				temporaryPosition.z = outZ;
			}
			submittedCard[j].transform.position = temporaryPosition;
			outZ += Constants.cardPosDiffZ;
			
			
		}
	}
	
	/// <summary>
	/// Removes the card from every submit list that holds it, checking the first
	/// Constants.lastCardValue entries.
	/// </summary>
	public void removeFromSubmittedCard(GameObject selectedObject)
	{
		
		for (int j = 0; j < Constants.lastCardValue; j++)
		{
			
			if (_submitList[j].submitChildList.Contains(selectedObject))
			{
				
				_submitList[j].submitChildList.Remove(selectedObject);
			}
			
			
			
		}
	}
	
	
	
	/// <summary>
	/// Builds one log message listing each column's card names under its index, then each column's
	/// card backs the same way.
	/// </summary>
	public void debugCardShow()
	{
		string printString = string.Empty;
		
		for (int i = 0; i < setOpenColumnObjectNumber.Count; i++)
		{
			
			printString += i;
			for (int j = 0; j < setOpenColumnObjectNumber[i].Count; j++)
			{
				printString += "\n" + setOpenColumnObjectNumber[i][j].name;
				
			}
			printString += "\n\n";
		}
		
		
		for (int i = 0; i < setDisableCardObjectNumber.Count; i++)
		{
			
			
			printString += i;
			for (int j = 0; j < setDisableCardObjectNumber[i].Count; j++)
			{
				
				
				printString += "\n" + setDisableCardObjectNumber[i][j].name;
				
			}
			
			printString += "\n\n";
			
		}
		
		
		
		
		Debug.Log(printString);
	}
	
	
	/// <summary>
	/// Sets each column's placeholder collider. A column whose open card has NumberCardScript has
	/// that card's triggerCollector cleared and the placeholder collider turned off; a column with
	/// no open card has the placeholder collider turned on.
	/// </summary>
	public void resetOpenFirstObjectNumber()
	{
		
		
		for (int i = 0; i < openCardFirstObjectNumber.Count; i++)
		{
			
			if (openCardFirstObjectNumber[i] != null)
			{
				
				if (openCardFirstObjectNumber[i].GetComponent<NumberCardScript>())
				{
					openCardFirstObjectNumber[i].GetComponent<NumberCardScript>().triggerCollector.Clear();
					
					
					
					lastDisableCardNumber[i].GetComponent<BoxCollider>().enabled = false;
				}
			}
			else if (openCardFirstObjectNumber[i] == null)
			{
				lastDisableCardNumber[i].GetComponent<BoxCollider>().enabled = true;
				
			}
			
			
		}
		
	}
}
