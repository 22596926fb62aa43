/*
 * Renders a card's rank text and its suit or face sprite from its GameObject name, read at Start
 * as underscore-separated fields where the second is the numeric value and the third the suit. The
 * value picks the rank label. The suit picks the text colour and either a pip sprite or, above 10,
 * a face sprite from that suit's list. Objects whose tag contains Submitted keep their existing
 * suit look.
 */
using UnityEngine;
using System.Collections.Generic;


public class SetCharacter : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		// Value is set before type, and both reread gameObject.name; for example, Card_12_Heart
		// gives Q, red text and faceCardHeart[1].
		setCardValue(getCardValue(gameObject.name));
		setCardType(getCardType(gameObject.name));
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public int getCardValue(string cardName)
	{	
		string[] names = cardName.Split('_');
		// Field 1 must parse as an integer or int.Parse throws; a name with no underscore throws
		// IndexOutOfRangeException.
		return int.Parse(names[1]);
	}
	
	public string getCardType(string cardName)
	{
		string[] names = cardName.Split('_');
		// Field 2 must exactly match a case in setCardType; any other text falls to default and
		// changes nothing.
		return names[2];
	}

	public void setCardType(string type)
	{
		//HENCE CARD TYPE IS SETTED IN BLANK CARD WE ARE PREVENTING SETTING CARD TYPE IN BLANK CARD
		if(gameObject.tag.Contains(CardState.Submitted.ToString()))
		{
			// Leaves sprite and colour untouched, so only the rank text set in Start applies.
			return;
		}

		int value = getCardValue(gameObject.name);

        switch (type)
        {
            case "Spade":
                if (getCardValue(gameObject.name) > 10) 
                {
                    setFaceCard(value, faceCardSpade);
                }
                else
                {
                    // Pip sprites in cardTypeSprite are ordered Spade, Heart, Club, Diamond at
                    // indices 0 to 3.
                    cardTypeRender.sprite = cardTypeSprite[0];
                }
                cardNumber.color = Color.black;
                break;
            case "Heart":
                if (getCardValue(gameObject.name) > 10) 
                {
                    setFaceCard(value, faceCardHeart);
                }
                else
                {
                    cardTypeRender.sprite = cardTypeSprite[1];
                }
                cardNumber.color = Color.red;
                break;
            case "Club":
                if (getCardValue(gameObject.name) > 10) 
                {
                    setFaceCard(value, faceCardClub);
                }
                else
                {
                    cardTypeRender.sprite = cardTypeSprite[2];
                }
                cardNumber.color = Color.black;
                break;
            case "Diamond":
                if (getCardValue(gameObject.name) > 10) 
                {
                    setFaceCard(value, faceCardDiamond);
                }
                else
                {
                    cardTypeRender.sprite = cardTypeSprite[3];
                }
                cardNumber.color = Color.red;
                break;
            default:
                break;
		}
	}

	/// <summary>
	/// Maps 11, 12 and 13 to list indices 0, 1 and 2, so each face list needs three sprites; any
	/// other value leaves the sprite as it was.
	/// </summary>
	private void setFaceCard(int cardVal, List<Sprite> faceCardList) 
	{
		switch (cardVal) 
		{
			case 11:
				cardTypeRender.sprite = faceCardList [0];
				break;
			case 12:
				cardTypeRender.sprite = faceCardList [1];
				break;
			case 13:
				cardTypeRender.sprite = faceCardList [2];
				break;
		}
	}

	public void setCardValue(int val)
	{
		// Values outside 1 to 13 match no case and leave the current text.
		switch (val) 
        {
            case 1:
                cardNumber.text = "A";
                break;
            case 2:
                cardNumber.text = "2";
                break;
            case 3:
                cardNumber.text = "3";
                break;
            case 4:
                cardNumber.text = "4";
                break;
            case 5:
                cardNumber.text = "5";
                break;
            case 6:
                cardNumber.text = "6";
                break;
            case 7:
                cardNumber.text = "7";
                break;
            case 8:
                cardNumber.text = "8";
                break;
            case 9:
                cardNumber.text = "9";
                break;
            case 10:
                cardNumber.text = "10";
                break;
            case 11:
                cardNumber.text = "J";
                break;
            case 12:
                cardNumber.text = "Q";
                break;
            case 13:
                cardNumber.text = "K";
                break;
            default:
                break;

		}
	}

	/// <summary>
	/// Public and never assigned in this class, so these must be set before Start runs.
	/// </summary>
	public SpriteRenderer cardTypeRender;
	public TextMesh cardNumber;

	public List<Sprite> cardTypeSprite;
	public List<Sprite> faceCardSpade;
	public List<Sprite> faceCardHeart;
	public List<Sprite> faceCardClub;
	public List<Sprite> faceCardDiamond;

}
