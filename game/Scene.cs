// What the Unity scene and prefabs would hold, built in code: every object that a script's fields, Find calls or tags read.
using System.Collections.Generic;
using IxlaVel.Gaming.Engine;
using UnityEngine;

namespace Game
{
    public static class Scene
    {
        /// <summary>
        /// Shared by the card back, submit slot and card colliders and the deck's tap rectangle.
        /// The z depth of 0.4 matters only to the collider overlap test, which also compares z.
        /// </summary>
        static readonly Vector3 CardSize = new Vector3(1.1f, 1.5f, 0.4f);

        public static void Build()
        {
            // With orthographicSize 8 on the fixed 720 by 1280 screen, the view spans y from -7 to
            // 9 (centred at y 1) and x from -4.5 to 4.5. The MainCamera tag is what Camera.main
            // searches for, and every button tap and every Host.Move converts through it.
            GameObject camera = Make("Main Camera", null, 0, 1, -10);
            camera.tag = "MainCamera";
            camera.AddComponent<Camera>().orthographicSize = 8;

            GameObject sound = Make("SoundController", null, 0, 0, 0);
            sound.AddComponent<SoundController>();
            // Three AudioSource children found by name under SoundController. When a sound plays
            // unmuted, the line it prints carries that child's name.
            foreach (string name in new[] { "Button", "CardMove", "Error" }) Make(name, sound.transform, 0, 0, 0).AddComponent<AudioSource>();

            // These three sit at z -9 to -9.5, the lowest z in the scene, so Show lists them first
            // whenever they are active and visible.
            GameObject fade = Picture("ChangeScene", null, 0, 1, -9, "uiTexFade");
            fade.GetComponent<SpriteRenderer>().color = Color.black;
            GameObject glowTitle = Picture("GlowTitle", null, 0, 4, -9.5f, "uiTexTitleGlow");
            GameObject glowTitleBack = Picture("GlowTitleBack", null, 0, 4, -9.4f, "uiTexTitle");

            // Each screen is an inactive root, so none of its children get Awake, Start or Update,
            // and its buttons cannot post, until the screen is activated.
            GameObject mainMenu = Screen("MainMenu"), setting = Screen("Setting"), gpSetting = Screen("GamePlaySetting");
            GameObject gamePlay = Screen("GamePlay"), gameOver = Screen("GameOver");

            // The notification name is also the object's name and, prefixed with "uiBtn", its
            // sprite name, for example "uiBtnPlayButton".
            Press("PlayButton", mainMenu, "Main Menu", 0, 1);
            Press("SettingButton", mainMenu, "Main Menu", -2.5f, -3);
            Press("ShareButton", mainMenu, "Main Menu", 0, -3);
            Press("GameCenterButton", mainMenu, "Main Menu", 2.5f, -3);

            // Both settings screens have a BackButton in layer "Settings". Only the screen that is
            // active runs its button's Update, so only that one posts.
            Press("BackButton", setting, "Settings", -3, 7);
            GameObject soundButton = Press("SoundButton", setting, "Settings", 0, 3);
            GameObject threeCards = Press("ThreeCardsToggleButton", setting, "Settings", 0, 1);
            Press("RemoveAdButton", setting, "Settings", 0, -1);
            Press("RestoreButton", setting, "Settings", 0, -3);

            Press("BackButton", gpSetting, "Settings", -3, 7);
            GameObject soundButtonGP = Press("SoundButton", gpSetting, "Settings", 0, 3);
            GameObject gpThreeCards = Press("ThreeCardsToggleButton", gpSetting, "Settings", 0, 1);
            // Only the object's name changes. The button still posts "BackButton" and keeps the
            // sprite "uiBtnBackButton".
            Press("BackButton", gpSetting, "Settings", 0, -1).name = "RestartButton";

            Sprite cardBackSprite = new Sprite("uiTexCardBack");
            // The deck starts as a button posting "openCardNumber" in layer "Game Play". It is
            // then renamed, moved to z 2 and given the shared card-back sprite. Its tap rectangle
            // grows to card size, covering x 3.07 to 4.17 and y 1.6 to 3.1. The button tests only
            // x and y, so the new z does not affect taps.
            GameObject deck = Press("openCardNumber", gamePlay, "Game Play", 3.62f, 2.35f);
            deck.name = "Deck";
            deck.transform.position = new Vector3(3.62f, 2.35f, 2);
            deck.GetComponent<SpriteRenderer>().sprite = cardBackSprite;
            deck.GetComponent<Button>().Size = CardSize;
            GameObject undo = Press("UndoButtonNumber", gamePlay, "Game Play", -2.5f, -6.5f);
            GameObject hint = Press("HintButtonNumber", gamePlay, "Game Play", 0, -6.5f);
            // The same "SettingButton" notification is posted from three screens. The layer named
            // with each one decides which of them can post at a given time.
            GameObject gpSettingButton = Press("SettingButton", gamePlay, "Game Play", 2.5f, -6.5f);

            Press("ReplayButton", gameOver, "Game Over", -2.5f, -3);
            Press("HomeButton", gameOver, "Game Over", 0, -3);
            Press("SettingButton", gameOver, "Game Over", 2.5f, -3);
            Press("ShareButton", gameOver, "Game Over", -2.5f, -5);
            Press("GameCenterButton", gameOver, "Game Over", 0, -5);
            Press("WatchVideoButton", gameOver, "Game Over", 2.5f, -5);

            // The same four Sprite objects go to both the manager and the card prefab. They are
            // listed in the order spade, heart, club, diamond everywhere, matching
            // suitOrderString.
            Sprite spade = new Sprite("uiTexSpade"), heart = new Sprite("uiTexHeart"), club = new Sprite("uiTexClub"), diamond = new Sprite("uiTexDiamond");

            GameObject manager = Make("NumberCardManager", null, 0, 0, 0);
            NumberCardManagerScript cards = manager.AddComponent<NumberCardManagerScript>();
            // Parenting the containers to GamePlay makes them hidden and inactive along with that
            // screen.
            cards.cardContainerNumberObject = Make("CardContainer", gamePlay.transform, 0, 0, 0);
            cards.submitCardContainer = Make("SubmitContainer", gamePlay.transform, 0, 0, 0);
            cards.lastDisableCardHolder = Make("LastCardHolder", gamePlay.transform, 0, 0, 0);
            // Host.Prefab keeps each of these objects out of the scene: it gets no Awake or
            // Update, is not listed by Show and is not hit by raycasts. Clones made from it join
            // the scene.
            cards.instantiateNumberCardBack = Host.Prefab(Box(Picture("CardBack_0_Default", null, 0, 0, 0, "uiTexCardBack")));
            cards.submitPrefab = Host.Prefab(SubmitSlot());
            cards.cardPrefab = Host.Prefab(Card(spade, heart, club, diamond));
            cards.suitOrderString = new List<string> { "Spade", "Heart", "Club", "Diamond" };
            // The four suit-order renderers sit at x -0.75, -0.25, 0.25 and 0.75 on y 7.4. They
            // have no sprite, so Show lists them as "sprite none" until a script assigns one.
            for (int i = 0; i < 4; i++)
                cards.suitOrderObject.Add(Picture("SuitOrder" + i, gamePlay.transform, -0.75f + 0.5f * i, 7.4f, 0, null).GetComponent<SpriteRenderer>());
            cards.spadeSprite = spade;
            cards.heartSprite = heart;
            cards.clubSprite = club;
            cards.diamondSprite = diamond;

            // The gameplay script lives on the same object as the card manager and is handed that
            // manager directly.
            NumberCardGamePlayScript play = manager.AddComponent<NumberCardGamePlayScript>();
            play._numberCardManagerScript = cards;
            play.deckSpriteRender = deck.GetComponent<SpriteRenderer>();
            play.deckSprite = cardBackSprite;
            play.refreshDeckSprite = new Sprite("uiTexRefresh");
            play.openCardButtonNumber = deck.GetComponent<Button>();
            play.undoButtonNumber = undo.GetComponent<Button>();
            play.settingButtonNumber = gpSettingButton.GetComponent<Button>();
            play.hintButtonNumber = hint.GetComponent<Button>();
            // The hand, tap text and hint glow are created and then switched off at once. Their
            // negative z puts them ahead of the cards in Show whenever a script turns them on.
            play.tutHand = Picture("TutorialHand", gamePlay.transform, 3.9f, 2.05f, -8, "uiTexHand");
            play.tutHand.SetActive(false);
            play.tapText = Text("TapText", gamePlay.transform, 0, -4.5f, -8);
            play.tapText.SetActive(false);
            play.hintCardObject = Picture("HintCard", gamePlay.transform, 0, 0, -7, "uiTexHintGlow");
            play.hintCardObject.SetActive(false);
            // An empty marker 1.35 units left of the deck, one unit nearer the camera than it.
            play.dummyDeckNumber = Make("DummyDeck", gamePlay.transform, 2.27f, 2.35f, 1);

            GameObject buttons = Make("ButtonManager", null, 0, 0, 0);
            ButtonScript ui = buttons.AddComponent<ButtonScript>();
            // StoreScript shares this object with ButtonScript.
            buttons.AddComponent<StoreScript>();
            ui.changeScene = fade;
            ui.glowTitle = glowTitle;
            ui.glowTitleBack = glowTitleBack;
            ui.soundOn = new Sprite("uiBtnSoundOn");
            ui.soundOff = new Sprite("uiBtnSoundOff");
            ui.soundButton = soundButton;
            ui.soundButtonGP = soundButtonGP;
            ui.mainMenuScreen = mainMenu;
            ui.settingScreen = setting;
            ui.gpSettingScreen = gpSetting;
            ui.gamePlayScreen = gamePlay;
            ui.gameOverScreen = gameOver;
            ui.threeCardsButton = threeCards.GetComponent<SpriteRenderer>();
            ui.gpThreeCardsButton = gpThreeCards.GetComponent<SpriteRenderer>();
            ui.threeCardsOn = new Sprite("uiBtnThreeCardsOn");
            ui.threeCardsOff = new Sprite("uiBtnThreeCardsOff");
            // The four counters sit two units apart along y 8.2, just inside the top of the
            // camera's view at y 9.
            ui.gpMovesDisplayTextNumber = Text("Moves", gamePlay.transform, -3, 8.2f, 0).GetComponent<TextMesh>();
            ui.gpScoreDisplayTextNumber = Text("Score", gamePlay.transform, -1, 8.2f, 0).GetComponent<TextMesh>();
            ui.gpBestScoreDisplayTextNumber = Text("BestScore", gamePlay.transform, 1, 8.2f, 0).GetComponent<TextMesh>();
            ui.gpTimerDisplayTextNumber = Text("Timer", gamePlay.transform, 3, 8.2f, 0).GetComponent<TextMesh>();
            // The Game Over figures run down from y 5 to y 0, one unit apart.
            ui.goMovesDisplayText = Font("Moves", gameOver, 5);
            ui.goScoreDisplayText = Font("Score", gameOver, 4);
            ui.goTimeDisplayText = Font("Time", gameOver, 3);
            ui.goBestMovesDisplayText = Font("BestMoves", gameOver, 2);
            ui.goBestScoreDisplayText = Font("BestScore", gameOver, 1);
            ui.goBestTimerDisplayText = Font("BestTime", gameOver, 0);
            // Because the stub AudioSource plays in its first Start, each clone of this prefab
            // prints "[sound] GameCompleteParticles(Clone)" on the frame after it is made, unless
            // muted.
            GameObject particles = Host.Prefab(Make("GameCompleteParticles", null, 0, 0, 0));
            particles.AddComponent<AudioSource>().playOnAwake = true;
            ui.gameCompleteParticles = particles;
            ui._numberCardManagerScript = cards;
            // At z -8.5 this sits 0.5 in front of TapText, which shares its x and y.
            ui.taptoStart = Text("TapToStart", gamePlay.transform, 0, -4.5f, -8.5f);
            ui.taptoStart.SetActive(false);
        }

