/*
 * Runs the play loop of a solitaire-style card game. Taps and drags pick a card by raycast, and
 * the code decides whether the card goes to another column, onto a per-value submit pile or back
 * where it was. It applies each move through the NumberCardManagerScript lists, score calls,
 * sounds and undo records. Every finished move ends in resetMove, which schedules
 * checkGameComplete and the tutorial step check. The shared isSendBack flag blocks input while an
 * iTween animation runs, and string-named onComplete callbacks finish those moves. Deck taps, the
 * hint button and a PlayerPrefs-driven tutorial reuse the same card lists and flags.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using IxlaVel.Gaming.Engine;
using System;
using System.Linq;

/// <summary>
/// startGamePlay must run before play so the lists, flags and observers are set, and clearAllData
/// tears the round down. Cards are identified by GameObject name, whose underscore-separated second
/// and third fields give the value and the suit. Their tag, a CardState name such as Deck, Open,
/// Submitted or Hint, tells where a card currently is.
/// </summary>
public class NumberCardGamePlayScript : MonoBehaviour
{
    /// <summary>
    /// Owner of the board lists read and changed here: topcornerObjectNumber (cards that count as
    /// deck cards), setOpenColumnObjectNumber (cards per column), openCardFirstObjectNumber (one
    /// top card per column, where a null entry makes the code use the placeholder at the same index
    /// in lastDisableCardNumber) and _submitList (piles indexed by card value minus one).
    /// </summary>
    public NumberCardManagerScript _numberCardManagerScript;
    /// <summary>
    /// cardToOpen and removeCard switch this renderer to refreshDeckSprite once the face-up row
    /// covers the deck; startGamePlay and a refresh put deckSprite back.
    /// </summary>
    public SpriteRenderer deckSpriteRender;
    public Sprite deckSprite, refreshDeckSprite;

    //-----------
    //Toucharea
    //-----------
    [Space(20)]public Button openCardButtonNumber, undoButtonNumber, settingButtonNumber, hintButtonNumber;
    /// <summary>
    /// Tutorial pointer and its caption. Any press in Update stops and hides both, and the tutorial
    /// methods show them again at step-specific positions.
    /// </summary>
    public GameObject tutHand, tapText;
    /// <summary>
    /// Deck cards currently face up, oldest first. Only the last entry keeps its collider on, so
    /// raycasts reach only it. In one-card mode the list briefly holds four entries until
    /// removeCard drops the oldest.
    /// </summary>
    public List<GameObject> openDeckCardsNumber;

    /// <summary>
    /// Marker that checkHint moves to the source of each match and activates, then deactivates
    /// again before the clone animations start.
    /// </summary>
    public GameObject hintCardObject;

    /// <summary>
    /// Target object for the deck hint: when no deck card is face up, the clone of the deck
    /// sprite's object travels to this object's position.
    /// </summary>
    public GameObject dummyDeckNumber;
    /// <summary>
    /// Queue of origin/destination pairs filled by checkHint and checkOpentoSubmit and played in
    /// order by instantiateHintObject, which clears it when done.
    /// </summary>
    public List<HintMovementNumber> hintMovementNumber;

    //-----------
    //Undo
    //-----------
    public List<UndoStepNumber> _undoStepNumber;
    /// <summary>
    /// While true, every move path skips adding an UndoStepNumber, so moves made in that state
    /// leave the undo history unchanged.
    /// </summary>
    public bool isundoActive;

    /// <summary>
    /// World point of the press. A drag starts only after the pointer moves more than 0.1 units
    /// away from it.
    /// </summary>
    private Vector3 touchPos = Vector3.zero;

    /// <summary>
    /// Card handled between press and release; for column and pile cards it is the object that
    /// groupObjects returned. resetMove sets it and its script back to null.
    /// </summary>
    private GameObject _selectedCard;
    private NumberCardScript _selectedCardScript;

    /// <summary>
    /// Pointer position in world space, recomputed on press and on every frame the button is held.
    /// </summary>
    private Vector3 screenPosition;
    /// <summary>
    /// Local position of the object hit on press, recorded by CheckClickStatus. cardRetuned tweens
    /// the card back to it when a drag finds no target.
    /// </summary>
    private Vector3 startPosition;

    /// <summary>
    /// isMouseDrag marks a press that moved far enough to count as a drag. isSendBack locks
    /// cardControl and openCardNumber while a card animation runs. isClickonMe records that the
    /// press ray hit some collider.
    /// </summary>
    private bool isMouseDrag, isSendBack, isClickonMe;

    /// <summary>
    /// Offset between card and pointer at drag start, so the card keeps its place relative to the
    /// pointer instead of snapping its centre to it.
    /// </summary>
    private Vector3 offsetDiff;
    /// <summary>
    /// True while instantiateHintObject is animating. The next press then cancels the hints instead
    /// of selecting a card.
    /// </summary>
    private bool isHintRunning = false;

    NumberCardScript numberCardScriptComponent;

    /// <summary>
    /// Scratch values shared by clickToMove, checkHint and checkOpentoSubmit. Each method assigns
    /// them before reading them. In the column searches checkCardValue holds the moving card's
    /// value plus one, which is the value a target column's top card must have.
    /// </summary>
    private int compareCardValue = -1;
    private int checkCardValue = -1;
    private Vector3 checkCardPos = Vector3.zero, compareCardPos = Vector3.zero;
    private string compareCardType = string.Empty, checkCardType = string.Empty;

    private float threSholdValue;
    private bool isClick = true;
    /// <summary>
    /// cardRetuned sets this for deck cards, whose return tween moves only x and y; resetMove then
    /// restores z from startPosition and clears the flag.
    /// </summary>
    private bool isCardReturned = false;

    /// <summary>
    /// openCount is the index in topcornerObjectNumber of the next deck card to reveal. cardToOpen
    /// and openThreeCardDeck advance it, resetCount wraps it to 0 at the deck size, RearrangeDeck
    /// steps it back when a face-up card leaves, and a refresh sets it to 0.
    /// </summary>
    [HideInInspector]
    public int openCount = 0;
    bool isAllOpen;

    /// <summary>
    /// Source card of the current search, kept so it can be stored in a hint pair.
    /// </summary>
    GameObject originObject;

    /// <summary>
    /// Result of the press raycast in CheckClickStatus.
    /// </summary>
    RaycastHit hit1;
    /// <summary>
    /// Counts deck taps for tutorialHandDisplayOnDeck: the first tap shows the moving hand, the
    /// second the pulsing hand on the deck button.
    /// </summary>
    private int getclick;
    /// <summary>
    /// Blocks HintButtonNumber while set. checkHint sets it when a hint is found, and
    /// instantiateHintObject or destroyHintnClear clear it.
    /// </summary>
    private bool isCheckHint;

    //Timer
    private float gameTimer;
    /// <summary>
    /// Whole seconds elapsed, used for the display string and for the ten-second score penalty.
    /// </summary>
    private int gameTimerRound;
    TimeSpan timeSpan;
    /// <summary>
    /// Formatted clock text, also handed to setBestScoreNumber when the game completes.
    /// </summary>
    string timeString;
    /// <summary>
    /// Latch that limits the ten-second penalty to one deduction per matching second instead of one
    /// per frame.
    /// </summary>
    private bool getRoundValue;

    /// <summary>
    /// The clock stays stopped until the first press in Update sets startTimer; startGamePlay and
    /// clearAllData clear it again.
    /// </summary>
    [HideInInspector]
    public bool startTimer;

    /// <summary>
    /// Current tutorial step. TutorialStep advances it only when the board shows the expected
    /// result, and enableHandiTween reads it to re-show the prompt after an unexpected press.
    /// </summary>
    private int tutorialStepCounter;

    #region UnityMethods
    // Use this for initialization
    void Start()
    {

    }

    /// <summary>
    /// Prepares a new round. It resets the timer, drag and deck state and points the deck button at
    /// deckSprite. It registers this object for the "openCardNumber" and "HintButtonNumber"
    /// notifications, whose names match the coroutines below, empties the undo history and starts
    /// the tutorial unless PlayerPrefs marks it as done.
    /// </summary>
    public void startGamePlay()
    {
        //Timer
        gameTimer = 0.0f;
        gameTimerRound = 0;
        getRoundValue = false;
        startTimer = false;

        isundoActive = false;

        openCount = 0;
        isMouseDrag = false;
        isSendBack = false;
        isClickonMe = false;

        openDeckCardsNumber = new List<GameObject>();

        deckSpriteRender.sprite = deckSprite;
        SingletonAuto<NotificationCentre>.Me.AddObserver(this, "openCardNumber");
        SingletonAuto<NotificationCentre>.Me.AddObserver(this, "HintButtonNumber");
        // Because the history was just emptied, the undo button ends this method disabled.
        _undoStepNumber.Clear();

        if (_undoStepNumber.Count > 0)
        {
            ButtonScript.instance.disableUndoButtonNumber(false);
        }
        else
        {
            ButtonScript.instance.disableUndoButtonNumber(true);
        }
        ButtonScript.instance.disableUndoButtonNumber(true);

        setTutorial();
    }

    // Update is called once per frame
    void Update()
    {
        // Input and the clock are ignored after completion, while paused, and whenever the
        // engine's current layer is not "Game Play". That includes the "TutorialContinue" layer
        // set at the end of the tutorial and the empty layer set on completion.
        if (ButtonScript.instance.isGameComplete || ButtonScript.instance.isPause || GameEngine.CurrentLayer != "Game Play")
        {
            return;
        }

        // Any press hides the tutorial prompt and starts the clock. The tutorial code shows the
        // prompt again if the press was not the expected one.
        if (Input.GetMouseButtonDown(0))
        {
            iTween.Stop(tutHand);
            tutHand.SetActive(false);
            tapText.SetActive(false);
            startTimer = true;
        }
        GameTimer();
        cardControl();
    }

    #endregion

    #region CardMethods
    /// <summary>
    /// Per-frame pointer handling in three phases that can all fire in one frame. On press it
    /// selects a card; on release it resolves a tap through clickToMove or a drag through the
    /// card's trigger collector; while the button is held it moves the card once the drag threshold
    /// is passed. Nothing runs while isSendBack is set, so an animated move finishes before the
    /// next input is read.
    /// </summary>
    private void cardControl()
    {
        if (isSendBack)
        {
            return;
        }
        if (Input.GetMouseButtonDown(0))
        {
            // A press while hints are animating only cancels them and does not select a card.
            if (isHintRunning)
            {
                destroyHintnClear();
                return;
            }
            // CheckClickStatus clears isMouseDrag and, on a hit, sets isClickonMe and
            // startPosition before the selection block below reads them.
            CheckClickStatus();
        }

        if (Input.GetMouseButtonDown(0))
        {
            // A press that hit nothing ends here, and during the tutorial the prompt for the
            // current step is shown again.
            if (!isClickonMe)
            {
                Debug.Log("Return from Here");
                StartCoroutine(enableHandiTween(tutorialStepCounter));
                return;
            }
            RaycastHit clickHit;
            // ReturnClickedObject yields null for objects whose sprite is hidden and for anything
            // tagged Submitted.
            _selectedCard = ReturnClickedObject(out clickHit);
            screenPosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            touchPos = screenPosition;
            if (_selectedCard != null)
            {
                _selectedCardScript = _selectedCard.GetComponent<NumberCardScript>();
                // Column and pile cards are replaced by whatever groupObjects returns for them;
                // deck cards are used as they are.
                if (!_numberCardManagerScript.topcornerObjectNumber.Contains(_selectedCard))
                {
                    _selectedCard = _numberCardManagerScript.groupObjects(_selectedCard);
                }
            }
            else
            {
                Debug.Log("Here");
                // The press hit a collider but no selectable card. In tutorial mode the prompt is
                // re-shown; otherwise the selection state is reset.
                if (PlayerPrefs.GetInt("TutorialNumber") == 0 && _selectedCard == null)
                {
                    StartCoroutine(enableHandiTween(tutorialStepCounter));
                }
                else
                {
                    Debug.Log("Here 2");
                    resetMove();
                }
            }
            isClickonMe = false;
        }
        if (Input.GetMouseButtonUp(0))
        {
            // A release with no selection, such as after a cancelled or unselectable press, does
            // nothing.
            if (_selectedCard == null)
            {
                return;
            }
            // No drag happened, so the press counts as a tap and clickToMove searches for a
            // destination itself.
            if (!isMouseDrag)
            {
                //Single Touch
                Debug.Log("Single Touch");
                clickToMove();
            }
            else
            {
                //Drag to Move
                Debug.Log("Drag to Move");
                GameObject currCardObject = null;
                int currCardValue = -1, selcCardValue = -1;
                string currCardType = string.Empty;
                bool isSetAvail = false;
                string selCardType = string.Empty;
                // Drag resolution: the cards the dragged card touches are tried from the most
                // recently collected backwards. The first valid placement sets isSetAvail, and the
                // check at the top of the loop then stops it.
                for (int i = _selectedCardScript.triggerCollector.Count - 1; i >= 0; i--)
                {
                    if (isSetAvail)
                    {
                        break;
                    }
                    currCardObject = _selectedCardScript.triggerCollector[i];
                    currCardValue = getCardValue(currCardObject.name);
                    selcCardValue = getCardValue(_selectedCard.name);

                    // Submit-pile target. It is accepted when groupChild does not report the
                    // dragged card as a group, the values are equal, and the dragged card's suit
                    // comes right after the pile card's in the suit order. Example: a pile card of
                    // value 5 with suit index 1 accepts a value-5 card with suit index 2, and the
                    // pile used is _submitList[4].
                    if (currCardObject != null && currCardObject.tag.Contains(CardState.Submitted.ToString()) && !_numberCardManagerScript.groupChild(_selectedCard))
                    {
                        Debug.Log("Set to Submit");
                        //Dragging Submit
                        int currSubmitIndex = _numberCardManagerScript.getIndexFromSuitOrder(getCardType(currCardObject.name));
                        int selCardIndex = _numberCardManagerScript.getIndexFromSuitOrder(getCardType(_selectedCard.name));
                        if (selcCardValue == currCardValue && currSubmitIndex == (selCardIndex - 1))
                        {
                            isSetAvail = true;
                            int submitVal = selcCardValue - 1;
                            submitCard(_numberCardManagerScript._submitList[submitVal].submitChildList, null, currCardObject, submitVal);
                        }
                    }
                    else if (currCardObject != null && currCardObject.tag.Contains(CardState.Open.ToString()))
                    {
                        Debug.Log("Set to Open");
                        //Dragging Open
                        currCardObject = _selectedCardScript.triggerCollector[i];
                        currCardValue = getCardValue(currCardObject.name);
                        currCardType = getCardType(currCardObject.name);
                        // Values and suits are read again here from the same trigger entry, so
                        // this branch does not depend on the reads above.
                        selcCardValue = getCardValue(_selectedCard.name);
                        selCardType = getCardType(_selectedCard.name);
                        Vector3 placeObjectPos = currCardObject.transform.position;

                        // posCol and selCol are read now, before the card changes lists, and are
                        // reused for the undo record and for both re-layouts.
                        int posCol = -1, selCol = -1, selectedObjectIndex = -1;
                        placeObjectPos.y = placeObjectPos.y - Constants.openCardDiffY;
                        posCol = _numberCardManagerScript.getColumnIndex(currCardObject);
                        selCol = _numberCardManagerScript.getColumnIndex(_selectedCard);
                        // Example: dragging a value-6 Heart onto a value-7 Spade passes (7 equals
                        // 6 plus 1, red on black); onto a value-7 Diamond it fails on colour.
                        if (currCardValue == (selcCardValue + 1) && checkCardTypeFunc(currCardType, selCardType))
                        {
                            isSetAvail = true;
                            if (!_numberCardManagerScript.topcornerObjectNumber.Contains(_selectedCard))
                            {
                                if (_selectedCard.tag.Contains(CardState.Open.ToString()))
                                {
                                    Debug.Log("Open to Open");
                                    // The origin index is read while the card is still in its old
                                    // column, and one less than it is stored as originCardIndex.
                                    selectedObjectIndex = _numberCardManagerScript.getObjectIndexFromCol(_selectedCard.gameObject) - 1;
                                    _selectedCard.transform.position = placeObjectPos;
                                    ButtonScript.instance.moveCountnScoreNumber(1, 0);
                                    SoundController.PlaySound(SoundController.CardMove);

                                    // The card leaves its old column and joins the target column
                                    // first. openCardfromColumn then runs for the old column and
                                    // detachChildernInParent is applied to the card. Only after
                                    // that are both columns re-laid out.
                                    _numberCardManagerScript.removeCardfromColumn(_selectedCard);
                                    _numberCardManagerScript.setCardInColumn(_selectedCard, posCol);
                                    _numberCardManagerScript.openCardfromColumn(selCol);

                                    extention.detachChildernInParent<NumberCardScript>(_selectedCard, numberCardScriptComponent);

                                    _numberCardManagerScript.rearrangeOpenCardPosition(selCol);
                                    _numberCardManagerScript.rearrangeOpenCardPosition(posCol);
                                    // The undo record reads the tag before it is overwritten
                                    // below, so cardOriginLocation still names where the card came
                                    // from.
                                    if (!isundoActive)
                                    {
                                        _undoStepNumber.Add(new UndoStepNumber
                                        {
                                            originColIndex = selCol,
                                            endColIndex = posCol,
                                            cardOriginLocation = _selectedCard.tag,
                                            cardEndLocation = CardState.Open.ToString(),
                                            originCardIndex = selectedObjectIndex,
                                            endCardIndex = _numberCardManagerScript.getObjectIndexFromCol(_selectedCard.gameObject)
                                        });
                                    }

                                    // The tag changes last because the undo record above needs the
                                    // old value.
                                    _selectedCard.tag = CardState.Open.ToString();
                                }
                                else if (_selectedCard.tag.Contains(CardState.Submitted.ToString()))
                                {
                                    Debug.Log("Submit to Open");
                                    _selectedCard.transform.position = placeObjectPos;
                                    ButtonScript.instance.moveCountnScoreNumber(1, 0);
                                    SoundController.PlaySound(SoundController.CardMove);

                                    // The pile index is the card's value minus one, so a value-5
                                    // card is looked up in _submitList[4]. Its position in that
                                    // pile is read before removeFromSubmittedCard changes the
                                    // pile.
                                    int selSubmitCol = _numberCardManagerScript.getObjectIndexFromSubmitList(getCardValue(_selectedCard.name) - 1, _selectedCard);
                                    _numberCardManagerScript.removeFromSubmittedCard(_selectedCard);
                                    _numberCardManagerScript.setCardInColumn(_selectedCard, posCol);

                                    extention.detachChildernInParent<NumberCardScript>(_selectedCard, numberCardScriptComponent);
                                    // The move does not change the card's value, so the same
                                    // value-minus-one index still selects the pile it left, and
                                    // that pile is re-laid out.
                                    _numberCardManagerScript.rearrangeSubmmitedCards(_numberCardManagerScript._submitList[getCardValue(_selectedCard.name) - 1].submitChildList);
                                    _numberCardManagerScript.rearrangeOpenCardPosition(posCol);
                                    if (!isundoActive)
                                    {
                                        _undoStepNumber.Add(new UndoStepNumber
                                        {
                                            originColIndex = getCardValue(_selectedCard.name) - 1,
                                            endColIndex = posCol,
                                            cardOriginLocation = _selectedCard.tag,
                                            cardEndLocation = CardState.Open.ToString(),
                                            originCardIndex = selSubmitCol,
                                            endCardIndex = _numberCardManagerScript.getObjectIndexFromCol(_selectedCard.gameObject)
                                        });
                                    }
                                    _selectedCard.tag = CardState.Open.ToString();
                                }
                            }
                            else
                            {
                                Debug.Log("Deck to Open");
                                // The card's position in the deck list is recorded for undo before
                                // the card is removed from the deck bookkeeping.
                                int getDeckIndex = _numberCardManagerScript.getIndexFromDeck(_selectedCard.gameObject);
                                _selectedCard.transform.position = placeObjectPos;
                                // A move from the deck scores Constants.deckToOpenScore, while the
                                // column and pile moves above score 0.
                                ButtonScript.instance.moveCountnScoreNumber(1, Constants.deckToOpenScore);
                                SoundController.PlaySound(SoundController.CardMove);

                                _numberCardManagerScript.removeCardfromColumn(_selectedCard);
                                _numberCardManagerScript.setCardInColumn(_selectedCard, posCol);
                                _numberCardManagerScript.rearrangeOpenCardPosition(posCol);
                                if (!isundoActive)
                                {
                                    _undoStepNumber.Add(new UndoStepNumber
                                    {
                                        originColIndex = -1,
                                        endColIndex = posCol,
                                        cardOriginLocation = _selectedCard.tag,
                                        cardEndLocation = CardState.Open.ToString(),
                                        originCardIndex = getDeckIndex,
                                        endCardIndex = _numberCardManagerScript.getObjectIndexFromCol(_selectedCard.gameObject)
                                    });
                                }
                                _selectedCard.tag = CardState.Open.ToString();

                                // RearrangeDeck then closes the gap in the face-up row and steps
                                // openCount back.
                                RearrangeDeck();
                            }

                            // resetMove clears the selection and schedules the completion and
                            // tutorial checks.
                            resetMove();
                        }
                        else if (currCardObject.name.Contains("LastCard") && getCardValue(_selectedCard.name) == Constants.lastCardValue)
                        {
                            // The placeholder's name carries its column index in the same
                            // underscore field that holds a card's value, so getCardValue yields
                            // the column here.
                            posCol = getCardValue(currCardObject.name);
                            // With its collider off, the placeholder no longer catches raycasts
                            // while a card covers it.
                            currCardObject.GetComponent<BoxCollider>().enabled = false;
                            Debug.Log("Get Val: " + posCol);
                            isSetAvail = true;
                            placeObjectPos = currCardObject.transform.position;
                            // Here exact tag equality decides the origin, while the column-target
                            // branch above tells deck cards apart by membership in
                            // topcornerObjectNumber.
                            if (_selectedCard.tag == CardState.Deck.ToString())
                            {
                                Debug.Log("Deck to Open : Last Card");
                                // The deck index is read before the card leaves the deck
                                // bookkeeping, as in the column-target case.
                                int getDeckIndex = _numberCardManagerScript.getIndexFromDeck(_selectedCard.gameObject);
                                _selectedCard.transform.position = placeObjectPos;
                                ButtonScript.instance.moveCountnScoreNumber(1, Constants.deckToOpenScore);
                                SoundController.PlaySound(SoundController.CardMove);

                                // The card is moved from the deck into column posCol, and that
                                // column alone is re-laid out, since no column was left behind.
                                _numberCardManagerScript.removeCardfromColumn(_selectedCard);
                                _numberCardManagerScript.setCardInColumn(_selectedCard, posCol);
                                _numberCardManagerScript.rearrangeOpenCardPosition(posCol);

                                if (!isundoActive)
                                {
                                    _undoStepNumber.Add(new UndoStepNumber
                                    {
                                        originColIndex = -1,
                                        endColIndex = posCol,
                                        cardOriginLocation = _selectedCard.tag,
                                        cardEndLocation = CardState.Open.ToString(),
                                        originCardIndex = getDeckIndex,
                                        endCardIndex = _numberCardManagerScript.getObjectIndexFromCol(_selectedCard.gameObject)
                                    });
                                }

                                _selectedCard.tag = CardState.Open.ToString();

                                // The face-up deck row is repaired after the card has been placed
                                // and retagged.
                                RearrangeDeck();
                            }
                            else if (_selectedCard.tag == CardState.Open.ToString())
                            {
                                Debug.Log("Open to Open : Last Card");
                                _selectedCard.transform.position = placeObjectPos;
                                ButtonScript.instance.moveCountnScoreNumber(1, 0);
                                SoundController.PlaySound(SoundController.CardMove);

                                // The origin index is read before removeCardfromColumn, while the
                                // card is still listed in its old column.
                                selectedObjectIndex = _numberCardManagerScript.getObjectIndexFromCol(_selectedCard.gameObject) - 1;
                                _numberCardManagerScript.removeCardfromColumn(_selectedCard);
                                _numberCardManagerScript.setCardInColumn(_selectedCard, posCol);

                                // The old-column steps run only for a non-negative column index.
                                if (selCol >= 0)
                                {
                                    _numberCardManagerScript.openCardfromColumn(selCol);
                                }
                                extention.detachChildernInParent<NumberCardScript>(_selectedCard, numberCardScriptComponent);

                                if (selCol >= 0)
                                {
                                    _numberCardManagerScript.rearrangeOpenCardPosition(selCol);
                                }
                                _numberCardManagerScript.rearrangeOpenCardPosition(posCol);

                                if (!isundoActive)
                                {
                                    _undoStepNumber.Add(new UndoStepNumber
                                    {
                                        originColIndex = selCol,
                                        endColIndex = posCol,
                                        cardOriginLocation = _selectedCard.tag,
                                        cardEndLocation = CardState.Open.ToString(),
                                        originCardIndex = selectedObjectIndex,
                                        endCardIndex = _numberCardManagerScript.getObjectIndexFromCol(_selectedCard.gameObject)
                                    });
                                }
                                _selectedCard.tag = CardState.Open.ToString();
                            }
                            else if (_selectedCard.tag == CardState.Submitted.ToString())
                            {
                                // A pile card placed into an empty column scores nothing, and the
                                // pile it left is re-laid out afterwards.
                                Debug.Log("Submit to Open : Last Card");
                                _selectedCard.transform.position = placeObjectPos;
                                ButtonScript.instance.moveCountnScoreNumber(1, 0);
                                SoundController.PlaySound(SoundController.CardMove);

                                // The position in the pile is read before removeFromSubmittedCard
                                // changes it; this record stores -1 as the end index.
                                int selSubmitCol = _numberCardManagerScript.getObjectIndexFromSubmitList(getCardValue(_selectedCard.name) - 1, _selectedCard);
                                _numberCardManagerScript.removeFromSubmittedCard(_selectedCard);
                                _numberCardManagerScript.setCardInColumn(_selectedCard, posCol);

                                extention.detachChildernInParent<NumberCardScript>(_selectedCard, numberCardScriptComponent);
                                _numberCardManagerScript.rearrangeSubmmitedCards(_numberCardManagerScript._submitList[getCardValue(_selectedCard.name) - 1].submitChildList);
                                _numberCardManagerScript.rearrangeOpenCardPosition(posCol);

                                if (!isundoActive)
                                {
                                    _undoStepNumber.Add(new UndoStepNumber
                                    {
                                        originColIndex = getCardValue(_selectedCard.name) - 1,
                                        endColIndex = posCol,
                                        cardOriginLocation = _selectedCard.tag,
                                        cardEndLocation = CardState.Open.ToString(),
                                        originCardIndex = selSubmitCol,
                                        endCardIndex = -1
                                    });
                                }
                                _selectedCard.tag = CardState.Open.ToString();
                            }
                            // Every outcome of the empty-column branch ends the selection here.
                            resetMove();
                        }
                        else
                        {
                            isSetAvail = false;
                        }
                    }
                    else
                    {
                        // The touched card is neither a pile card nor a column card, so it is
                        // passed over and the next trigger is tried.
                        Debug.Log("Return to Place");
                        //Return to Place
                    }
                }
                // No touched card accepted the drag, so the card is animated back to where it was
                // pressed.
                if (!isSetAvail && isMouseDrag)
                {
                    Debug.Log("Return to Match is not done");
                    cardRetuned();
                }
            }
        }
        // While held, a drag begins once the pointer is more than 0.1 world units from the press
        // point; from then on the card follows the pointer with the grab offset.
        if (Input.GetMouseButton(0))
        {
            if (_selectedCard == null)
            {
                return;
            }

            screenPosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            if (Vector3.Distance(screenPosition, touchPos) > 0.1f && !isMouseDrag)
            {
                isMouseDrag = true;
                offsetDiff = _selectedCard.transform.position - screenPosition;
            }

            if (isMouseDrag)
            {
                screenPosition = screenPosition + offsetDiff;
                // During the whole drag z stays at 0.2 less than Constants.openCardFirstZ,
                // whatever depth the card started at.
                _selectedCard.transform.position = new Vector3(screenPosition.x, screenPosition.y, Constants.openCardFirstZ - 0.2f);
            }
        }
    }

    /// <summary>
    /// Sends a dragged card back to startPosition and locks input until the tween ends. Column and
    /// pile cards tween in x, y and z and finish in detachChild. Deck cards tween in x and y only
    /// and finish in resetMoveForiTween, and isCardReturned tells resetMove to restore their z.
    /// </summary>
    private void cardRetuned()
    {
        if (_selectedCard == null)
        {
            return;
        }

        Debug.Log("Card is Returned");
        isSendBack = true;
        isMouseDrag = false;

        if (!_numberCardManagerScript.topcornerObjectNumber.Contains(_selectedCard))
        {
            if (_selectedCard.tag == CardState.Open.ToString())
            {
                Debug.Log("Deck Card");
                iTween.MoveTo(_selectedCard, iTween.Hash("x", startPosition.x, "y", startPosition.y, "z", startPosition.z, "time", Constants.selectedCardTween, "easetype", iTween.EaseType.linear,"onComplete","detachChild","onCompletetarget",this.gameObject));
            }
            else if (_selectedCard.tag == CardState.Submitted.ToString())
            {
                Debug.Log("Submitted Card: " + startPosition);
                iTween.MoveTo(_selectedCard, iTween.Hash("x", startPosition.x, "y", startPosition.y, "z", startPosition.z, "time", Constants.selectedCardTween, "easetype", iTween.EaseType.linear,"onComplete","detachChild","onCompletetarget",this.gameObject));
            }
        }
        else
        {
            isCardReturned = true;
            Debug.Log("Card from Open");
            iTween.MoveTo(_selectedCard, iTween.Hash("x", startPosition.x, "y", startPosition.y, "time", Constants.selectedCardTween, "easetype", iTween.EaseType.linear, "onComplete", "resetMoveForiTween", "onCompletetarget", this.gameObject));
        }
        SoundController.PlaySound(SoundController.CardMove);
        // After a failed drag the tutorial prompt for the current step is shown again.
        StartCoroutine(enableHandiTween(tutorialStepCounter));
    }

    /// <summary>
    /// Completion of the return tween for column and pile cards. After a 0.05 s wait,
    /// detachChildernInParent is applied to the card if it is still selected, and resetMove clears
    /// the selection and lifts the input lock.
    /// </summary>
    IEnumerator detachChild()
    {
        yield return new WaitForSeconds(0.05f);
        if (_selectedCard != null)
        {
            extention.detachChildernInParent<NumberCardScript>(_selectedCard, numberCardScriptComponent);
        }
        resetMove();
    }

    /// <summary>
    /// Completion target named in cardRetuned for the deck card return tween.
    /// </summary>
    private void resetMoveForiTween()
    {
        resetMove();
    }

    /// <summary>
    /// Ends any move. It restores a returned deck card's z, refreshes the manager's column-top
    /// list, clears the dragged card's trigger collector and the selection, and then resets the
    /// touch flags. Passing isReset as true skips checkGameComplete; clearAllData does this so
    /// tearing down the board does not start another completion check.
    /// </summary>
    private void resetMove(bool isReset = false)
    {
        if (isCardReturned)
        {
            isCardReturned = false;
            // Only z is restored, because the deck return tween moved only x and y.
            _selectedCard.transform.position = new Vector3(_selectedCard.transform.position.x, _selectedCard.transform.position.y, startPosition.z);
        }

        _numberCardManagerScript.debugCardShow();
        // The column-top list is refreshed after each move, because the tap and hint searches read
        // it.
        _numberCardManagerScript.resetOpenFirstObjectNumber();
        if(isSendBack)
        {
            isSendBack = false;
        }
        if (_selectedCardScript != null)
        {
            // Trigger contacts gathered during this drag are dropped so they cannot affect the
            // next drag.
            _selectedCardScript.triggerCollector.Clear();
        }
        _selectedCardScript = null;
        _selectedCard = null;
        resetTouchData(isReset);
    }

    /// <summary>
    /// Clears the drag flags and enables the undo button when history exists, leaving the button as
    /// it is otherwise.
    /// </summary>
    private void resetTouchData(bool isReset = false)
    {
        isMouseDrag = false;
        isSendBack = false;
        isClickonMe = false;
        if (_undoStepNumber.Count > 0)
        {
            ButtonScript.instance.disableUndoButtonNumber(false);
        }
        if (!isReset)
        {
             // This runs after each move, so the tutorial can advance and completion is checked
             // once the move has been applied.
             StartCoroutine(checkGameComplete());
        }
    }

    /// <summary>
    /// First lets the tutorial step advance if its condition holds, then waits 0.1 s. The game
    /// counts as complete when the last card of every submit pile has the suit that is last in
    /// suitOrderStringCheck; each pile must be non-empty, since Last throws otherwise. On
    /// completion it saves the best score with the clock text and clears the current layer, so
    /// Update stops handling input. After waits of 1 s and 0.35 s it shows the completion screen
    /// and clears the board.
    /// </summary>
    IEnumerator checkGameComplete()
    {
        if (ButtonScript.instance.isGameComplete)
        {
            yield break;
        }
        TutorialStep(tutorialStepCounter);
        yield return new WaitForSeconds(0.1f);
        Debug.Log("Check Game Complete");
        bool isComplete = true;
        for (int i = 0; i < _numberCardManagerScript._submitList.Count; i++)
        {
            GameObject lastObject = _numberCardManagerScript._submitList[i].submitChildList.Last();
            string lastObjectType = getCardType(lastObject.name);
            if (lastObjectType != (_numberCardManagerScript.suitOrderStringCheck.Last()))
            {
                isComplete = false;
            }
        }

        if (isComplete)
        {
            Debug.Log("Game Complete");
            
            ButtonScript.instance.isGameComplete = true;
            ButtonScript.instance.setBestScoreNumber(ButtonScript.instance._score, ButtonScript.instance._moves, timeString);

            GameEngine.CurrentLayer = string.Empty;
            yield return new WaitForSeconds(1f);
            ButtonScript.instance.callGameComplete();
            yield return new WaitForSeconds(0.35f);
            clearAllData();
        }
    }

    /// <summary>
    /// Returns the board to an empty state. Selection and timer are reset first, then the deck,
    /// column, submit and placeholder lists are cleared. Card objects are destroyed through the
    /// manager, the placeholders are destroyed here, and the undo history is emptied.
    /// </summary>
    public void clearAllData()
    {
        // Passing true keeps resetMove from starting another completion check.
        resetMove(true);
        gameTimer = 0.0f;
        gameTimerRound = 0;
        getRoundValue = false;
        startTimer = false;

        openDeckCardsNumber.Clear();
        _numberCardManagerScript.cardContainerNumberTemp.Clear();
        _numberCardManagerScript.openCardFirstObjectNumber.Clear();
        _numberCardManagerScript.topcornerObjectNumber.Clear();
        _numberCardManagerScript.groupPosition.Clear();
        _numberCardManagerScript.setOpenColumnObjectNumber.Clear();
        _numberCardManagerScript.setDisableCardObjectNumber.Clear();
        _numberCardManagerScript._submitList.Clear();
        isClick = true;
        isAllOpen = false;
        openCount = 0;
        _numberCardManagerScript.DestroyAllCardObject();
        _undoStepNumber.Clear();
        // Placeholders are destroyed one by one before their list is cleared, since clearing first
        // would lose the references.
        for (int i = 0; i < _numberCardManagerScript.lastDisableCardNumber.Count; i++)
        {
            Destroy(_numberCardManagerScript.lastDisableCardNumber[i]);
        }
        _numberCardManagerScript.lastDisableCardNumber.Clear();
    }
    /// <summary>
    /// Tap handling: finds the first legal destination for the selected card according to its tag,
    /// moves it and records undo, and otherwise plays the error shake through noMoveAvailOnTap.
    /// Deck and pile cards try the column tops in index order. Column cards search the other
    /// columns and, failing that, try their submit pile.
    /// </summary>
    private void clickToMove()
    {
        // Shared scratch fields are cleared so no value from an earlier search carries into this
        // one.
        compareCardValue = -1;
        checkCardValue = -1;
        originObject = null;
        checkCardPos = Vector3.zero;
        compareCardPos = Vector3.zero;
        compareCardType = string.Empty;
        checkCardType = string.Empty;

        if (_selectedCard.tag == CardState.Deck.ToString())
        {
            GameObject seleObjectSetCard = null;
            // A deck card can only be played while at least one card is face up; otherwise the tap
            // falls through to the error shake.
            if (openDeckCardsNumber.Count > 0)
            {
                checkCardValue = getCardValue(_selectedCard.name);
                checkCardType = getCardType(_selectedCard.name);
                originObject = _selectedCard;
                checkCardPos = _selectedCard.transform.position;
                checkCardPos.z = -7.5f;
                // The target top card must be one higher, so a value-6 card searches for value 7.
                // A search value of 14 therefore means the card's own value is 13, the only case
                // that may use an empty column here.
                checkCardValue += 1;

                for (int i = 0; i < _numberCardManagerScript.openCardFirstObjectNumber.Count; i++)
                {
                    // A null top sends the card onto that column's placeholder in
                    // lastDisableCardNumber, whose collider is turned off.
                    if (_numberCardManagerScript.openCardFirstObjectNumber[i] == null)
                    {
                        Debug.Log("Here while null " + checkCardValue);
                        if (checkCardValue != 14)
                        {
                            continue;
                        }
                        else if (checkCardValue == 14)
                        {
                            _numberCardManagerScript.lastDisableCardNumber[i].GetComponent<BoxCollider>().enabled = false;

                            compareCardPos = _numberCardManagerScript.lastDisableCardNumber[i].transform.position;
                            seleObjectSetCard = _selectedCard;
                            ButtonScript.instance.moveCountnScoreNumber(1, Constants.deckToOpenScore);
                            SoundController.PlaySound(SoundController.CardMove);

                            _selectedCard.transform.position = compareCardPos;

                            int setIndex = i;
                            // The deck index is read before removeCardfromColumn takes the card
                            // out of the deck bookkeeping.
                            int deckIndex =_numberCardManagerScript.getIndexFromDeck(_selectedCard.gameObject);
                            _numberCardManagerScript.removeCardfromColumn(_selectedCard);
                            _numberCardManagerScript.setCardInColumn(_selectedCard, setIndex);
                            if (!isundoActive)
                            {
                                _undoStepNumber.Add(new UndoStepNumber
                                {
                                    originColIndex = -1,
                                    endColIndex = setIndex,
                                    cardOriginLocation = _selectedCard.tag,
                                    cardEndLocation = CardState.Open.ToString(),
                                    originCardIndex = deckIndex,
                                    endCardIndex = _numberCardManagerScript.getObjectIndexFromCol(_selectedCard.gameObject)
                                });
                            }
                            _numberCardManagerScript.rearrangeOpenCardPosition(setIndex);
                            _selectedCard.tag = CardState.Open.ToString();

                            RearrangeDeck();
                            // The search stops at the first empty column found, in index order.
                            break;
                        }
                    }

                    compareCardValue = getCardValue(_numberCardManagerScript.openCardFirstObjectNumber[i].name);
                    compareCardType = getCardType(_numberCardManagerScript.openCardFirstObjectNumber[i].name);

                    // Example: a value-6 Heart (search value 7) matches a column whose top is a
                    // value-7 Club, and the card is placed openCardDiffY below that top.
                    if (checkCardValue == compareCardValue && checkCardTypeFunc(compareCardType, checkCardType))
                    {
                        compareCardPos = _numberCardManagerScript.openCardFirstObjectNumber[i].transform.position;
                        compareCardPos.y -= Constants.openCardDiffY;
                        seleObjectSetCard = _selectedCard;
                        ButtonScript.instance.moveCountnScoreNumber(1, Constants.deckToOpenScore);
                        SoundController.PlaySound(SoundController.CardMove);

                        _selectedCard.transform.position = compareCardPos;

                        // setIndex is the column of the matched top, looked up before the deck
                        // card is moved into that column.
                        int setIndex = _numberCardManagerScript.getColumnIndex(_numberCardManagerScript.openCardFirstObjectNumber[i]);
                        int deckIndex =_numberCardManagerScript.getIndexFromDeck(_selectedCard.gameObject);
                        _numberCardManagerScript.removeCardfromColumn(_selectedCard);
                        _numberCardManagerScript.setCardInColumn(_selectedCard, setIndex);

                        if (!isundoActive)
                        {
                            _undoStepNumber.Add(new UndoStepNumber
                            {
                                originColIndex = -1,
                                endColIndex = setIndex,
                                cardOriginLocation = _selectedCard.tag,
                                cardEndLocation = CardState.Open.ToString(),
                                originCardIndex = deckIndex,
                                endCardIndex = _numberCardManagerScript.getObjectIndexFromCol(_selectedCard.gameObject)
                            });
                        }
                        _numberCardManagerScript.rearrangeOpenCardPosition(setIndex);
                        _selectedCard.tag = CardState.Open.ToString();

                        RearrangeDeck();
                        break;
                    }
                }
                // No column accepted the card, so its submit pile is tried unless groupChild
                // reports it as a group. A successful submit has already run resetMove, which
                // leaves _selectedCard null; the null check below detects that case.
                if (seleObjectSetCard == null && !_numberCardManagerScript.groupChild(_selectedCard))
                {
                    compareCardValue = getCardValue(_selectedCard.name);
                    clickToSubmit(compareCardValue);
                    seleObjectSetCard = null;
                    if (_selectedCard == null)
                    {
                        resetMove();
                        return;
                    }
                }
            }
            // No column or pile took the card, so the tap ends in the error shake; otherwise the
            // selection is reset.
            if (seleObjectSetCard == null)
            {
                noMoveAvailOnTap();
            }
            else
            {
                resetMove();
            }
        }
        else if (_selectedCard.tag == CardState.Open.ToString())
        {
            // Column card tap. The outer loops run once for every card of every column. j is not
            // read inside, so each pass repeats the same comparison against every column k other
            // than the pass's column i, and a later match overwrites seleCard and setSetIndex.
            GameObject seleCard = null;
            bool isSubmitAvail = false;
            int setSetIndex = -1;
            for (int i = 0; i < _numberCardManagerScript.setOpenColumnObjectNumber.Count; i++)
            {
                for (int j = _numberCardManagerScript.setOpenColumnObjectNumber[i].Count - 1; j >= 0; j--)
                {
                    if (_numberCardManagerScript.setOpenColumnObjectNumber[i].Count == 0)
                    {
                        break;
                    }

                    checkCardValue = getCardValue(_selectedCard.name);
                    checkCardType = getCardType(_selectedCard.name);
                    originObject = _selectedCard;
                    checkCardPos = _selectedCard.transform.position;
                    checkCardValue += 1;
                    for (int k = 0; k < _numberCardManagerScript.openCardFirstObjectNumber.Count; k++)
                    {
                        if (i == k)
                        {
                            continue;
                        }
                        if (_numberCardManagerScript.openCardFirstObjectNumber[k] == null)
                        {
                            if (checkCardValue != 14)
                            {
                                continue;
                            }
                            else if (checkCardValue == 14 && _numberCardManagerScript.getObjectIndexFromCol(_selectedCard) == 0 && !_selectedCard.GetComponent<NumberCardScript>().compareChild())
                            {
                                continue;
                            }
                            else if ((checkCardValue == 14 && _numberCardManagerScript.getObjectIndexFromCol(_selectedCard) == 0 && _selectedCard.GetComponent<NumberCardScript>().compareChild()) || (checkCardValue == 14 && _numberCardManagerScript.getObjectIndexFromCol(_selectedCard) != 0))
                            {
                                compareCardPos = _numberCardManagerScript.lastDisableCardNumber[k].transform.position;
                                seleCard = _numberCardManagerScript.lastDisableCardNumber[k];
                                seleCard.GetComponent<BoxCollider>().enabled = false;
                                setSetIndex = k;
                            }
                        }
                        else
                        {
                            compareCardValue = getCardValue(_numberCardManagerScript.openCardFirstObjectNumber[k].name);
                            compareCardType = getCardType(_numberCardManagerScript.openCardFirstObjectNumber[k].name);

                            // A match against a column top records the spot openCardDiffY below it
                            // and that column's index, and the k loop for this pass stops.
                            if (checkCardValue == compareCardValue && checkCardTypeFunc(compareCardType, checkCardType))
                            {
                                compareCardPos = _numberCardManagerScript.openCardFirstObjectNumber[k].transform.position;
                                compareCardPos.y -= Constants.openCardDiffY;
                                seleCard = _numberCardManagerScript.openCardFirstObjectNumber[k];
                                setSetIndex = _numberCardManagerScript.getColumnIndex(seleCard);
                                break;
                            }
                        }
                    }
                }
            }
            if (seleCard != null)
            {
                int selectedIndex = -1;
                // With PlayerPrefs TutorialNumber at 1, the value for which the tutorial methods
                // return early, the card moves at once. Otherwise it is animated over 0.6 s and
                // fortut1 completes the move for the target column.
                if (PlayerPrefs.GetInt("TutorialNumber") == 1)
                {
                    
                    _selectedCard.transform.position = compareCardPos;
                    ButtonScript.instance.moveCountnScoreNumber(1, 0);
                    SoundController.PlaySound(SoundController.CardMove);

                    selectedIndex = _numberCardManagerScript.getColumnIndex(_selectedCard);
                    // The origin index is read before removeCardfromColumn, while the card is
                    // still listed in its column.
                    int openCardIndex = _numberCardManagerScript.getObjectIndexFromCol(_selectedCard.gameObject) - 1;
                    _numberCardManagerScript.removeCardfromColumn(_selectedCard);
                    _numberCardManagerScript.setCardInColumn(_selectedCard, setSetIndex);
                    _numberCardManagerScript.openCardfromColumn(selectedIndex);
                    extention.detachChildernInParent<NumberCardScript>(_selectedCard, numberCardScriptComponent);

                    _numberCardManagerScript.rearrangeOpenCardPosition(selectedIndex);
                    _numberCardManagerScript.rearrangeOpenCardPosition(setSetIndex);
                    if (!isundoActive)
                    {
                        _undoStepNumber.Add(new UndoStepNumber
                        {
                            originColIndex = selectedIndex,
                            endColIndex = setSetIndex,
                            cardOriginLocation = _selectedCard.tag,
                            cardEndLocation = CardState.Open.ToString(),
                            originCardIndex = openCardIndex,
                            endCardIndex = _numberCardManagerScript.getObjectIndexFromCol(_selectedCard.gameObject)
                        });
                    }
                    resetMove();
                }
                else
                {
                    // Input stays locked until fortut1 runs resetMove. The card's z is set to -8.5
                    // before the tween, which changes only x and y.
                    isSendBack = true;
                   
                    _selectedCard.transform.position = new Vector3(_selectedCard.transform.position.x,_selectedCard.transform.position.y,-8.5f);
                    iTween.MoveTo(_selectedCard, iTween.Hash("x", compareCardPos.x, "y", compareCardPos.y, "time", 0.6f, "easetype", iTween.EaseType.linear, "oncompleteparams", setSetIndex, "onComplete", "fortut1", "onCompletetarget", this.gameObject));
                    ButtonScript.instance.moveCountnScoreNumber(1, 0);
                    SoundController.PlaySound(SoundController.CardMove);
                }
            }
            // No column target was found, so the submit pile is tried unless groupChild reports
            // the card as a group.
            if (seleCard == null && !_numberCardManagerScript.groupChild(_selectedCard))
            {
                compareCardValue = getCardValue(_selectedCard.name);
                isSubmitAvail = clickToSubmit(compareCardValue);
                // In tutorial mode a successful submit is still animating toward the pile, and
                // fortut2 finishes it, so nothing more happens here.
                if (PlayerPrefs.GetInt("TutorialNumber") == 0 && isSubmitAvail)
                {
                    return;
                }
                seleCard = null;
                // An immediate submit already ran resetMove and left no selection.
                if (_selectedCard == null)
                {
                    resetMove();
                    return;
                }
            }

            // Neither a column nor the pile took the card, so the tap ends in the error shake.
            if (seleCard == null)
            {
                noMoveAvailOnTap();
            }
        }
        else if (_selectedCard.tag == CardState.Submitted.ToString())
        {
            // Pile card tap. It works like the deck branch, but the card leaves its submit pile,
            // scores nothing, and the pile is re-laid out afterwards.
            GameObject setCard = null;
            checkCardValue = getCardValue(_selectedCard.name);
            checkCardType = getCardType(_selectedCard.name);
            originObject = _selectedCard;
            checkCardPos = _selectedCard.transform.position;
            checkCardPos.z = -7.5f;
            checkCardValue += 1;
            for (int i = 0; i < _numberCardManagerScript.openCardFirstObjectNumber.Count; i++)
            {
                if (_numberCardManagerScript.openCardFirstObjectNumber[i] == null)
                {
                    Debug.Log("Here while null " + checkCardValue);
                    if (checkCardValue != 14)
                    {
                        continue;
                    }
                    else if (checkCardValue == 14)
                    {
                        _numberCardManagerScript.lastDisableCardNumber[i].GetComponent<BoxCollider>().enabled = false;

                        compareCardPos = _numberCardManagerScript.lastDisableCardNumber[i].transform.position;
                        setCard = _selectedCard;
                        ButtonScript.instance.moveCountnScoreNumber(1, 0);
                        SoundController.PlaySound(SoundController.CardMove);

                        _selectedCard.transform.position = compareCardPos;

                        int setIndex = i;
                        // The card's position in its pile is read before removeFromSubmittedCard
                        // changes the pile; in this empty-column case the record's end index is
                        // -1.
                        int selectedSubmitIndex = _numberCardManagerScript.getObjectIndexFromSubmitList(getCardValue(_selectedCard.name) - 1, _selectedCard);
                        _numberCardManagerScript.removeFromSubmittedCard(_selectedCard);
                        _numberCardManagerScript.setCardInColumn(_selectedCard, setIndex);
                        if (!isundoActive)
                        {
                            _undoStepNumber.Add(new UndoStepNumber
                            {
                                originColIndex = (getCardValue(_selectedCard.name) - 1),
                                endColIndex = setIndex,
                                cardOriginLocation = _selectedCard.tag,
                                cardEndLocation = CardState.Open.ToString(),
                                originCardIndex = selectedSubmitIndex,
                                endCardIndex = -1
                            });
                        }
                        _numberCardManagerScript.rearrangeOpenCardPosition(setIndex);
                        _selectedCard.tag = CardState.Open.ToString();

                        // The pile is chosen by the card's value minus one, which the move does
                        // not change.
                        _numberCardManagerScript.rearrangeSubmmitedCards(_numberCardManagerScript._submitList[getCardValue(_selectedCard.name) - 1].submitChildList);
                        break;
                    }
                }

                compareCardValue = getCardValue(_numberCardManagerScript.openCardFirstObjectNumber[i].name);
                compareCardType = getCardType(_numberCardManagerScript.openCardFirstObjectNumber[i].name);

                if (checkCardValue == compareCardValue && checkCardTypeFunc(compareCardType, checkCardType))
                {
                    compareCardPos = _numberCardManagerScript.openCardFirstObjectNumber[i].transform.position;
                    compareCardPos.y -= Constants.openCardDiffY;
                    setCard = _selectedCard;
                    ButtonScript.instance.moveCountnScoreNumber(1, 0);
                    SoundController.PlaySound(SoundController.CardMove);

                    _selectedCard.transform.position = compareCardPos;

                    int setIndex = _numberCardManagerScript.getColumnIndex(_numberCardManagerScript.openCardFirstObjectNumber[i]);
                    // As above, the pile position is read first, then the card is removed from the
                    // pile and added to the column.
                    int selectedSubmitIndex = _numberCardManagerScript.getObjectIndexFromSubmitList(getCardValue(_selectedCard.name) - 1, _selectedCard);
                    _numberCardManagerScript.removeFromSubmittedCard(_selectedCard);
                    _numberCardManagerScript.setCardInColumn(_selectedCard, setIndex);
                    if (!isundoActive)
                    {
                        _undoStepNumber.Add(new UndoStepNumber
                        {
                            originColIndex = (getCardValue(_selectedCard.name) - 1),
                            endColIndex = setIndex,
                            cardOriginLocation = _selectedCard.tag,
                            cardEndLocation = CardState.Open.ToString(),
                            originCardIndex = selectedSubmitIndex,
                            endCardIndex = _numberCardManagerScript.getObjectIndexFromCol(_selectedCard.gameObject)
                        });
                    }

                    _numberCardManagerScript.rearrangeOpenCardPosition(setIndex);
                    _selectedCard.tag = CardState.Open.ToString();

                    _numberCardManagerScript.rearrangeSubmmitedCards(_numberCardManagerScript._submitList[getCardValue(_selectedCard.name) - 1].submitChildList);
                    break;
                }
            }

            if (setCard == null)
            {
                noMoveAvailOnTap();
            }
            else
            {
                resetMove();
            }

        }
        else
        {
            resetMove();
        }
    }

    /// <summary>
    /// Error feedback for a tap with no legal move. For a column card, detachChildernInParent is
    /// applied and its column is re-laid out. Then input is locked, any running tween on the card
    /// is stopped, the error sound plays and the card shakes before onCompleteResetMove clears the
    /// selection.
    /// </summary>
    private void noMoveAvailOnTap()
    {
        Debug.Log("No Move Selected Card: " + _selectedCard.name);
        if (!_numberCardManagerScript.topcornerObjectNumber.Contains(_selectedCard) && _selectedCard.tag == CardState.Open.ToString())
        {
            extention.detachChildernInParent<NumberCardScript>(_selectedCard, numberCardScriptComponent);

            _numberCardManagerScript.rearrangeOpenCardPosition(_numberCardManagerScript.getColumnIndex(_selectedCard));
        }
        isSendBack = true;
        iTween.Stop(_selectedCard);
        SoundController.PlaySound(SoundController.Error);
        iTween.ShakePosition(_selectedCard, iTween.Hash("x", 0.1f, "time", Constants.tweenCardMovement, "easetype", iTween.EaseType.linear, "onComplete", "onCompleteResetMove", "onCompletetarget", this.gameObject));
    }

    /// <summary>
    /// Completion of the error shake; resetMove lifts the input lock after a further 0.2 s.
    /// </summary>
    private IEnumerator onCompleteResetMove()
    {
        yield return new WaitForSeconds(0.2f);
        resetMove();
    }

    /// <summary>
    /// Finishes the animated column-to-column tap once the tween arrives. The origin column and
    /// index are read while the card is still listed there, and the card moves to placeIndex.
    /// openCardfromColumn runs for the old column, and both columns are re-laid out before the undo
    /// record and resetMove.
    /// </summary>
    IEnumerator fortut1(int placeIndex)
    {

        yield return new WaitForSeconds(0.2f);
        int selectedIndex = _numberCardManagerScript.getColumnIndex(_selectedCard);
        int openCardIndex = _numberCardManagerScript.getObjectIndexFromCol(_selectedCard.gameObject) - 1;
        _numberCardManagerScript.removeCardfromColumn(_selectedCard);
        _numberCardManagerScript.setCardInColumn(_selectedCard, placeIndex);

        _numberCardManagerScript.openCardfromColumn(selectedIndex);
        extention.detachChildernInParent<NumberCardScript>(_selectedCard, numberCardScriptComponent);

        _numberCardManagerScript.rearrangeOpenCardPosition(selectedIndex);
        _numberCardManagerScript.rearrangeOpenCardPosition(placeIndex);
        if (!isundoActive)
        {
            _undoStepNumber.Add(new UndoStepNumber
            {
                originColIndex = selectedIndex,
                endColIndex = placeIndex,
                cardOriginLocation = _selectedCard.tag,
                cardEndLocation = CardState.Open.ToString(),
                originCardIndex = openCardIndex,
                endCardIndex = _numberCardManagerScript.getObjectIndexFromCol(_selectedCard.gameObject)
            });
        }
        resetMove();
    }

    /// <summary>
    /// Finishes the animated column-to-pile tap. submitOnClick already added the card to its pile
    /// and retagged it Submitted, so the undo record names Open and Submitted directly instead of
    /// reading the tag. The column index is read before removeCardfromColumn; then the old column
    /// is opened and re-laid out, and the pile is rearranged.
    /// </summary>
    IEnumerator fortut2(int selectedIndex)
    {
        yield return new WaitForSeconds(0.2f);
        int openCardIndex = _numberCardManagerScript.getObjectIndexFromCol(_selectedCard.gameObject) - 1;
        if (!isundoActive)
        {
            _undoStepNumber.Add(new UndoStepNumber
            {
                originColIndex = selectedIndex,
                endColIndex = getCardValue(_selectedCard.name) - 1,
                cardOriginLocation = CardState.Open.ToString(),
                cardEndLocation = CardState.Submitted.ToString(),
                originCardIndex = openCardIndex,
                endCardIndex = _numberCardManagerScript.getIndexFromSubmit(_numberCardManagerScript._submitList[getCardValue(_selectedCard.name) - 1].submitChildList, _selectedCard.gameObject)
            });
        }
        _numberCardManagerScript.removeCardfromColumn(_selectedCard);
        _numberCardManagerScript.openCardfromColumn(selectedIndex);
        _numberCardManagerScript.rearrangeOpenCardPosition(selectedIndex);
        setSubmitCardHint(_numberCardManagerScript._submitList[getCardValue(_selectedCard.name) - 1].submitChildList, null, _selectedCard);
        _numberCardManagerScript.rearrangeSubmmitedCards(_numberCardManagerScript._submitList[getCardValue(_selectedCard.name) - 1].submitChildList);
        resetMove();
    }

    /// <summary>
    /// Tries the submit pile for the selected card, which is _submitList at the card's value minus
    /// one. True means the card was placed there or is animating toward it.
    /// </summary>
    private bool clickToSubmit(int cardValue)
    {
        return submitOnClick(_numberCardManagerScript._submitList[getCardValue(_selectedCard.name) - 1].submitChildList, null, false, getCardValue(_selectedCard.name) - 1);
    }

    /// <summary>
    /// Tap-to-submit. The pile's last card decides: it must have the same value and a suit whose
    /// index is one below the selected card's. On success the card joins the list and is retagged
    /// at once, with the old tag kept for undo. Deck cards, and column cards once the tutorial is
    /// done, move immediately and end in resetMove. During the tutorial a column card is tweened
    /// and fortut2 completes it, so the method returns early. It returns false when the pile
    /// rejects the card.
    /// </summary>
    private bool submitOnClick(List<GameObject> _submitList, exSpriteFont submitHintFont, bool isCardAvail, int submitListIndex)
    {
        int ownValue = -1, submitPlaceValue = -1;
        GameObject submitPlaceObject = null;
        Vector3 submitPlaceObjectPos = Vector3.zero;
        Vector3 submitPlacePos = Vector3.zero;
        string submitPlaceType = string.Empty, seleCardType = string.Empty;


        // The pile must hold at least one card, since Last throws on an empty list.
        submitPlaceValue = getCardValue(_submitList.Last().name);
        submitPlaceType = getCardType(_submitList.Last().name);
        submitPlaceObjectPos = (_submitList.Last().transform.position);
        submitPlaceObject = _submitList.Last();

        ownValue = getCardValue(_selectedCard.name);
        seleCardType = getCardType(_selectedCard.name);
        int submitPlaceIndex = _numberCardManagerScript.getIndexFromSuitOrder(getCardType(_submitList.Last().name));
        int selCardIndex = _numberCardManagerScript.getIndexFromSuitOrder(getCardType(_selectedCard.name));
        // Example: a pile top of value 8 with suit index 0 accepts a value-8 card with suit index
        // 1 and rejects one with suit index 2.
        if (submitPlaceValue == ownValue && submitPlaceIndex == (selCardIndex - 1))
        {
            _submitList.Add(_selectedCard);
            string preTag = _selectedCard.tag;
            _selectedCard.tag = CardState.Submitted.ToString();
            int colIndex = _numberCardManagerScript.getColumnIndex(_selectedCard);
            int getDeckIndex = _numberCardManagerScript.getIndexFromDeck(_selectedCard.gameObject);

            // Deck cards are told apart by membership in topcornerObjectNumber, not by tag, since
            // the tag was already changed above.
            if (!_numberCardManagerScript.topcornerObjectNumber.Contains(_selectedCard))
            {
                //Undo
                Debug.Log("Open to Submit");
                if (PlayerPrefs.GetInt("TutorialNumber") == 1)
                {
                    _selectedCard.transform.position = submitPlaceObject.transform.position;
                    // The card has been added to the pile but not yet removed from its column, so
                    // its column position can still be read.
                    int undoOriginCardIndex = _numberCardManagerScript.getObjectIndexFromCol(_selectedCard.gameObject) - 1;
                    if (!isundoActive)
                    {
                        _undoStepNumber.Add(new UndoStepNumber
                        {
                            originColIndex = colIndex,
                            endColIndex = submitListIndex,
                            cardOriginLocation = preTag,
                            cardEndLocation = CardState.Submitted.ToString(),
                            originCardIndex = undoOriginCardIndex,
                            endCardIndex = _numberCardManagerScript.getIndexFromSubmit(_submitList, _selectedCard.gameObject)
                        });
                    }
                    ButtonScript.instance.moveCountnScoreNumber(1, Constants.openToSubmitScore);
                    SoundController.PlaySound(SoundController.CardMove);

                    _numberCardManagerScript.removeCardfromColumn(_selectedCard);
                    _numberCardManagerScript.openCardfromColumn(colIndex);
                    // The column the card left is opened and re-laid out only after the card is
                    // removed from it.
                    _numberCardManagerScript.rearrangeOpenCardPosition(colIndex);

                    isCardAvail = true;
                }
                else
                {
                    ButtonScript.instance.moveCountnScoreNumber(1, Constants.openToSubmitScore);
                    SoundController.PlaySound(SoundController.CardMove);

                    // Input stays locked until fortut2, which receives colIndex through
                    // oncompleteparams; the tween ends 1 unit below the pile card's z.
                    isSendBack = true;
                    submitPlaceObjectPos = submitPlaceObject.transform.position;
                    iTween.MoveTo(_selectedCard, iTween.Hash("x", submitPlaceObjectPos.x, "y", submitPlaceObjectPos.y, "z", submitPlaceObjectPos.z - 1, "time", 0.3f, "easetype", iTween.EaseType.linear, "oncompleteparams", colIndex, "onComplete", "fortut2", "onCompletetarget", this.gameObject));
                    isCardAvail = true;
                    return isCardAvail;
                }
            }
            else
            {
                //Undo
                Debug.Log("Deck to Submit Inside");
                _selectedCard.transform.position = submitPlaceObject.transform.position;
                if (!isundoActive)
                {
                    _undoStepNumber.Add(new UndoStepNumber
                    {
                        originColIndex = -1,
                        endColIndex = submitListIndex,
                        cardOriginLocation = preTag,
                        cardEndLocation = CardState.Submitted.ToString(),
                        originCardIndex = _numberCardManagerScript.getIndexFromDeck(_selectedCard),
                        endCardIndex = _numberCardManagerScript.getIndexFromSubmit(_submitList, _selectedCard.gameObject)
                    });
                }
                isCardAvail = true;
                // A deck card sent to a pile scores Constants.deckToSubmitScore, and RearrangeDeck
                // below closes the gap in the face-up row.
                ButtonScript.instance.moveCountnScoreNumber(1, Constants.deckToSubmitScore);
                SoundController.PlaySound(SoundController.CardMove);

                _numberCardManagerScript.removeCardfromColumn(_selectedCard);
                RearrangeDeck();
            }
            // The pile is re-laid out after the card's origin has been cleaned up, and resetMove
            // then schedules the completion check.
            setSubmitCardHint(_submitList, submitHintFont, _selectedCard);
            _numberCardManagerScript.rearrangeSubmmitedCards(_submitList);
            resetMove();
        }
        return isCardAvail;
    }

    /// <summary>
    /// Drag-to-submit. The card is appended to the target pile and tweened to the touched pile
    /// card, whose z is then set to 0. Column cards record undo, score Constants.openToSubmitScore
    /// and open their old column. Deck cards score Constants.deckToSubmitScore and trigger
    /// RearrangeDeck. The tween has no completion callback, so the bookkeeping and resetMove run
    /// while the card is still moving.
    /// </summary>
    private void submitCard(List<GameObject> submitCard, exSpriteFont submitHintFont, GameObject tmpPlaceObject, int submitListIndex)
    {
        submitCard.Add(_selectedCard);

        Vector3 pos = tmpPlaceObject.transform.position;
        iTween.MoveTo(_selectedCard, iTween.Hash("x", pos.x, "y", pos.y, "z", pos.z, "time", Constants.selectedCardTween, "easetype", iTween.EaseType.linear));

        pos.z = 0;
        tmpPlaceObject.transform.position = pos;
        int tmpColIndex = _numberCardManagerScript.getColumnIndex(tmpPlaceObject);
        // The column index is read before removeCardfromColumn, and the tag is saved before it
        // becomes Submitted, so the undo record keeps the origin.
        int selectedCardIndex = _numberCardManagerScript.getColumnIndex(_selectedCard);
        string tmpOriginLoc = _selectedCard.tag;
        _selectedCard.tag = CardState.Submitted.ToString();
        if (!_numberCardManagerScript.topcornerObjectNumber.Contains(_selectedCard))
        {

            if (!isundoActive)
            {
                _undoStepNumber.Add(new UndoStepNumber
                {
                    originColIndex = selectedCardIndex,
                    endColIndex = submitListIndex,
                    cardOriginLocation = tmpOriginLoc,
                    cardEndLocation = CardState.Submitted.ToString(),
                    originCardIndex = _numberCardManagerScript.getObjectIndexFromCol(_selectedCard.gameObject) - 1,
                    endCardIndex = _numberCardManagerScript.getIndexFromSubmit(submitCard, _selectedCard.gameObject)
                });
            }
            ButtonScript.instance.moveCountnScoreNumber(1, Constants.openToSubmitScore);
            SoundController.PlaySound(SoundController.CardMove);

            _numberCardManagerScript.removeCardfromColumn(_selectedCard);
            _numberCardManagerScript.openCardfromColumn(selectedCardIndex);
            _numberCardManagerScript.rearrangeOpenCardPosition(selectedCardIndex);
        }
        else
        {
            if (!isundoActive)
            {
                _undoStepNumber.Add(new UndoStepNumber
                {
                    originColIndex = -1,
                    endColIndex = submitListIndex,
                    cardOriginLocation = tmpOriginLoc,
                    cardEndLocation = CardState.Submitted.ToString(),
                    originCardIndex = _numberCardManagerScript.getIndexFromDeck(_selectedCard),
                    endCardIndex = _numberCardManagerScript.getIndexFromSubmit(submitCard, _selectedCard.gameObject)
                });
            }
            ButtonScript.instance.moveCountnScoreNumber(1, Constants.deckToSubmitScore);
            SoundController.PlaySound(SoundController.CardMove);
            _numberCardManagerScript.removeCardfromColumn(_selectedCard);
            RearrangeDeck();
        }
        setSubmitCardHint(submitCard, submitHintFont, _selectedCard);
        _numberCardManagerScript.rearrangeSubmmitedCards(submitCard);
        resetMove();
    }

    private void setSubmitCardHint(List<GameObject> submitCard, exSpriteFont submitHintFont, GameObject selectedCard)
    {

    }

    public void removeSubmitCardHint(exSpriteFont submitHintFont, GameObject selectedCard)
    {
    }

    /// <summary>
    /// Press test: a ray from the camera through the pointer decides whether anything was hit. On a
    /// hit it records the hit object's local position, which cardRetuned later uses as the return
    /// point.
    /// </summary>
    private void CheckClickStatus()
    {
        isMouseDrag = false;
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        if (Physics.Raycast(ray.origin, ray.direction * 10, out hit1))
        {
            isClickonMe = true;
            startPosition = hit1.collider.gameObject.transform.localPosition;
        }
    }

    /// <summary>
    /// Returns the object under the pointer, or null when nothing was hit, when the hit object's
    /// SpriteRenderer is disabled, or when the object is tagged Submitted.
    /// </summary>
    private GameObject ReturnClickedObject(out RaycastHit hit)
    {
        GameObject target = null;
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        if (Physics.Raycast(ray.origin, ray.direction * 10, out hit))
        {
            if (hit.collider.gameObject.GetComponent<SpriteRenderer>().enabled)
            {
                target = hit.collider.gameObject;
            }
            if (hit.collider.gameObject.tag == CardState.Submitted.ToString())
            {
                target = null;
            }
        }
        return target;
    }
    #endregion

    #region Helper Methods

    /// <summary>
    /// Card names hold underscore-separated fields, and the second field is the value; for example,
    /// a name like "x_7_Heart" gives 7. int.Parse throws if that field is not a number.
    /// </summary>
    public int getCardValue(String cardName)
    {
        String[] splitOption = cardName.Split('_');
        return int.Parse(splitOption[1]);
    }

    /// <summary>
    /// The third field is the suit string, which is compared with CardType names and the suit
    /// order.
    /// </summary>
    public string getCardType(String cardName)
    {
        String[] splitOption = cardName.Split('_');
        return splitOption[2];
    }

    /// <summary>
    /// True only when one card is black (Spade or Club) and the other red (Heart or Diamond). Two
    /// cards of the same colour, or any suit name outside those four, give false.
    /// </summary>
    public bool checkCardTypeFunc(string placeType, string selectedType)
    {
        bool isCheckValid = false;
        string placeTypeColor = getCardColor(placeType);
        string selectTypeColor = getCardColor(selectedType);
        if ((placeTypeColor == "Black" && selectTypeColor == "Red") || (placeTypeColor == "Red" && selectTypeColor == "Black"))
        {
            isCheckValid = true;
        }
        return isCheckValid;
    }

    /// <summary>
    /// Maps a suit name to "Black" or "Red"; any other string gives an empty string.
    /// </summary>
    string getCardColor(string type)
    {
        string color = string.Empty;
        if (type == CardType.Spade.ToString() || type == CardType.Club.ToString())
        {
            color = "Black";
        }
        if (type == CardType.Heart.ToString() || type == CardType.Diamond.ToString())
        {
            color = "Red";
        }
        return color;
    }
    #endregion

    #region Open Deck Cards

    /// <summary>
    /// Deck button handler. It does nothing while isSendBack is set or when there are no deck
    /// cards. If the sprite of args.Container is not named "uiTexCardBack", it refreshes: the
    /// face-up cards return to the deck position hidden, the score drops by Constants.refreshDeck
    /// (or to 0 if lower), the deck sprite returns, openCount goes to 0 and the undo history
    /// empties. Otherwise it counts a move and calls cardToOpen. After two waits it updates the
    /// tutorial hand and the undo button.
    /// </summary>
    IEnumerator openCardNumber(ButtonEventArgs args)
    {
        if (isSendBack)
        {
            yield break;
        }

        if (_numberCardManagerScript.topcornerObjectNumber.Count <= 0)
        {
            yield break;
        }
        TutorialStep(tutorialStepCounter);

        isClick = false;
        isAllOpen = false;

        if (args.Container.GetComponent<SpriteRenderer>().sprite.name != "uiTexCardBack")
        {
            foreach (GameObject card in openDeckCardsNumber)
            {
                card.transform.position = Constants.deckOpenCardPosition;
                card.SetActive(false);
            }
            if (ButtonScript.instance._score >= Constants.refreshDeck)
            {
                ButtonScript.instance.moveCountnScoreNumber(1, -Constants.refreshDeck);
                SoundController.PlaySound(SoundController.CardMove);
            }
            else
            {
                ButtonScript.instance._score = 0;
                ButtonScript.instance.moveCountnScoreNumber(1, 0);
                SoundController.PlaySound(SoundController.CardMove);
            }

            deckSpriteRender.sprite = deckSprite;
            openDeckCardsNumber.Clear();
            openCount = 0;

            if (openCount <= 0)
            {
                _undoStepNumber.Clear();
            }
        }
        else
        {
            ButtonScript.instance.moveCountnScoreNumber(1, 0);
            SoundController.PlaySound(SoundController.CardMove);
            cardToOpen();
        }
        // Each wait is one card-movement time plus 0.1 s: isClick is restored after the first, and
        // the tutorial hand and undo button are updated after the second.
        yield return new WaitForSeconds(Constants.tweenCardMovement + 0.1f);
        isClick = true;
        yield return new WaitForSeconds(Constants.tweenCardMovement + 0.1f);
        tutorialHandDisplayOnDeck();

        if (_undoStepNumber.Count > 0)
        {
            ButtonScript.instance.disableUndoButtonNumber(false);
        }
        else
        {
            ButtonScript.instance.disableUndoButtonNumber(true);
        }
    }

    /// <summary>
    /// Tutorial-only prompt after deck taps. The first tap starts the hand moving from the deck
    /// toward the table. The second puts the deck button on the TutorialNumber layer and pulses the
    /// hand over it with a "Tap Tap Tap" caption. Later taps change nothing here.
    /// </summary>
    void tutorialHandDisplayOnDeck()
    {
        if (PlayerPrefs.GetInt("TutorialNumber") == 1)
        {
            return;
        }
        getclick++;
        if (getclick == 1)
        {
            iTweenMoveHand(new Vector3(2.87f, 1.86f, -8), new Vector3(-1.85f, -0.25f, -8));
        }
        else if (getclick == 2)
        {
            openCardButtonNumber.Layer[0] = "TutorialNumber";
            iTween.Stop(tutHand);
            BonusTutorialHandEffect(new Vector3(2.87f, 1.86f, -8), 0.5f);
            tapText.SetActive(true);
            tapText.GetComponent<TextMesh>().text = "Tap Tap Tap";
        }
    }


    /// <summary>
    /// Reveals deck cards. When the face-up row already matches the deck size, it only switches to
    /// the refresh sprite. Otherwise it locks input. In three-card mode with at least three deck
    /// cards, it hides the current face-up cards and lays out the next three. In one-card mode it
    /// slides the row left and brings in topcornerObjectNumber[openCount], recording undo and
    /// advancing openCount.
    /// </summary>
    void cardToOpen()
    {
        if (openDeckCardsNumber.Count >= _numberCardManagerScript.topcornerObjectNumber.Count)
        {
            deckSpriteRender.sprite = refreshDeckSprite;
            return;
        }
        isSendBack = true;
        if (ButtonScript.instance.isThreeCards)
        {
            int cornerobjectCount = _numberCardManagerScript.topcornerObjectNumber.Count;
            // With fewer than three deck cards, three-card mode reveals nothing and only releases
            // the input lock.
            if (cornerobjectCount >= 3)
            {
                // Whatever is face up (zero to three cards) is cleared first, so three fresh cards
                // replace it.
                switch (openDeckCardsNumber.Count)
                {
                    case 0:
                        if (cornerobjectCount >= 3)
                        {
                            openDeckCardsNumber.Clear();
                            openThreeCardDeck();
                        }
                        break;
                    case 1:
                        if (cornerobjectCount >= 3)
                        {
                            removeThreeCards(1);
                            openThreeCardDeck();
                        }
                        break;
                    case 2:
                        if (cornerobjectCount >= 3)
                        {
                            removeThreeCards(2);
                            openThreeCardDeck();
                        }
                        break;
                    case 3:
                        if (cornerobjectCount >= 3)
                        {
                            removeThreeCards(3);
                            openThreeCardDeck();
                        }
                        break;
                }
            }
            else
            {
                isSendBack = false;
            }
        }
        else if (!ButtonScript.instance.isThreeCards)
        {
            // One-card mode. x positions 2.27, 1.74 and 1.21 are the newest, middle and oldest
            // slots, with z rising from 1 to 1.2. Older cards lose their colliders so only the
            // newest can be picked, and the setSendBack callback lifts the input lock when the
            // newest card lands.
            switch (openDeckCardsNumber.Count)
            {
                case 0:
                    // The undo record stores the revealed index as originCardIndex and, as
                    // endColIndex, the number of cards already face up, capped at 2; both
                    // locations are Deck.
                    if (!isundoActive)
                    {
                        _undoStepNumber.Add(new UndoStepNumber
                        {
                            originColIndex = -1,
                            endColIndex = 0,
                            cardOriginLocation = CardState.Deck.ToString(),
                            cardEndLocation = CardState.Deck.ToString(),
                            originCardIndex = openCount,
                            endCardIndex = -1
                        });
                    }
                    openDeckCardsNumber.Add(_numberCardManagerScript.topcornerObjectNumber[openCount]);
                    _numberCardManagerScript.topcornerObjectNumber[openCount].SetActive(true);
                    _numberCardManagerScript.topcornerObjectNumber[openCount].GetComponent<BoxCollider>().enabled = true;
                    iTween.MoveTo(_numberCardManagerScript.topcornerObjectNumber[openCount].gameObject, iTween.Hash("x", 2.27f, "z", 1, "time", Constants.tweenCardMovement, "easetype", iTween.EaseType.linear, "onComplete", "setSendBack", "onCompletetarget", this.gameObject));
                    break;

                case 1:
                    if (!isundoActive)
                    {
                        _undoStepNumber.Add(new UndoStepNumber
                        {
                            originColIndex = -1,
                            endColIndex = 1,
                            cardOriginLocation = CardState.Deck.ToString(),
                            cardEndLocation = CardState.Deck.ToString(),
                            originCardIndex = openCount,
                            endCardIndex = -1
                        });
                    }
                    iTween.MoveTo(openDeckCardsNumber[0].gameObject, iTween.Hash("x", 1.74f, "z", 1.1f, "time", Constants.tweenCardMovement, "easetype", iTween.EaseType.linear));
                    openDeckCardsNumber[0].GetComponent<BoxCollider>().enabled = false;

                    openDeckCardsNumber.Add(_numberCardManagerScript.topcornerObjectNumber[openCount]);
                    _numberCardManagerScript.topcornerObjectNumber[openCount].SetActive(true);
                    _numberCardManagerScript.topcornerObjectNumber[openCount].GetComponent<BoxCollider>().enabled = true;
                    iTween.MoveTo(_numberCardManagerScript.topcornerObjectNumber[openCount].gameObject, iTween.Hash("x", 2.27f, "z", 1, "time", Constants.tweenCardMovement, "easetype", iTween.EaseType.linear, "onComplete", "setSendBack", "onCompletetarget", this.gameObject));
                    break;
                case 2:
                    if (!isundoActive)
                    {
                        _undoStepNumber.Add(new UndoStepNumber
                        {
                            originColIndex = -1,
                            endColIndex = 2,
                            cardOriginLocation = CardState.Deck.ToString(),
                            cardEndLocation = CardState.Deck.ToString(),
                            originCardIndex = openCount,
                            endCardIndex = -1
                        });
                    }
                    iTween.MoveTo(openDeckCardsNumber[0].gameObject, iTween.Hash("x", 1.21f, "z", 1.2f, "time", Constants.tweenCardMovement, "easetype", iTween.EaseType.linear));
                    iTween.MoveTo(openDeckCardsNumber[1].gameObject, iTween.Hash("x", 1.74f, "z", 1.1f, "time", Constants.tweenCardMovement, "easetype", iTween.EaseType.linear));

                    openDeckCardsNumber[0].GetComponent<BoxCollider>().enabled = false;
                    openDeckCardsNumber[1].GetComponent<BoxCollider>().enabled = false;
                    openDeckCardsNumber.Add(_numberCardManagerScript.topcornerObjectNumber[openCount]);
                    _numberCardManagerScript.topcornerObjectNumber[openCount].SetActive(true);
                    _numberCardManagerScript.topcornerObjectNumber[openCount].GetComponent<BoxCollider>().enabled = true;
                    iTween.MoveTo(_numberCardManagerScript.topcornerObjectNumber[openCount].gameObject, iTween.Hash("x", 2.27f, "z", 1, "time", Constants.tweenCardMovement, "easetype", iTween.EaseType.linear, "onComplete", "setSendBack", "onCompletetarget", this.gameObject));
                    break;
                // With three cards already face up, the newcomer takes the newest slot, and
                // removeCard, as its completion callback, retires the oldest card and lifts the
                // input lock. Meanwhile the oldest card's z is raised by 1.
                case 3:
                    if (!isundoActive)
                    {
                        _undoStepNumber.Add(new UndoStepNumber
                        {
                            originColIndex = -1,
                            endColIndex = 2,
                            cardOriginLocation = CardState.Deck.ToString(),
                            cardEndLocation = CardState.Deck.ToString(),
                            originCardIndex = openCount,
                            endCardIndex = -1
                        });
                    }
                    iTween.MoveTo(openDeckCardsNumber[1].gameObject, iTween.Hash("x", 1.21f, "z", 1.2f, "time", Constants.tweenCardMovement, "easetype", iTween.EaseType.linear));
                    iTween.MoveTo(openDeckCardsNumber[2].gameObject, iTween.Hash("x", 1.74f, "z", 1.1f, "time", Constants.tweenCardMovement, "easetype", iTween.EaseType.linear));
                    openDeckCardsNumber[1].GetComponent<BoxCollider>().enabled = false;
                    openDeckCardsNumber[2].GetComponent<BoxCollider>().enabled = false;
                    openDeckCardsNumber.Add(_numberCardManagerScript.topcornerObjectNumber[openCount]);
                    _numberCardManagerScript.topcornerObjectNumber[openCount].SetActive(true);
                    _numberCardManagerScript.topcornerObjectNumber[openCount].GetComponent<BoxCollider>().enabled = true;
                    iTween.MoveTo(_numberCardManagerScript.topcornerObjectNumber[openCount].gameObject, iTween.Hash("x", 2.27f, "z", 1, "time", Constants.tweenCardMovement, "easetype", iTween.EaseType.linear, "onComplete", "removeCard", "onCompletetarget", this.gameObject));
                    openDeckCardsNumber[0].transform.position = new Vector3(
                    openDeckCardsNumber[0].transform.position.x,
                            openDeckCardsNumber[0].transform.position.y,
                            openDeckCardsNumber[0].transform.position.z + 1
                    );
                    break;
            }
            // In one-card mode this advances once per reveal; openThreeCardDeck advances openCount
            // itself.
            openCount++;
            Debug.Log("OpenCount in Open One: " + openCount);
        }

        // Once the face-up list matches the deck size the refresh sprite appears; isAllOpen is set
        // only when the deck holds a single card.
        if (openDeckCardsNumber.Count == _numberCardManagerScript.topcornerObjectNumber.Count)
        {
            deckSpriteRender.sprite = refreshDeckSprite;
            if (_numberCardManagerScript.topcornerObjectNumber.Count == 1)
            {
                isAllOpen = true;
            }
        }
    }

    /// <summary>
    /// Completion of the fourth reveal. The oldest face-up card returns to the deck position, is
    /// hidden with its collider re-enabled and leaves the list, which returns to three entries.
    /// </summary>
    void removeCard()
    {
        openDeckCardsNumber[0].transform.position = Constants.deckOpenCardPosition;
        openDeckCardsNumber[0].GetComponent<BoxCollider>().enabled = true;
        openDeckCardsNumber[0].SetActive(false);
        openDeckCardsNumber.RemoveAt(0);
        if (openCount == _numberCardManagerScript.topcornerObjectNumber.Count)
        {
            deckSpriteRender.sprite = refreshDeckSprite;
        }
        StartCoroutine(setSendBack());
    }

    /// <summary>
    /// A 0.1 s delay after a reveal tween before input is unlocked.
    /// </summary>
    IEnumerator setSendBack()
    {
        yield return new WaitForSeconds(0.1f);
        isSendBack = false;
    }

    /// <summary>
    /// Hides the first count face-up cards at the deck position, then empties the whole list.
    /// </summary>
    void removeThreeCards(int count)
    {
        for (int i = 0; i < count; i++)
        {
            openDeckCardsNumber[i].transform.position += new Vector3(0, 0, 1);
            openDeckCardsNumber[i].transform.position = Constants.deckOpenCardPosition;
            openDeckCardsNumber[i].SetActive(false);
        }
        openDeckCardsNumber.Clear();
    }

    /// <summary>
    /// Wraps openCount back to the start of the deck. Example: with 7 deck cards, successive
    /// three-card reveals take indexes 0-2, then 3-5, then 6, 0 and 1.
    /// </summary>
    void resetCount()
    {
        if (openCount == _numberCardManagerScript.topcornerObjectNumber.Count)
        {
            openCount = 0;
        }
    }

    /// <summary>
    /// Lays out three consecutive deck cards in the oldest, middle and newest slots, wrapping
    /// openCount through resetCount before each one. Only the newest gets an enabled collider, and
    /// input is unlocked after 0.1 s.
    /// </summary>
    void openThreeCardDeck()
    {
        for (int i = 0; i < 3; i++)
        {
            if (i == 0)
            {
                resetCount();
                openDeckCardsNumber.Add(_numberCardManagerScript.topcornerObjectNumber[openCount]);
                _numberCardManagerScript.topcornerObjectNumber[openCount].SetActive(true);
                _numberCardManagerScript.topcornerObjectNumber[openCount].GetComponent<BoxCollider>().enabled = false;
                _numberCardManagerScript.topcornerObjectNumber[openCount].transform.position = new Vector3(
                    1.21f,
                    _numberCardManagerScript.topcornerObjectNumber[openCount].transform.position.y,
                    1.2f
                );
            }
            else if (i == 1)
            {
                resetCount();
                openDeckCardsNumber.Add(_numberCardManagerScript.topcornerObjectNumber[openCount]);
                _numberCardManagerScript.topcornerObjectNumber[openCount].SetActive(true);
                _numberCardManagerScript.topcornerObjectNumber[openCount].GetComponent<BoxCollider>().enabled = false;
                _numberCardManagerScript.topcornerObjectNumber[openCount].transform.position = new Vector3(
                    1.74f,
                    _numberCardManagerScript.topcornerObjectNumber[openCount].transform.position.y,
                    1.1f
                );
            }
            else if (i == 2)
            {
                resetCount();
                openDeckCardsNumber.Add(_numberCardManagerScript.topcornerObjectNumber[openCount]);
                _numberCardManagerScript.topcornerObjectNumber[openCount].SetActive(true);
                _numberCardManagerScript.topcornerObjectNumber[openCount].GetComponent<BoxCollider>().enabled = true;
                _numberCardManagerScript.topcornerObjectNumber[openCount].transform.position = new Vector3(
                    2.27f,
                    _numberCardManagerScript.topcornerObjectNumber[openCount].transform.position.y,
                    1
                );
            }

            openCount++;
        }
        StartCoroutine(setSendBack());
    }

    /// <summary>
    /// Called after a face-up deck card leaves for a column or pile; it steps openCount back and
    /// repairs the row. With openCount 1 the list empties. With 2 or 3 the remaining cards slide
    /// one slot toward the newest and the last entry is dropped. Above 3 the two remaining cards
    /// shift right and topcornerObjectNumber[openCount - 3] fills the oldest slot, so three stay
    /// visible.
    /// </summary>
    public void RearrangeDeck()
    {
        Debug.Log("Open Count: " + openCount);
        if (openCount == 1)
        {
            openCount--;
            openDeckCardsNumber.Clear();
        }
        else if (openCount == 2)
        {
            openCount--;
            iTween.MoveTo(openDeckCardsNumber[0].gameObject, iTween.Hash("x", 2.27f, "z", 1f, "time", Constants.tweenCardMovement, "easetype", iTween.EaseType.linear, "onComplete", "setCollider", "oncompleteparams", openDeckCardsNumber[0], "onCompletetarget", this.gameObject));
            openDeckCardsNumber.RemoveAt(1);
        }
        else if (openCount == 3)
        {
            openCount--;
            iTween.MoveTo(openDeckCardsNumber[0].gameObject, iTween.Hash("x", 1.74f, "z", 1.1f, "time", Constants.tweenCardMovement, "easetype", iTween.EaseType.linear));
            openDeckCardsNumber[0].GetComponent<BoxCollider>().enabled = false;
            iTween.MoveTo(openDeckCardsNumber[1].gameObject, iTween.Hash("x", 2.27f, "z", 1f, "time", Constants.tweenCardMovement, "easetype", iTween.EaseType.linear, "onComplete", "setCollider", "oncompleteparams", openDeckCardsNumber[1], "onCompletetarget", this.gameObject));
            openDeckCardsNumber.RemoveAt(2);
        }
        else if (openCount > 3)
        {
            openDeckCardsNumber[2] = openDeckCardsNumber[1];
            iTween.MoveTo(openDeckCardsNumber[2].gameObject, iTween.Hash("delay", 0.1f, "x", 2.27f, "z", 1f, "time", Constants.tweenCardMovement, "easetype", iTween.EaseType.linear, "onComplete", "setCollider", "oncompleteparams", openDeckCardsNumber[2], "onCompletetarget", this.gameObject));
            openDeckCardsNumber[1] = openDeckCardsNumber[0];
            iTween.MoveTo(openDeckCardsNumber[1].gameObject, iTween.Hash("delay", 0.1f, "x", 1.74f, "z", 1.1f, "time", Constants.tweenCardMovement, "easetype", iTween.EaseType.linear));
            openDeckCardsNumber[1].GetComponent<BoxCollider>().enabled = false;
            openCount--;
            // Example: openCount 6 becomes 5, so deckCountIndex is 2 and topcornerObjectNumber[2]
            // fills the oldest slot.
            int deckCountIndex = openCount - 3;
            openDeckCardsNumber[0] = _numberCardManagerScript.topcornerObjectNumber[deckCountIndex];
            openDeckCardsNumber[0].transform.position = new Vector3(
                 1.21f,
                openDeckCardsNumber[0].transform.position.y,
                 2
            );
            openDeckCardsNumber[0].SetActive(true);
            openDeckCardsNumber[0].GetComponent<BoxCollider>().enabled = false;
            // The incoming card starts at z 2 and slides to the oldest slot's z of 1.2 after the
            // same 0.1 s delay as the other two cards.
            iTween.MoveTo(openDeckCardsNumber[0].gameObject, iTween.Hash("delay", 0.1f, "z", 1.2f, "time", Constants.tweenCardMovement, "easetype", iTween.EaseType.linear));
        }
    }

    /// <summary>
    /// Completion of the slide into the newest slot; after a further 0.3 s that card's collider is
    /// enabled so it can be picked.
    /// </summary>
    IEnumerator setCollider(GameObject colliderObject)
    {
        Debug.Log("set Collider");
        yield return new WaitForSeconds(0.3f);
        colliderObject.GetComponent<BoxCollider>().enabled = true;
    }

    #endregion

    #region Hint Khel

    //Hint
    IEnumerator HintButtonNumber(ButtonEventArgs args)
    {
        // Ignored while a hint is queued or showing. The button is punch-scaled, and 0.31 s later,
        // just after the 0.3 s punch ends, checkHint runs.
        if (isCheckHint)
        {
            yield break;
        }
        Debug.Log("Hint Button Clicked");
        iTween.PunchScale(args.Container, iTween.Hash("amount", new Vector3(-0.2f, -0.2f, -0.2f), "time", 0.3f));
        SoundController.PlaySound(SoundController.Buttonclick);
        yield return new WaitForSeconds(0.31f);
        checkHint();
    }

    /// <summary>
    /// Builds the hint queue in three passes. First come moves onto a submit pile from column tops
    /// or the face-up deck card, through checkOpentoSubmit. Then come column cards that fit onto
    /// another column's top, then the newest face-up deck card onto a column top; with no deck card
    /// face up the deck itself is hinted. instantiateHintObject is started by name so
    /// destroyHintnClear can stop it with StopCoroutine by name.
    /// </summary>
    public void checkHint()
    {
        isCheckHint = false;
        // Runs over the first Constants.lastCardValue piles. The flag only turns true, never false
        // again, once any call finds a move.
        for (int i = 0; i < Constants.lastCardValue; i++)
        {
            isCheckHint = checkOpentoSubmit(_numberCardManagerScript._submitList[i].submitChildList);
        }
        Debug.Log("Start Check");
        for (int i = 0; i < _numberCardManagerScript.setOpenColumnObjectNumber.Count; i++)
        {
            for (int j = _numberCardManagerScript.setOpenColumnObjectNumber[i].Count - 1; j >= 0; j--)
            {
                if (_numberCardManagerScript.setOpenColumnObjectNumber[i].Count == 0)
                {
                    break;
                }

                // Only cards tagged Open are tested as movable. Each is compared with every other
                // column's top, and at most one match per card is queued.
                if (_numberCardManagerScript.setOpenColumnObjectNumber[i][j].tag == CardState.Open.ToString())
                {
                    checkCardValue = getCardValue(_numberCardManagerScript.setOpenColumnObjectNumber[i][j].name);
                    checkCardType = getCardType(_numberCardManagerScript.setOpenColumnObjectNumber[i][j].name);
                    originObject = _numberCardManagerScript.setOpenColumnObjectNumber[i][j];
                    checkCardPos = _numberCardManagerScript.setOpenColumnObjectNumber[i][j].transform.position;
                    checkCardValue += 1;

                    for (int k = 0; k < _numberCardManagerScript.openCardFirstObjectNumber.Count; k++)
                    {
                        if (i == k || _numberCardManagerScript.openCardFirstObjectNumber[k] == null)
                        {
                            continue;
                        }
                        compareCardValue = getCardValue(_numberCardManagerScript.openCardFirstObjectNumber[k].name);
                        compareCardType = getCardType(_numberCardManagerScript.openCardFirstObjectNumber[k].name);

                        if (checkCardValue == compareCardValue && checkCardTypeFunc(compareCardType, checkCardType))
                        {
                            isCheckHint = true;
                            compareCardPos = _numberCardManagerScript.openCardFirstObjectNumber[k].transform.position;
                            compareCardPos.z = -7f;
                            hintCardObject.transform.position = checkCardPos;
                            hintCardObject.SetActive(true);
                            Debug.Log("Add From 3");
                            // The pair moves a clone of the card, with the cards stacked on it, to
                            // just below the matching top.
                            hintMovementNumber.Add(new HintMovementNumber { origObject = originObject, destObject = _numberCardManagerScript.openCardFirstObjectNumber[k] });
                            break;
                        }
                    }
                }
            }
        }

        // Only the newest face-up deck card, the last list entry, is considered, and a deck card
        // with no column target adds no hint.
        if (openDeckCardsNumber.Count > 0)
        {
            int deckOpenCount = openDeckCardsNumber.Count - 1;
            checkCardValue = getCardValue(openDeckCardsNumber[deckOpenCount].name);
            checkCardType = getCardType(openDeckCardsNumber[deckOpenCount].name);
            originObject = openDeckCardsNumber[deckOpenCount];
            checkCardPos = openDeckCardsNumber[deckOpenCount].transform.position;
            checkCardValue += 1;
            for (int k = 0; k < _numberCardManagerScript.openCardFirstObjectNumber.Count; k++)
            {
                if (_numberCardManagerScript.openCardFirstObjectNumber[k] == null)
                {
                    continue;
                }
                compareCardValue = getCardValue(_numberCardManagerScript.openCardFirstObjectNumber[k].name);
                compareCardType = getCardType(_numberCardManagerScript.openCardFirstObjectNumber[k].name);

                if (checkCardValue == compareCardValue && checkCardTypeFunc(compareCardType, checkCardType))
                {
                    isCheckHint = true;
                    compareCardPos = _numberCardManagerScript.openCardFirstObjectNumber[k].transform.position;
                    checkCardPos.z = -7.5f;
                    hintCardObject.transform.position = checkCardPos;
                    hintCardObject.SetActive(true);
                    Debug.Log("Add From 4");
                    hintMovementNumber.Add(new HintMovementNumber { origObject = originObject, destObject = _numberCardManagerScript.openCardFirstObjectNumber[k] });
                    break;
                }
            }
        }
        else
        {
            // With the face-up row empty, the hint points from the deck sprite's object to
            // dummyDeckNumber.
            isCheckHint = true;
            checkCardPos = deckSpriteRender.transform.position;
            checkCardPos.z = -7f;
            hintCardObject.transform.position = checkCardPos;
            hintCardObject.SetActive(true);
            Debug.Log("Add From 5");
            hintMovementNumber.Add(new HintMovementNumber { origObject = deckSpriteRender.transform.gameObject, destObject = dummyDeckNumber });
        }

        // The marker is hidden again; the visible hint is the clone animation started next.
        hintCardObject.SetActive(false);

        StartCoroutine("instantiateHintObject");
    }
    /// <summary>
    /// Plays each queued hint in turn. It clones the origin card with the cards stacked on it and
    /// moves the clone to the destination over 0.8 s after a 0.1 s delay, waiting 2 s before the
    /// next hint. A destination tagged Open is lowered by openCardDiffY, where a placed card would
    /// sit. When done, the queue is cleared and both hint flags reset.
    /// </summary>
    IEnumerator instantiateHintObject()
    {
        isHintRunning = true;
        for (int i = 0; i < hintMovementNumber.Count; i++)
        {
            Vector3 oriPos = hintMovementNumber[i].origObject.transform.position;
            oriPos.z = -7.2f;
            GameObject insta = getClone(hintMovementNumber[i].origObject);

            Vector3 destPos = hintMovementNumber[i].destObject.transform.position;

            if (hintMovementNumber[i].destObject.tag == CardState.Open.ToString())
            {
                destPos.y -= Constants.openCardDiffY;
            }
            iTween.MoveTo(insta, iTween.Hash("delay", 0.1f, "x", destPos.x, "y", destPos.y, "time", 0.8f, "easetype", iTween.EaseType.linear, "onComplete", "deleteHintCard", "oncompleteparams", insta, "onCompletetarget", this.gameObject));
            yield return new WaitForSeconds(2f);
        }
        hintMovementNumber.Clear();
        isHintRunning = false;
        isCheckHint = false;
    }

    /// <summary>
    /// Makes a clone for a hint. The cards above the origin in its column are parented to it first
    /// so Instantiate copies the whole stack, and then detachChildernInParent is applied to the
    /// origin. The clone sits at z -10 and is tagged Hint so destroyHintnClear can find it.
    /// </summary>
    private GameObject getClone(GameObject origin)
    {
        getReadytoCloneforHint(origin);
        GameObject newObject = Instantiate(origin) as GameObject;
        extention.detachChildernInParent<NumberCardScript>(origin, numberCardScriptComponent);
        Vector3 newPos = origin.transform.position;
        newPos.z = -10;
        newObject.transform.position = newPos;
        newObject.tag = CardState.Hint.ToString();
        return newObject;
    }

    /// <summary>
    /// Parents every card after origin in its column to origin. A card outside any column (negative
    /// column index) and the last card of a column get nothing parented.
    /// </summary>
    private void getReadytoCloneforHint(GameObject origin)
    {
        int colIndex = _numberCardManagerScript.getColumnIndex(origin);
        if (colIndex < 0)
        {
            return;
        }
        int originIndex = _numberCardManagerScript.setOpenColumnObjectNumber[colIndex].IndexOf(origin);

        for (int i = originIndex + 1; i < _numberCardManagerScript.setOpenColumnObjectNumber[colIndex].Count; i++)
        {
            _numberCardManagerScript.setOpenColumnObjectNumber[colIndex][i].transform.parent = origin.transform;
        }
    }

    /// <summary>
    /// Blinks a finished hint clone off and on in 0.2 s steps, then destroys it. Each step checks
    /// the object still exists, because destroyHintnClear may already have destroyed it.
    /// </summary>
    IEnumerator deleteHintCard(GameObject go)
    {
        yield return new WaitForSeconds(0.2f);
        if (go)
        {
            go.SetActive(false);
        }
        yield return new WaitForSeconds(0.2f);
        if (go)
        {
            go.SetActive(true);
        }
        yield return new WaitForSeconds(0.2f);
        if (go)
        {
            Destroy(go);
        }
    }

    /// <summary>
    /// Cancels hints: stops the queue coroutine started by name, empties the queue, destroys every
    /// object tagged Hint and clears both flags so the hint button works again.
    /// </summary>
    void destroyHintnClear()
    {
        StopCoroutine("instantiateHintObject");
        hintMovementNumber.Clear();
        GameObject[] tagObejct = GameObject.FindGameObjectsWithTag(CardState.Hint.ToString());
        foreach (GameObject target in tagObejct)
        {
            Destroy(target);
        }
        isHintRunning = false;
        isCheckHint = false;
    }

    /// <summary>
    /// Looks for a card that can go onto the given pile: first a column top, then the newest
    /// face-up deck card. Each needs the pile's last value and the suit one step later in the suit
    /// order. A match queues a pair moving from the candidate to the pile card, and the column
    /// search stops at its first match. The result is the shared isCheckHint, which this method
    /// only ever sets to true.
    /// </summary>
    private bool checkOpentoSubmit(List<GameObject> submitList)
    {
        compareCardValue = -1;
        checkCardValue = -1;
        originObject = null;
        checkCardPos = Vector3.zero;
        compareCardPos = Vector3.zero;

        checkCardValue = getCardValue(submitList.Last().name);
        checkCardPos = submitList.Last().transform.position;
        originObject = submitList.Last();

        for (int i = 0; i < _numberCardManagerScript.openCardFirstObjectNumber.Count; i++)
        {
            if (_numberCardManagerScript.openCardFirstObjectNumber[i] == null)
            {
                continue;
            }
            compareCardValue = getCardValue(_numberCardManagerScript.openCardFirstObjectNumber[i].name);
            // Example: a pile ending in a value-4 card with suit index 2 matches a value-4 column
            // top whose suit index is 3.
            int submitValue = _numberCardManagerScript.getIndexFromSuitOrder(getCardType(submitList.Last().name));
            int selCardIndex = _numberCardManagerScript.getIndexFromSuitOrder(getCardType(_numberCardManagerScript.openCardFirstObjectNumber[i].name));
            
            if (checkCardValue == compareCardValue && submitValue == (selCardIndex - 1))
            {
                isCheckHint = true;
                compareCardPos = _numberCardManagerScript.openCardFirstObjectNumber[i].transform.position;
                compareCardPos.z = -7;
                hintCardObject.transform.position = compareCardPos;
                hintCardObject.SetActive(true);

                Debug.Log("Add From 1");
                hintMovementNumber.Add(new HintMovementNumber { origObject = _numberCardManagerScript.openCardFirstObjectNumber[i], destObject = originObject });
                break;
            }
        }
        // The newest face-up card is the last of up to three entries.
        GameObject checkCardDrag = null;
        if (openDeckCardsNumber.Count > 0)
        {
            if (openDeckCardsNumber.Count == 1)
            {
                checkCardDrag = openDeckCardsNumber[0];
            }
            else if (openDeckCardsNumber.Count == 2)
            {
                checkCardDrag = openDeckCardsNumber[1];
            }
            else if (openDeckCardsNumber.Count == 3)
            {
                checkCardDrag = openDeckCardsNumber[2];
            }
            compareCardValue = getCardValue(checkCardDrag.name);
            int submitValue = _numberCardManagerScript.getIndexFromSuitOrder(getCardType(submitList.Last().name));
            int checkCardDragIndex = _numberCardManagerScript.getIndexFromSuitOrder(getCardType(checkCardDrag.name));
            if (checkCardValue == compareCardValue && submitValue == (checkCardDragIndex - 1))
            {
                isCheckHint = true;
                compareCardPos = checkCardDrag.transform.position;
                compareCardPos.z = -7f;
                hintCardObject.transform.position = compareCardPos;
                hintCardObject.SetActive(true);

                Debug.Log("Add From 2");
                hintMovementNumber.Add(new HintMovementNumber { origObject = checkCardDrag, destObject = originObject });
            }
        }
        return isCheckHint;
    }

    IEnumerator disableHintCard()
    {
        yield return new WaitForSeconds(0.2f);
    }
    #endregion

#region Tutorial

    //Timer
    private void GameTimer()
    {
        // Clock and penalty. Elapsed time is truncated to whole seconds and formatted mm:ss, or
        // hh:mm:ss once an hour is reached. At each multiple of ten seconds the score loses
        // Constants.on10SecEmpty once, or is set to 0 if it is not greater than that. Example:
        // 75.4 s shows 01:15, the frames during second 80 take one deduction, and getRoundValue
        // resets during second 81.
        if (!startTimer)
        {
            return;
        }
        gameTimer += Time.deltaTime;
        gameTimerRound = (int)gameTimer;
        timeSpan = new TimeSpan(0, 0, gameTimerRound);
        if (timeSpan.Hours > 0)
        {
            timeString = new DateTime(timeSpan.Ticks).ToString("hh:mm:ss");
        }
        else
        {
            timeString = new DateTime(timeSpan.Ticks).ToString("mm:ss");
        }
        ButtonScript.instance.timerTextDisplayNumber(timeString);
        if (((gameTimerRound) % 10) == 0 && gameTimerRound != 0)
        {
            if (!getRoundValue)
            {
                getRoundValue = true;
                if (ButtonScript.instance._score > Constants.on10SecEmpty)
                {
                    ButtonScript.instance.moveCountnScoreNumber(0, -Constants.on10SecEmpty);
                }
                else
                {
                    ButtonScript.instance._score = 0;
                    ButtonScript.instance.moveCountnScoreNumber(0, 0);
                }
            }
        }
        else
        {
            getRoundValue = false;
        }
    }


    private void setTutorial()
    {
        
        // Starts the tutorial unless PlayerPrefs TutorialNumber is 1. All four buttons go to the
        // TutorialNumber layer, column tops are disabled and the hand pulses. The deck button
        // alone is then set back to "Game Play", and every Open, Submitted and column-top collider
        // is turned off.
        if (PlayerPrefs.GetInt("TutorialNumber") == 1)
        {
            return;
        }
        gpButtonLayer("TutorialNumber");
        
        openCardButtonNumber.Layer[0] = "Game Play";

        setColliderTutorial(-1);
    }

    /// <summary>
    /// Sets all four buttons to the given layer, turns off every column top's collider and starts
    /// the pulsing hand at its fixed start point. Every column top must be non-null here.
    /// </summary>
    public void gpButtonLayer(string layer)
    {
        openCardButtonNumber.Layer[0] = layer;
        settingButtonNumber.Layer[0] = layer;
        hintButtonNumber.Layer[0] = layer;
        undoButtonNumber.Layer[0] = layer;
        foreach (GameObject go in _numberCardManagerScript.openCardFirstObjectNumber)
        {
            go.GetComponent<BoxCollider>().enabled = false;
        }
        BonusTutorialHandEffectIn(0.5f);
    }

    /// <summary>
    /// Turns off every Open and Submitted collider and every column top except the one at index,
    /// which is enabled. Passing -1 leaves all of them off, and the entry at index must not be
    /// null.
    /// </summary>
    void setColliderTutorial(int index)
    {
        GameObject[] openTag = GameObject.FindGameObjectsWithTag(CardState.Open.ToString());
        foreach (GameObject card in openTag)
        {
            card.GetComponent<BoxCollider>().enabled = false;
        }

        GameObject[] submitTag = GameObject.FindGameObjectsWithTag(CardState.Submitted.ToString());
        foreach (GameObject card in submitTag)
        {
            card.GetComponent<BoxCollider>().enabled = false;
        }

        for (int i = _numberCardManagerScript.openCardFirstObjectNumber.Count - 1; i >= 0; i--)
        {
            if (i == index)
            {
                _numberCardManagerScript.openCardFirstObjectNumber[i].GetComponent<BoxCollider>().enabled = true;
            }
            else
            {
                if (_numberCardManagerScript.openCardFirstObjectNumber[i] != null)
                {
                    _numberCardManagerScript.openCardFirstObjectNumber[i].GetComponent<BoxCollider>().enabled = false;
                }
            }
        }
    }

    /// <summary>
    /// Ends the tutorial restrictions. It re-enables Open and Submitted colliders, every column
    /// top, and the placeholder of each empty column. It shuffles the deck list, puts the current
    /// layer and all four buttons on "Game Play", and resets the selection, which also runs the
    /// completion check.
    /// </summary>
    public void activeColliderTutorial()
    {
        GameObject[] openTag = GameObject.FindGameObjectsWithTag(CardState.Open.ToString());
        foreach (GameObject card in openTag)
        {
            card.GetComponent<BoxCollider>().enabled = true;
        }

        GameObject[] submitTag = GameObject.FindGameObjectsWithTag(CardState.Submitted.ToString());
        foreach (GameObject card in submitTag)
        {
            card.GetComponent<BoxCollider>().enabled = true;
        }

        for (int i = 0; i < _numberCardManagerScript.openCardFirstObjectNumber.Count; i++)
        {
            if (_numberCardManagerScript.openCardFirstObjectNumber[i] != null)
            {
                _numberCardManagerScript.openCardFirstObjectNumber[i].GetComponent<BoxCollider>().enabled = true;
            }
            else
            {
                _numberCardManagerScript.lastDisableCardNumber[i].GetComponent<BoxCollider>().enabled = true;
            }
        }
        GameEngine.Shuffle<GameObject>(_numberCardManagerScript.topcornerObjectNumber);
        GameEngine.CurrentLayer = "Game Play";
        openCardButtonNumber.Layer[0] = GameEngine.CurrentLayer;
        settingButtonNumber.Layer[0] = GameEngine.CurrentLayer;
        hintButtonNumber.Layer[0] = GameEngine.CurrentLayer;
        undoButtonNumber.Layer[0] = GameEngine.CurrentLayer;

        resetMove();
    }

    /// <summary>
    /// Re-shows the prompt for the given step after a press that did not lead where the tutorial
    /// expects; each case places the hand at its own point, and a step without a case shows
    /// nothing. It does nothing once the tutorial is done.
    /// </summary>
    IEnumerator enableHandiTween(int counter)
    {
        if (PlayerPrefs.GetInt("TutorialNumber") == 1)
        {
            yield break;
        }
        yield return new WaitForSeconds(0);
        Debug.Log("Step Counter: " + counter);
        switch (counter)
        {
            case 0:
                BonusTutorialHandEffectIn(0.5f);
                break;
            case 1:
                iTweenMoveHand(new Vector3(2.87f, 1.86f, -8), new Vector3(-1.85f, -0.25f, -8));
                break;
            case 2:
                BonusTutorialHandEffect(new Vector3(-3.05f, 0f, -8), 0.5f);
                tapText.SetActive(true);
                break;
            case 3:
                iTween.Stop(tutHand);
                BonusTutorialHandEffect(new Vector3(4f, -0.66f, -8), 0.5f);
                tapText.SetActive(true);
                tapText.GetComponent<TextMesh>().text = "Tap Tap Tap";
                break;
            case 4:
                iTween.Stop(tutHand);
                BonusTutorialHandEffect(new Vector3(-1.78f, 0.54f, -8), 0.5f);
                tapText.SetActive(true);
                tapText.GetComponent<TextMesh>().text = "Tap Tap Tap";
                break;
            case 5:
                iTween.Stop(tutHand);
                BonusTutorialHandEffect(new Vector3(-1.8f, 0f, -8), 0.5f);
                tapText.SetActive(true);
                tapText.GetComponent<TextMesh>().text = "Tap Tap Tap";
                break;
            case 6:
                iTween.Stop(tutHand);
                BonusTutorialHandEffect(new Vector3(4.2f, -0.7f, -8), 0.5f);
                tapText.SetActive(true);
                tapText.GetComponent<TextMesh>().text = "Tap Tap Tap";
                break;
            case 7:
                iTween.Stop(tutHand);
                BonusTutorialHandEffect(new Vector3(4.2f, -0.4f, -8), 0.5f);
                tapText.SetActive(true);
                tapText.GetComponent<TextMesh>().text = "Tap Tap Tap";
                break;
            case 8:
                iTween.Stop(tutHand);
                BonusTutorialHandEffect(new Vector3(-0.6f, -0.45f, -8), 0.5f);
                tapText.SetActive(true);
                tapText.GetComponent<TextMesh>().text = "Tap Tap Tap";
                break;
            case 9:
                iTween.Stop(tutHand);
                BonusTutorialHandEffect(new Vector3(0.4f, -0.4f, -8), 0.5f);
                tapText.SetActive(true);
                tapText.GetComponent<TextMesh>().text = "Tap Tap Tap";
                break;
            case 10:
                iTween.Stop(tutHand);
                BonusTutorialHandEffect(new Vector3(1.7f, -0.5f, -8), 0.5f);
                tapText.SetActive(true);
                tapText.GetComponent<TextMesh>().text = "Tap Tap Tap";
                break;
            case 11:
                iTween.Stop(tutHand);
                BonusTutorialHandEffect(new Vector3(4, -0.24f, -8), 0.5f);
                tapText.SetActive(true);
                tapText.GetComponent<TextMesh>().text = "Tap Tap Tap";
                break;
            case 12:
                iTween.Stop(tutHand);
                BonusTutorialHandEffect(new Vector3(0.5f, -0.3f, -8), 0.5f);
                tapText.SetActive(true);
                tapText.GetComponent<TextMesh>().text = "Tap Tap Tap";
                break;
            case 13:
                iTween.Stop(tutHand);
                BonusTutorialHandEffect(new Vector3(0.5f, -0.2f, -8), 0.5f);
                tapText.SetActive(true);
                tapText.GetComponent<TextMesh>().text = "Tap Tap Tap";
                break;
            case 14:
                iTween.Stop(tutHand);
                BonusTutorialHandEffect(new Vector3(0.6f, -0.15f, -8), 0.5f);
                tapText.SetActive(true);
                tapText.GetComponent<TextMesh>().text = "Tap Tap Tap";
                break;
            case 15:
                iTween.Stop(tutHand);
                BonusTutorialHandEffect(new Vector3(-1.9f, 0, -8), 0.5f);
                tapText.SetActive(true);
                tapText.GetComponent<TextMesh>().text = "Tap Tap Tap";
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Tutorial state machine, checked after each move and each deck tap. Each case tests the board
    /// for the result of the instructed move: a column top's value, a column becoming empty or
    /// non-empty, or a pile reaching a given size. On a match the hand and caption move, only the
    /// next target's colliders are enabled, and the counter advances; otherwise the same step is
    /// tested next time.
    /// </summary>
    private void TutorialStep(int step)
    {
        if (PlayerPrefs.GetInt("TutorialNumber") == 1)
        {
            return;
        }
        Debug.Log("Step Counter; " + step);
        switch (step)
        {
            case 0:
                iTween.Stop(tutHand);
                tutHand.transform.localScale = Vector3.one;
                tutHand.SetActive(false);
                // The deck button is locked and only column 1's top is enabled, and only when the
                // game is on the "Game Play" layer.
                if (GameEngine.CurrentLayer == "Game Play")
                {
                    openCardButtonNumber.Layer[0] = "TutorialNumber";
                    setColliderTutorial(1);
                    ButtonScript.instance.defaultThreeCardState();
                }
                Debug.Log(step + " Completed");
                tutorialStepCounter += 1;
                break;
            case 1:
                // This step waits until column 1's top has value 12, and re-shows its own prompt
                // until then.
                if (getCardValue(_numberCardManagerScript.openCardFirstObjectNumber[1].name) != 12)
                {
                    StartCoroutine(enableHandiTween(step));
                }
                else
                {
                    BonusTutorialHandEffect(new Vector3(-3.05f, 0, -8), 0.5f);
                    tapText.SetActive(true);
                    tapText.GetComponent<TextMesh>().text = "You can also tap\nthe card to send\nit directly to\nthe destination";
                    setColliderTutorial(-1);
                    _numberCardManagerScript.openCardFirstObjectNumber[0].GetComponent<BoxCollider>().enabled = true;
                    Debug.Log(step + " Completed");
                    tutorialStepCounter += 1;
                }
                break;
            case 2:
                // Advances once _submitList[0] holds two cards, then enables only the seventh card
                // of column list 6.
                if (_numberCardManagerScript._submitList[0].submitChildList.Count == 2)
                {
                    iTween.Stop(tutHand);
                    BonusTutorialHandEffect(new Vector3(4f, -0.66f, -8), 0.5f);
                    tapText.SetActive(true);
                    tapText.GetComponent<TextMesh>().text = "Tap Tap Tap";
                    setColliderTutorial(-1);
                    _numberCardManagerScript.setOpenColumnObjectNumber[6][6].GetComponent<BoxCollider>().enabled = true;
                    Debug.Log(step + " Completed");
                    tutorialStepCounter += 1;
                }
                break;
            case 3:
                if (getCardValue(_numberCardManagerScript.openCardFirstObjectNumber[1].name) == 11)
                {
                    iTween.Stop(tutHand);
                    BonusTutorialHandEffect(new Vector3(-1.78f, 0.54f, -8), 0.5f);
                    tapText.SetActive(true);
                    tapText.GetComponent<TextMesh>().text = "Tap Tap Tap";
                    setColliderTutorial(-1);
                    _numberCardManagerScript.setOpenColumnObjectNumber[1][0].GetComponent<BoxCollider>().enabled = true;
                    _numberCardManagerScript.setOpenColumnObjectNumber[1][1].GetComponent<BoxCollider>().enabled = true;
                    _numberCardManagerScript.openCardFirstObjectNumber[1].GetComponent<BoxCollider>().enabled = true;
                    Debug.Log(step + " Completed");
                    tutorialStepCounter += 1;
                }
                break;
            case 4:
                if (getCardValue(_numberCardManagerScript.openCardFirstObjectNumber[1].name) == 1)
                {
                    iTween.Stop(tutHand);
                    BonusTutorialHandEffect(new Vector3(-1.8f, 0f, -8), 0.5f);
                    tapText.SetActive(true);
                    tapText.GetComponent<TextMesh>().text = "Tap Tap Tap";
                    setColliderTutorial(-1);
                    _numberCardManagerScript.openCardFirstObjectNumber[1].GetComponent<BoxCollider>().enabled = true;
                    Debug.Log(step + " Completed");
                    tutorialStepCounter += 1;
                }
                break;
            case 5:
                // Advances once column 1 has no top card, then enables only column 6's top.
                if (_numberCardManagerScript.openCardFirstObjectNumber[1] == null)
                {
                    iTween.Stop(tutHand);
                    BonusTutorialHandEffect(new Vector3(4.2f, -0.7f, -8), 0.5f);
                    tapText.SetActive(true);
                    tapText.GetComponent<TextMesh>().text = "Tap Tap Tap";
                    setColliderTutorial(-1);
                    _numberCardManagerScript.openCardFirstObjectNumber[6].GetComponent<BoxCollider>().enabled = true;
                    Debug.Log(step + " Completed");
                    tutorialStepCounter += 1;
                }
                break;
            case 6:
                if (getCardValue(_numberCardManagerScript.openCardFirstObjectNumber[6].name) == 5)
                {
                    iTween.Stop(tutHand);
                    BonusTutorialHandEffect(new Vector3(4.2f, -0.4f, -8), 0.5f);
                    tapText.SetActive(true);
                    tapText.GetComponent<TextMesh>().text = "Tap Tap Tap";
                    setColliderTutorial(-1);
                    _numberCardManagerScript.openCardFirstObjectNumber[6].GetComponent<BoxCollider>().enabled = true;
                    Debug.Log(step + " Completed");
                    tutorialStepCounter += 1;
                }
                break;
            case 7:
                if (_numberCardManagerScript._submitList[4].submitChildList.Count == 2)
                {
                    iTween.Stop(tutHand);
                    BonusTutorialHandEffect(new Vector3(-0.6f, -0.45f, -8), 0.5f);
                    tapText.SetActive(true);
                    tapText.GetComponent<TextMesh>().text = "Tap Tap Tap";
                    setColliderTutorial(-1);
                    _numberCardManagerScript.openCardFirstObjectNumber[2].GetComponent<BoxCollider>().enabled = true;
                    Debug.Log(step + " Completed");
                    tutorialStepCounter += 1;
                }
                break;
            case 8:
                if (_numberCardManagerScript._submitList[5].submitChildList.Count == 2)
                {
                    iTween.Stop(tutHand);
                    BonusTutorialHandEffect(new Vector3(0.4f, -0.4f, -8), 0.5f);
                    tapText.SetActive(true);
                    tapText.GetComponent<TextMesh>().text = "Tap Tap Tap";
                    setColliderTutorial(-1);
                    _numberCardManagerScript.openCardFirstObjectNumber[3].GetComponent<BoxCollider>().enabled = true;
                    Debug.Log(step + " Completed");
                    tutorialStepCounter += 1;
                }
                break;
            case 9:
                if (_numberCardManagerScript._submitList[9].submitChildList.Count == 2)
                {
                    iTween.Stop(tutHand);
                    BonusTutorialHandEffect(new Vector3(1.7f, -0.5f, -8), 0.5f);
                    tapText.SetActive(true);
                    tapText.GetComponent<TextMesh>().text = "Tap Tap Tap";
                    setColliderTutorial(-1);
                    _numberCardManagerScript.openCardFirstObjectNumber[4].GetComponent<BoxCollider>().enabled = true;
                    Debug.Log(step + " Completed");
                    tutorialStepCounter += 1;
                }
                break;
            case 10:
                if (_numberCardManagerScript._submitList[4].submitChildList.Count == 3)
                {
                    iTween.Stop(tutHand);
                    BonusTutorialHandEffect(new Vector3(4, -0.24f, -8), 0.5f);
                    tapText.SetActive(true);
                    tapText.GetComponent<TextMesh>().text = "Tap Tap Tap";
                    setColliderTutorial(-1);
                    _numberCardManagerScript.openCardFirstObjectNumber[6].GetComponent<BoxCollider>().enabled = true;
                    Debug.Log(step + " Completed");
                    tutorialStepCounter += 1;
                }
                break;
            case 11:
                if (_numberCardManagerScript._submitList[8].submitChildList.Count == 2)
                {
                    iTween.Stop(tutHand);
                    BonusTutorialHandEffect(new Vector3(0.5f, -0.3f, -8), 0.5f);
                    tapText.SetActive(true);
                    tapText.GetComponent<TextMesh>().text = "Tap Tap Tap";
                    setColliderTutorial(-1);
                    _numberCardManagerScript.openCardFirstObjectNumber[3].GetComponent<BoxCollider>().enabled = true;
                    Debug.Log(step + " Completed");
                    tutorialStepCounter += 1;
                }
                break;
            case 12:
                if (_numberCardManagerScript._submitList[8].submitChildList.Count == 3)
                {
                    iTween.Stop(tutHand);
                    BonusTutorialHandEffect(new Vector3(0.5f, -0.2f, -8), 0.5f);
                    tapText.SetActive(true);
                    tapText.GetComponent<TextMesh>().text = "Tap Tap Tap";
                    setColliderTutorial(-1);
                    _numberCardManagerScript.openCardFirstObjectNumber[3].GetComponent<BoxCollider>().enabled = true;
                    Debug.Log(step + " Completed");
                    tutorialStepCounter += 1;
                }
                break;
            case 13:
                if (_numberCardManagerScript.openCardFirstObjectNumber[1] != null)
                {
                    iTween.Stop(tutHand);
                    BonusTutorialHandEffect(new Vector3(0.6f, -0.15f, -8), 0.5f);
                    tapText.SetActive(true);
                    tapText.GetComponent<TextMesh>().text = "Tap Tap Tap";
                    setColliderTutorial(-1);
                    _numberCardManagerScript.openCardFirstObjectNumber[3].GetComponent<BoxCollider>().enabled = true;
                    Debug.Log(step + " Completed");
                    tutorialStepCounter += 1;
                }
                break;
            case 14:
                if (_numberCardManagerScript._submitList[6].submitChildList.Count == 2)
                {
                    iTween.Stop(tutHand);
                    BonusTutorialHandEffect(new Vector3(-1.9f, 0, -8), 0.5f);
                    tapText.SetActive(true);
                    tapText.GetComponent<TextMesh>().text = "Tap Tap Tap";
                    setColliderTutorial(-1);
                    _numberCardManagerScript.openCardFirstObjectNumber[1].GetComponent<BoxCollider>().enabled = true;
                    Debug.Log(step + " Completed");
                    tutorialStepCounter += 1;
                }
                break;
            case 15:
                // Final step: once _submitList[12] holds two cards, all colliders go off, the hand
                // is hidden and the layer becomes "TutorialContinue", which also makes Update
                // ignore input, before the continue prompt starts.
                if (_numberCardManagerScript._submitList[12].submitChildList.Count == 2)
                {
                    setColliderTutorial(-1);
                    resetHand();
                    GameEngine.CurrentLayer = "TutorialContinue";
                    resetHand();
                    StartCoroutine(ButtonScript.instance.activeTaptoContinue());

                    Debug.Log(step + " Completed");
                    tutorialStepCounter += 1;
                }
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Pulsing hand loop. In places the hand at its fixed start point and shrinks it to 0.8 after
    /// the delay, and Out grows it back to 1 and calls In again with a 1 s delay. The pair repeats
    /// until iTween.Stop is called on the hand. Example: the first shrink starts at 0.5 s, the hand
    /// is full size again at 1.5 s, and the next shrink starts at 2.5 s.
    /// </summary>
    void BonusTutorialHandEffectIn(float delay)
    {
        tutHand.SetActive(true);
        tutHand.transform.position = new Vector3(3.9f, 2.05f, -8f);
        iTween.ScaleTo(tutHand, iTween.Hash("delay", delay, "x", 0.8f, "y", 0.8f, "time", 0.5f, "easetype", iTween.EaseType.linear, "onComplete", "BonusTutorialHandEffectOut", "onCompletetarget", this.gameObject));
    }
    void BonusTutorialHandEffectOut()
    {
        iTween.ScaleTo(tutHand, iTween.Hash("x", 1f, "y", 1f, "time", 0.5f, "easetype", iTween.EaseType.linear, "onComplete", "BonusTutorialHandEffectIn", "oncompleteparams", 1f, "onCompletetarget", this.gameObject));
    }

    /// <summary>
    /// The same loop without repositioning, so the hand pulses wherever it stands.
    /// </summary>
    void BonusTutorialHandEffectIn1(float delay)
    {
        tutHand.SetActive(true);
        iTween.ScaleTo(tutHand, iTween.Hash("delay", delay, "x", 0.8f, "y", 0.8f, "time", 0.5f, "easetype", iTween.EaseType.linear, "onComplete", "BonusTutorialHandEffectOut1", "onCompletetarget", this.gameObject));
    }
    void BonusTutorialHandEffectOut1()
    {
        iTween.ScaleTo(tutHand, iTween.Hash("x", 1f, "y", 1f, "time", 0.5f, "easetype", iTween.EaseType.linear, "onComplete", "BonusTutorialHandEffectIn1", "oncompleteparams", 1f, "onCompletetarget", this.gameObject));
    }

    /// <summary>
    /// This pair and the next three pairs run the same loop, each putting the hand back at its own
    /// fixed point at every cycle.
    /// </summary>
    void BonusTutorialHandEffectIn2(float delay)
    {
        tutHand.SetActive(true);
        tutHand.transform.position = new Vector3(4f, -0.66f, -8);
        iTween.ScaleTo(tutHand, iTween.Hash("delay", delay, "x", 0.8f, "y", 0.8f, "time", 0.5f, "easetype", iTween.EaseType.linear, "onComplete", "BonusTutorialHandEffectOut2", "onCompletetarget", this.gameObject));
    }
    void BonusTutorialHandEffectOut2()
    {
        iTween.ScaleTo(tutHand, iTween.Hash("x", 1f, "y", 1f, "time", 0.5f, "easetype", iTween.EaseType.linear, "onComplete", "BonusTutorialHandEffectIn2", "oncompleteparams", 1f, "onCompletetarget", this.gameObject));
    }

    void BonusTutorialHandEffectIn3(float delay)
    {
        tutHand.SetActive(true);
        tutHand.transform.position = new Vector3(-3.05f, 0, -8);
        iTween.ScaleTo(tutHand, iTween.Hash("delay", delay, "x", 0.8f, "y", 0.8f, "time", 0.5f, "easetype", iTween.EaseType.linear, "onComplete", "BonusTutorialHandEffectOut3", "onCompletetarget", this.gameObject));
    }
    void BonusTutorialHandEffectOut3()
    {
        iTween.ScaleTo(tutHand, iTween.Hash("x", 1f, "y", 1f, "time", 0.5f, "easetype", iTween.EaseType.linear, "onComplete", "BonusTutorialHandEffectIn3", "oncompleteparams", 1f, "onCompletetarget", this.gameObject));
    }

    void BonusTutorialHandEffectIn4(float delay)
    {
        tutHand.SetActive(true);
        tutHand.transform.position = new Vector3(-1.78f, 0.54f, -8);
        iTween.ScaleTo(tutHand, iTween.Hash("delay", delay, "x", 0.8f, "y", 0.8f, "time", 0.5f, "easetype", iTween.EaseType.linear, "onComplete", "BonusTutorialHandEffectOut4", "onCompletetarget", this.gameObject));
    }
    void BonusTutorialHandEffectOut4()
    {
        iTween.ScaleTo(tutHand, iTween.Hash("x", 1f, "y", 1f, "time", 0.5f, "easetype", iTween.EaseType.linear, "onComplete", "BonusTutorialHandEffectIn4", "oncompleteparams", 1f, "onCompletetarget", this.gameObject));
    }

    void BonusTutorialHandEffectIn5(float delay)
    {
        tutHand.SetActive(true);
        tutHand.transform.position = new Vector3(-1.8f, 0, -8);
        iTween.ScaleTo(tutHand, iTween.Hash("delay", delay, "x", 0.8f, "y", 0.8f, "time", 0.5f, "easetype", iTween.EaseType.linear, "onComplete", "BonusTutorialHandEffectOut5", "onCompletetarget", this.gameObject));
    }
    void BonusTutorialHandEffectOut5()
    {
        iTween.ScaleTo(tutHand, iTween.Hash("x", 1f, "y", 1f, "time", 0.5f, "easetype", iTween.EaseType.linear, "onComplete", "BonusTutorialHandEffectIn5", "oncompleteparams", 1f, "onCompletetarget", this.gameObject));
    }

    /// <summary>
    /// Moves the hand to handPos and starts the pair below, which pulses in place until iTween.Stop
    /// is called on the hand.
    /// </summary>
    void BonusTutorialHandEffect(Vector3 handPos, float delay)
    {
        tutHand.SetActive(true);
        tutHand.transform.position = handPos;
        BonusTutorialHandEffectIn6(delay);
    }
    void BonusTutorialHandEffectIn6(float delay)
    {
        iTween.ScaleTo(tutHand, iTween.Hash("delay", delay, "x", 0.8f, "y", 0.8f, "time", 0.5f, "easetype", iTween.EaseType.linear, "onComplete", "BonusTutorialHandEffectOut6", "onCompletetarget", this.gameObject));
    }
    void BonusTutorialHandEffectOut6()
    {
        iTween.ScaleTo(tutHand, iTween.Hash("x", 1f, "y", 1f, "time", 0.5f, "easetype", iTween.EaseType.linear, "onComplete", "BonusTutorialHandEffectIn6", "oncompleteparams", 1f, "onCompletetarget", this.gameObject));
    }

    //For Hand Movement
    void iTweenMoveHand(Vector3 startPos, Vector3 endPos)
    {
        // Moves the hand from startPos to endPos in 1 s and restarts from startPos on a loop until
        // iTween.Stop; it is skipped once the tutorial is done. z is forced to -8 and the scale
        // reset to 1, undoing any shrink left by a pulse loop.
        if (PlayerPrefs.GetInt("TutorialNumber") == 1)
        {
            return;
        }

        tutHand.SetActive(true);
        startPos.z = -8;
        tutHand.transform.position = startPos;
        tutHand.transform.localScale = Vector3.one;
        iTween.MoveTo(tutHand, iTween.Hash("x", endPos.x, "y", endPos.y, "time", 1f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop));
    }

    /// <summary>
    /// Stops every tween on the hand, restores its scale and hides it.
    /// </summary>
    public void resetHand()
    {
        iTween.Stop(tutHand);
        tutHand.transform.localScale = Vector3.one;
        tutHand.SetActive(false);
    }
#endregion
}