        /// <summary>
        /// The parent is set before the position, and the coordinates given are world positions. A
        /// null parent makes a root object.
        /// </summary>
        static GameObject Make(string name, Transform parent, float x, float y, float z)
        {
            var go = new GameObject(name);
            go.transform.parent = parent;
            go.transform.position = new Vector3(x, y, z);
            return go;
        }

        /// <summary>
        /// A null sprite name leaves the renderer enabled but without a sprite, which Show reports
        /// as "none".
        /// </summary>
        static GameObject Picture(string name, Transform parent, float x, float y, float z, string sprite)
        {
            GameObject go = Make(name, parent, x, y, z);
            go.AddComponent<SpriteRenderer>().sprite = sprite == null ? null : new Sprite(sprite);
            return go;
        }

        /// <summary>
        /// The text starts empty, and Show skips a TextMesh until some text is set.
        /// </summary>
        static GameObject Text(string name, Transform parent, float x, float y, float z)
        {
            GameObject go = Make(name, parent, x, y, z);
            go.AddComponent<TextMesh>();
            return go;
        }

        static exSpriteFont Font(string name, GameObject screen, float y)
        {
            return Make(name, screen.transform, 0, y, 0).AddComponent<exSpriteFont>();
        }

        /// <summary>
        /// Screen roots start inactive; activating one shows its whole subtree.
        /// </summary>
        static GameObject Screen(string name)
        {
            GameObject go = Make(name, null, 0, 0, 0);
            go.SetActive(false);
            return go;
        }

        /// <summary>A button posting the notification while the current layer is the one given.</summary>
        static GameObject Press(string notification, GameObject screen, string layer, float x, float y)
        {
            // Example: PlayButton at (0, 1) with size 1.8 by 0.9 answers taps with x from -0.9 to
            // 0.9 and y from 0.55 to 1.45.
            GameObject go = Picture(notification, screen.transform, x, y, 0, "uiBtn" + notification);
            Button button = go.AddComponent<Button>();
            button.Notification = notification;
            button.Layer = new[] { layer };
            button.Size = new Vector3(1.8f, 0.9f, 0);
            return go;
        }

        static GameObject Box(GameObject go)
        {
            // The collider's centre stays zero, so the box is centred on the object.
            go.AddComponent<BoxCollider>().size = CardSize;
            return go;
        }

        static GameObject SubmitSlot()
        {
            // The number text sits at z -0.01, just in front of the slot. Because its parent has a
            // SpriteRenderer, Show names it "DefaultDisplay_0_Default/Number".
            GameObject slot = Box(Picture("DefaultDisplay_0_Default", null, 0, 0, 0, "uiTexSlot"));
            slot.AddComponent<SetCharacter>().cardNumber = Text("Number", slot.transform, 0, 0, -0.01f).GetComponent<TextMesh>();
            return slot;
        }

        static GameObject Card(Sprite spade, Sprite heart, Sprite club, Sprite diamond)
        {
            // The type and number children sit at z -0.01, so Show lists them just ahead of the
            // card face, as "Card_0_Default/Type" and "Card_0_Default/Number".
            GameObject card = Box(Picture("Card_0_Default", null, 0, 0, 0, "uiTexCardFront"));
            card.AddComponent<NumberCardScript>();
            SetCharacter face = card.AddComponent<SetCharacter>();
            face.cardTypeRender = Picture("Type", card.transform, 0, -0.2f, -0.01f, null).GetComponent<SpriteRenderer>();
            face.cardNumber = Text("Number", card.transform, -0.35f, 0.5f, -0.01f).GetComponent<TextMesh>();
            face.cardTypeSprite = new List<Sprite> { spade, heart, club, diamond };
            face.faceCardSpade = Faces("Spade");
            face.faceCardHeart = Faces("Heart");
            face.faceCardClub = Faces("Club");
            face.faceCardDiamond = Faces("Diamond");
            // The prefab itself is left inactive.
            card.SetActive(false);
            return card;
        }

        static List<Sprite> Faces(string suit)
        {
            // Always three sprites in the order jack, queen, king, for example "uiTexQueenHeart"
            // for the heart suit.
            return new List<Sprite> { new Sprite("uiTexJack" + suit), new Sprite("uiTexQueen" + suit), new Sprite("uiTexKing" + suit) };
        }
    }
}
