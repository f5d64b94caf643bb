/*
 * Runs a branching text adventure on one screen. Each scene method swaps the background, replaces
 * the narration with new wrapped text, and adds up to four choice buttons whose handlers are the
 * next scene methods. Progress lives in the actions flag list and in savegameLocation, which
 * LoadContent uses to pick the entry scene. Update ticks every entity layer, starts a random music
 * track when none is playing, shows or hides the map and save buttons from mapName and
 * savegameLocation, and rebuilds the museum exterior when purchase state changes. Draw renders the
 * layers back to front over a black underlay, and HandleInput lets the map, inventory and choice
 * buttons claim input before the options menu.
 */
using System;
using System.Collections.Generic;
using _Core;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace _Game
{
    partial class Hs2GameScreen : GameScreen
    {
        /// <summary>
        /// Column width passed to StringHelper.Wrap for every narration block.
        /// </summary>
        const int wrapLimit = 55;
        /// <summary>
        /// Durations passed to FadeIn and FadeAndDie. The background fade is longer, so old and new
        /// backgrounds cross-fade more slowly than text does.
        /// </summary>
        const int textFadeTime = 200;
        const int backgroundFadeTime = 1000;
        const int ScrollingTextScreenFadeTime = 100;
        /// <summary>
        /// Played when a scene reaches a goal, for example when museum security is disabled.
        /// </summary>
        const string successSound = "piano_chord_c_major_2";

        /// <summary>
        /// Keys that LoadContent's switch matches against savegameLocation. The matched value is
        /// the string, not the constant's name, so changing a string stops stored locations with
        /// the old value from resuming there.
        /// </summary>
        const string savegameLocationAct2Start = "savegameLocationAct2Start";
        const string savegameLocationAct2bStart = "savegameLocationAct2Startb";
        const string savegameLocationAct3Start = "savegameLocationAct3Start";
        const string savegameLocationAct4Start = "savegameLocationAct4Start";
        const string savegameLocationAct4Courtyard = "savegameLocationAct4Courtyard";
        const string savegameLocationAct4GroundFloor = "savegameLocationAct4GroundFloor";
        const string savegameLocationAct4EndTest = "savegameLocationAct4EndTest";
        /// <summary>
        /// When set, the next Update removes this screen, and the rest of that frame's Update still
        /// runs.
        /// </summary>
        public bool exitGame = false;
        SpriteSheet spriteSheetDefault;
        Texture2D blackTexture;
        /// <summary>
        /// Starts at zero, so the first silent frame with any elapsed time pushes musicTime past it
        /// and starts a track at once.
        /// </summary>
        int timeUntilMusicChange;
        int musicTime;
        Color ColorText = Color.LightGray;
        /// <summary>
        /// Full texture path of the current background. UpdateBackground compares against it to
        /// skip reloading, and it is handed to the options screen.
        /// </summary>
        string background = string.Empty;
        /// <summary>
        /// -1 is never a valid index, so the first random pick is accepted without a reroll.
        /// </summary>
        int previousMusicIndex = -1;
        /// <summary>
        /// Set by MuseumOutside. Update watches CanPlayerBuyGame and redraws the exterior when the
        /// purchase situation these flags record has changed.
        /// </summary>
        bool waitingForPurchase = false;
        bool cannotBuy = false;
        /// <summary>
        /// Separate layers so each can be cleared, updated and drawn on its own. Draw uses the
        /// declaration order as the back-to-front order.
        /// </summary>
        EntityManager entityManagerUnderlayBackground = new EntityManager();
        EntityManager entityManagerBackground = new EntityManager();
        EntityManager entityManagerChoices = new EntityManager();
        EntityManager entityManagerMap = new EntityManager();
        EntityManager entityManagerInventory = new EntityManager();
        EntityManager entityManagerText = new EntityManager();
        EntityManager entityManagerSavegameText = new EntityManager();
        /// <summary>
        /// Empty means no map button. A museum scene sets it, and UpdateMapButton reacts on the
        /// next Update.
        /// </summary>
        string mapName = string.Empty;
        /// <summary>
        /// Story flags. The inventory screen receives this same list, and the save constructor
        /// replaces it with the caller's list.
        /// </summary>
        public List<Action> actions = new List<Action>();
        /// <summary>
        /// Non-empty means the save button is shown. Most scenes clear it, which removes the button
        /// on the next Update.
        /// </summary>
        public string savegameLocation = string.Empty;

        /// <summary>
        /// Skips duplicates so triggering the same event twice leaves a single flag, keeping
        /// Contains checks simple.
        /// </summary>
        void AddAction(Action action)
        {
            if (!actions.Contains(action))
                actions.Add(action);
        }

        /// <summary>
        /// Removes the flag if present. Because AddAction never stores duplicates, one Remove
        /// clears it fully.
        /// </summary>
        void RemoveAction(Action action)
        {
            if (actions.Contains(action))
                actions.Remove(action);
        }

        /// <summary>
        /// New game: savegameLocation stays empty, so LoadContent falls to the default case and
        /// starts IntroAct1.
        /// </summary>
        public Hs2GameScreen()
        {
            GameBase.ptr.BloomManager.Active = true;
        }

        /// <summary>
        /// Stores the given list object itself, so flags added later also appear in the caller's
        /// list.
        /// </summary>
        public Hs2GameScreen(string _savegameLocation, List<Action> savegameActions)
        {
            GameBase.ptr.BloomManager.Active = true;
            savegameLocation = _savegameLocation;
            actions = savegameActions;
        }

        public override void LoadContent()
        {
            GameBase.ptr.BloomManager.Active = true;
            GameBase.ptr.BloomManager.SetBloom(5);
            base.LoadContent();
            // Every button is built from this sheet, so it must be loaded before the scene switch
            // below creates choices.
            spriteSheetDefault = ((SpriteSheetDB)GameBase.ptr.Database.Get(SpriteSheetDB.key)).Get("default");
            // Full-screen black sprite drawn beneath the backgrounds so fades show black, not
            // leftovers. UnloadContent disposes it.
            blackTexture = TextureHelper.CreateTexture(GameBase.ptr.GraphicsDevice, Resolution.Width, Resolution.Height, Color.Black);
            entityManagerUnderlayBackground.Add(EntityFactory.CreateSprite("background", blackTexture));
            // Clears any map from a previous load so the map button stays hidden until a scene
            // sets one.
            mapName = string.Empty;

            // Chooses the entry scene from the stored location. An empty or unrecognised value
            // starts Act 1.
            switch (savegameLocation)
            {
                case savegameLocationAct2Start: IntroAct2(this, EventArgs.Empty); break;
                case savegameLocationAct2bStart: OnRegainConciousness(this, EventArgs.Empty); break;
                case savegameLocationAct3Start: IntroAct3(this, EventArgs.Empty); break;
                case savegameLocationAct4Start: IntroAct4(this, EventArgs.Empty); break;
                case savegameLocationAct4Courtyard: Courtyard(this, EventArgs.Empty); break;
                case savegameLocationAct4GroundFloor: CastleGroundFloorEntrance(this, EventArgs.Empty); break;
                case savegameLocationAct4EndTest: CastleStairsSecondFloor(this, EventArgs.Empty); break;
                default: IntroAct1(this, EventArgs.Empty); break;
            }
        }

        /// <summary>
        /// Keeps the map button in step with mapName. It is created once when a map name exists and
        /// no button is present, and cleared when the name is empty, so calling this every frame
        /// neither duplicates nor flickers it.
        /// </summary>
        void UpdateMapButton()
        {
            if (mapName != string.Empty && entityManagerMap.Count == 0)
            {
                Buttons button = Buttons.RightShoulder; Keys keyboard = Keys.M;
                // Top right, 300 pixels in from the right edge and 30 below the safe area.
                Vector2 pos = new Vector2(Resolution.Width-300, Resolution.SafeAreaYOffset+30);
                // The leading spaces leave room for the shoulder-button icon drawn left of the
                // label. RightShoulder and M both trigger ShowMap.
                Entity e = EntityFactory.CreateUIButton("Map", spriteSheetDefault, UIHelper.ButtonToTextureName(button), pos, "       " + "Map", button, keyboard, ShowMap, false, ColorText, FontType.Large, Temp.Vector2(0, -3));
                e.UiState = UiState.mouseOver;
                e.FadeIn(textFadeTime);
                entityManagerMap.Add(e);
            }
            if (string.IsNullOrEmpty(mapName) && entityManagerMap.Count != 0)
                entityManagerMap.Clear();
        }

        /// <summary>
        /// Pushes the map screen with the current mapName on top of this one.
        /// </summary>
        public void ShowMap(object sender, System.EventArgs args)
        {
            GameBase.ptr.AddScreen(new Hs2MainMenuScreenMap(mapName));
        }

        /// <summary>
        /// Created only if absent, so repeated calls from MuseumOutside add a single button.
        /// Nothing here removes it afterwards.
        /// </summary>
        void AddInventoryButton()
        {
            if (entityManagerInventory.Count == 0)
            {
                Buttons button = Buttons.LeftShoulder; Keys keyboard = Keys.I;
                Vector2 pos = new Vector2(Resolution.SafeAreaXOffset, Resolution.SafeAreaYOffset + 30);
                Entity e = EntityFactory.CreateUIButton("Inventory", spriteSheetDefault, UIHelper.ButtonToTextureName(button), pos, "       " + "Inventory", button, keyboard, ShowInventory, false, ColorText, FontType.Large, Temp.Vector2(0, -3));
                e.UiState = UiState.mouseOver;
                e.FadeIn(textFadeTime);
                entityManagerInventory.Add(e);
            }
        }

        /// <summary>
        /// Shown only when storage can save, the game is not in trial mode, and no save label
        /// exists yet. This overload gets no handler or key, and HandleInput never passes input to
        /// this layer, so it works only as a label. Pressing Back is handled in HandleInput.
        /// </summary>
        void AddCanSaveButton()
        {
            if (GameBase.ptr.Storage.CanSave() && !Purchase.IsTrialMode() && entityManagerSavegameText.Count == 0)
            {
                Vector2 pos = new Vector2(Resolution.WidthHalf, Resolution.SafeAreaYOffset + 30);
                Buttons button = Buttons.Back;
                Entity e = EntityFactory.CreateUIButton("Save", spriteSheetDefault, UIHelper.ButtonToTextureName(button), pos, "       Save", ColorText, FontType.Large, Temp.Vector2(0, -3));
                e.UiState = UiState.mouseOver;
                e.FadeIn(textFadeTime);
                entityManagerSavegameText.Add(e);
            }
        }

        /// <summary>
        /// Passes the live actions list, so changes made there are seen by this screen.
        /// </summary>
        public void ShowInventory(object sender, System.EventArgs args)
        {
            GameBase.ptr.AddScreen(new Hs2GameScreenInventory(actions));
        }

        /// <summary>
        /// The black texture was made by this screen in LoadContent, so it is released here.
        /// </summary>
        public override void UnloadContent()
        {
            base.UnloadContent();
            blackTexture.Dispose();
        }

        /// <summary>
        /// Music picking runs only while CurrentMusic is empty. Silent time accumulates in
        /// musicTime until it passes timeUntilMusicChange, then a new track starts and a new delay
        /// is drawn.
        /// </summary>
        void UpdateMusic(GameTime gameTime)
        {
            if (GameBase.ptr.AudioManager.CurrentMusic == string.Empty)
            {
                musicTime += gameTime.ElapsedGameTime.Milliseconds;
                if (musicTime > timeUntilMusicChange)
                {
                    musicTime = 0;
                    // The delay grows in whole seconds from a 5000 ms base. For example,
                    // GetInt(20) returning 7 gives 5000 + 7000 = 12000 ms.
                    timeUntilMusicChange = 5000 + (1000 * GameBase.ptr.Rand.GetInt(20));
                    string currentmusic = "";
                    int index = -1;
                    // Rerolls until the index differs from the last one, so the same track never
                    // plays twice in a row.
                    do
                    {
                        index = GameBase.ptr.Rand.GetInt(12);
                    } while (index == previousMusicIndex);
                    previousMusicIndex = index;
                    switch (index)
                    {
                        case 0: currentmusic = "dark walk"; break;
                        case 1: currentmusic = "deep noise"; break;
                        case 2: currentmusic = "land of phantoms"; break;
                        case 3: currentmusic = "measuredPaces"; break;
                        case 4: currentmusic = "Nervous Piano"; break;
                        case 5: currentmusic = "Bump in the Night"; break;
                        case 6: currentmusic = "Awkward Meeting"; break;
                        case 8: currentmusic = "Horror_Spacial Winds"; break;
                        case 9: currentmusic = "The Voices"; break;
                        case 10: currentmusic = "Trepidation"; break;
                        case 11: currentmusic = "Unease Piano"; break;
                        default: currentmusic = "The Dread"; break; // case 7 goes here
                    }
                    GameBase.ptr.AudioManager.PlayMusic(currentmusic);
                }
            }

        }

        /// <summary>
        /// Ties the save label to savegameLocation: it is added while a location is set and removed
        /// as soon as a scene clears it.
        /// </summary>
        void UpdateStorage()
        {
            if (savegameLocation != string.Empty)
            {
                AddCanSaveButton();
            }
            else
            {
                if (entityManagerSavegameText.Count != 0)
                    entityManagerSavegameText.Clear();
            }

        }

        /// <summary>
        /// Entity layers update before music, storage and map checks, so buttons created this frame
        /// start updating next frame.
        /// </summary>
        public override void Update(GameTime gameTime)
        {
            // Bloom is switched on every frame while this screen updates.
            GameBase.ptr.BloomManager.Active = true;
            base.Update(gameTime);
            entityManagerBackground.Update(gameTime);
            entityManagerChoices.Update(gameTime);
            entityManagerText.Update(gameTime);
            entityManagerMap.Update(gameTime);
            entityManagerInventory.Update(gameTime);
            entityManagerSavegameText.Update(gameTime);
            UpdateMusic(gameTime);
            UpdateStorage();
            UpdateMapButton();
            if (exitGame)
            {
                GameBase.ptr.RemoveScreen(this);
            }
            // Set when the purchase offer was shown. Once the player can no longer buy, the
            // exterior is rebuilt so MuseumOutside chooses its branch again. The return skips the
            // cannotBuy check for this frame.
            if (waitingForPurchase && ! Purchase.CanPlayerBuyGame(GameBase.ptr.InputState.ActivePlayerIndex()))
            {
                waitingForPurchase = false;
                MuseumOutside(this, EventArgs.Empty);
                return;
            }
            // The reverse case: a trial player who could not buy becomes able to, so the exterior
            // is rebuilt to show the Buy choice.
            if (cannotBuy && Purchase.CanPlayerBuyGame(GameBase.ptr.InputState.ActivePlayerIndex()))
            {
                cannotBuy = false;
                MuseumOutside(this, EventArgs.Empty);

            }
        }

        /// <summary>
        /// Back to front: black underlay, backgrounds, choices, narration, then the map, inventory
        /// and save buttons on top.
        /// </summary>
        public override void Draw(SpriteBatch spriteBatch)
        {
            base.Draw(spriteBatch);
            entityManagerUnderlayBackground.Draw(spriteBatch);
            entityManagerBackground.Draw(spriteBatch);
            entityManagerChoices.Draw(spriteBatch);
            entityManagerText.Draw(spriteBatch);
            entityManagerMap.Draw(spriteBatch);
            entityManagerInventory.Draw(spriteBatch);
            entityManagerSavegameText.Draw(spriteBatch);
        }

        /// <summary>
        /// Priority goes base screen, map button, inventory button, then choices. The first layer
        /// that consumes input ends the check, so a choice press never also opens the menu.
        /// </summary>
        public override bool HandleInput(InputState input)
        {
            if (base.HandleInput(input))
                return true;
            if (entityManagerMap.HandleInput(input))
                return true;
            if (entityManagerInventory.HandleInput(input))
                return true;
            if (entityManagerChoices.HandleInput(input))
                return true;
            // Back, Start or Escape opens options with the current background. The method still
            // returns false after that.
            if (input.IsNewButtonPress(Buttons.Back) || input.IsNewButtonPress(Buttons.Start) || input.IsNewKeyPress(Keys.Escape))
            {
                GameBase.ptr.AddScreen(new Hs2MainMenuScreenOptions(this, background));
            }
            return false;
        }

        public override void OnExit()
        {
            base.OnExit();
        }

        public override void OnEnter()
        {
            GameBase.ptr.Resolution.SetBackgroundColor(Color.Black);
            base.OnEnter();
        }

        public override ScreenType Type()
        {
            return ScreenType.story;
        }

        #region storygame

        /// <summary>
        /// A null or empty name is ignored. The name is turned into a texture path, and if it
        /// equals the current one nothing changes. For example, moving from MuseumGreece to
        /// MuseumGreeceExamineHelmet keeps the same background without a fade. Otherwise old
        /// backgrounds fade and die while the new one fades in.
        /// </summary>
        void UpdateBackground(string name)
        {

            if (!string.IsNullOrEmpty(name))
            {
                name = "textures/backgrounds/" + name;
                if (name != background)
                {
                    background = name;
                    foreach (Entity e in entityManagerBackground)
                        e.FadeAndDie(backgroundFadeTime);
                    // Backgrounds are requested at the screen's size.
                    Entity newEntity = EntityFactory.CreateSprite("background", GameBase.ptr.TextureManager.Get(name, Resolution.Width, Resolution.Height));
                    newEntity.FadeIn(backgroundFadeTime);
                    entityManagerBackground.Add(newEntity);
                }
            }
        }

        /// <summary>
        /// Scene methods call this before AddChoice. It clears the previous scene's choices, so
        /// calling it after adding choices would wipe the new ones.
        /// </summary>
        void AddText(string text)
        {
            // With no earlier text there are also no earlier choices to remove, so the first scene
            // skips the fade-out.
            if (entityManagerText.Count > 0)
            {
                foreach (Entity e in entityManagerText)
                    e.FadeAndDie(textFadeTime);
                foreach (Entity e in entityManagerChoices)
                    e.RemoveEventHandler(); // So that a fading-out button can't be pressed
                // Old choices go at once rather than fading, so only the new scene's buttons are
                // ever on screen.
                entityManagerChoices.Clear();
            }
            text = StringHelper.Wrap(text, wrapLimit);
            // Horizontally centred at y = 300. Long text grows downward from there after wrapping.
            Vector2 pos = new Vector2(Resolution.WidthHalf, 300);
            Entity textEntity = EntityFactory.CreateText("text", FontType.veryLarge, pos, text, ColorText);
            textEntity.SetJustification(StringJustified.Centre);
            textEntity.FadeIn(textFadeTime);
            entityManagerText.Add(textEntity);
        }

        /// <summary>
        /// Plays the sound carried in args, skipped if any sound is already playing, so rapid
        /// presses don't stack. args must be an EventArgs&lt;string&gt;, or the cast throws.
        /// </summary>
        public void PlayASound(object sender, System.EventArgs args)
        {
            if (! GameBase.ptr.AudioManager.IsPlayingAnySound())
            {
                EventArgs<string> s = (EventArgs<string>)args;
                GameBase.ptr.AudioManager.PlaySound(s.Val);
            }
        }

        /// <summary>
        /// Builds the normal choice, then attaches a second pressed handler that plays the given
        /// sound.
        /// </summary>
        Entity AddChoice(string text, Buttons button, EventHandler eventHandler, string sound)
        {
            Entity e = AddChoice(text, button, eventHandler);
            EventArgs<string> args = new EventArgs<string>(sound);
            e.AddEvent(Event.pressed, PlayASound, args);
            return e;
        }

        /// <summary>
        /// Places choices in a diamond like a gamepad's face buttons, each with a matching arrow
        /// key: A/Down at bottom centre, Y/Up 100 pixels above it, X/Left at the left edge and
        /// B/Right at the right edge, both 50 above A. For example, if ypos were 630, Y would sit
        /// at 530 and X and B at 580. Any other button keeps Keys.A and position (0,0).
        /// </summary>
        Entity AddChoice(string text, Buttons button, EventHandler eventHandler)
        {
            Keys keyboard = Keys.A;
            int ypos = Resolution.Height - (Resolution.SafeAreaYOffset + 50);
            Vector2 pos = Vector2.Zero;
            switch(button)
            {
                case Buttons.A : 
                    keyboard = Keys.Down;
                    pos.X = Resolution.WidthHalf - 100;
                    pos.Y = ypos;
                    break;
                case Buttons.Y:
                    keyboard = Keys.Up;
                    pos.X = Resolution.WidthHalf - 100;
                    pos.Y = ypos - 100;
                    break;
                case Buttons.X:
                    keyboard = Keys.Left;
                    pos.X = Resolution.SafeAreaXOffset + 75;
                    pos.Y = ypos - 50;
                    break;
                case Buttons.B:
                    keyboard = Keys.Right;
                    pos.X = Resolution.Width - Resolution.SafeAreaXOffset - 375;
                    pos.Y = ypos - 50;
                    break;
            }
            Entity e = EntityFactory.CreateUIButton("Choice", spriteSheetDefault, UIHelper.ButtonToTextureName(button), pos, "       " + text, button, keyboard, eventHandler, true, ColorText, FontType.Large, Temp.Vector2(0, -3));
            e.UiState = UiState.mouseOver;
            e.FadeIn(textFadeTime);
            entityManagerChoices.Add(e);
            return e;
        }

        /// <summary>
        /// Opening scene of a new game, with one Continue leading to the museum exterior.
        /// </summary>
        public void IntroAct1(object sender, System.EventArgs args)
        {
            UpdateBackground("aeroplane");
            AddText("Traveling only at night to avoid sunlight you begin your adventure by heading to the British museum in London. Somewhere in the museum one of your ancestors has left a clue as to the location of the sacred amulet. You must somehow discover this information if you are to ever be released from the family curse.");
            AddChoice("Continue", Buttons.A, MuseumOutside);
        }


        /// <summary>
        /// Hub outside the museum, which also adds the inventory button. Once the amulet location
        /// flag is set there are three outcomes: a player who can buy is offered the purchase, a
        /// trial player who cannot buy gets only the notice, and a full-game player may head to
        /// France. Enter museum is added in every case.
        /// </summary>
        public void MuseumOutside(object sender, System.EventArgs args)
        {
            AddInventoryButton();
            UpdateBackground("museum_exterior");
            if (actions.Contains(Action.found_museum_abbey_location))
            {
                if (Purchase.CanPlayerBuyGame(GameBase.ptr.InputState.ActivePlayerIndex()))
                {
                    // Tells Update to redraw this scene once buying is no longer possible.
                    waitingForPurchase = true;
                    AddText("Having discovered the location of the Amulet you are now ready to travel to France to continue your quest. However you will first need to to buy the game to continue your adventure...");
                    AddChoice("Buy the game", Buttons.Y, MuseumOutsidePurchaseGame);
                }
                else if (Purchase.IsTrialMode())
                {
                    // Tells Update to redraw this scene if buying becomes possible, so the Buy
                    // choice can appear.
                    cannotBuy = true;
                    AddText("Having discovered the location of the Amulet you are now ready to travel to France to continue your quest. However you will first need to to buy the game to continue your adventure...");
                }
                else
                {
                    AddText("You are standing outside the British museum. Behind the marble columns you will find centuries of history from all parts of the world. Having discovered the location of the Amulet you are now ready to travel to France to continue your quest.");
                    AddChoice("Head to France", Buttons.Y, IntroAct2);
                }
            }
            else
            {
                AddText("You are standing outside the British museum. Behind the marble columns you will find centuries of history from all parts of the world.");
            }
            AddChoice("Enter museum", Buttons.A, MuseumEntrance);
        }

        /// <summary>
        /// Opens the platform purchase screen only. Its result is noticed by the waitingForPurchase
        /// check in Update.
        /// </summary>
        public void MuseumOutsidePurchaseGame(object sender, System.EventArgs args)
        {
            Purchase.ShowPurchaseScreen(GameBase.ptr.InputState.ActivePlayerIndex());
        }

        /// <summary>
        /// Sets mapName so the map button appears. Unlike most museum scenes it leaves
        /// savegameLocation unchanged.
        /// </summary>
        public void MuseumEntrance(object sender, System.EventArgs args)
        {
            mapName = "map_museum";
            UpdateBackground("museum_interior");
            AddText("You are standing in the entrance of the museum. There are throngs of visitors milling around. You can hear many languages being spoken here, from people of all ages and nationalities. A sign respectfully advises visitors that all display cases have security alarms.");
            // Walking to the stairwell also plays a footsteps sound through PlayASound.
            AddChoice("North to stairwell", Buttons.Y, MuseumStairwellGroundFloor, "footsteps-4");
            AddChoice("Exit museum", Buttons.A, MuseumOutside);
            AddChoice("East to cafe", Buttons.B, MuseumCafe);
            AddChoice("West to security office", Buttons.X, MuseumSecurityOffice);
        }

        /// <summary>
        /// Clearing savegameLocation removes the save label on the next UpdateStorage.
        /// </summary>
        public void MuseumCafe(object sender, System.EventArgs args)
        {
            savegameLocation = string.Empty;
            UpdateBackground("museum_cafe");
            AddText("The museum cafe is extremely busy as people wait in line to order coffees and expensive food. There don't seem to be many places to sit, people are hovering around waiting for tables to become available.");
            AddChoice("Order a coffee", Buttons.B, MuseumCafeOrderCoffee);
            AddChoice("West to museum entrance", Buttons.X, MuseumEntrance);
        }

        public void MuseumCafeOrderCoffee(object sender, System.EventArgs args)
        {
            savegameLocation = string.Empty;
            UpdateBackground("museum_cafe");
            AddText("You are astonished at the cost of a cup of coffee, but you order and drink one anyway.");
            AddChoice("Continue", Buttons.A, MuseumCafe);
        }

        /// <summary>
        /// Whether the office door opens depends on the found_museum_security_key flag. Both
        /// outcomes use the same X/Left slot.
        /// </summary>
        public void MuseumSecurityOffice(object sender, System.EventArgs args)
        {
            savegameLocation = string.Empty;
            UpdateBackground("museum_interior");
            AddText("You are standing outside the security office. A dozy guard leans against the wall. He looks very relaxed... so relaxed he may actually be asleep.");
            AddChoice("East to museum entrance", Buttons.B, MuseumEntrance);
            if (actions.Contains(Action.found_museum_security_key))
                AddChoice("Enter security office", Buttons.X, MuseumSecurityOfficeSuccess);
            else
                AddChoice("Enter security office", Buttons.X, MuseumSecurityOfficeFailed);
        }
        
        public void MuseumSecurityOfficeFailed(Object sender, System.EventArgs args)
        {
            savegameLocation = string.Empty;
            UpdateBackground("museum_interior");
            AddText("You try the handle but it's locked. If you had just been able to waltz in it wouldn't say much for the security of the rest of the museum, would it? Luckily the guard didn't notice you trying to break in.");
            AddChoice("Continue", Buttons.A, MuseumSecurityOffice);
        }

        public void MuseumSecurityOfficeSuccess(Object sender, System.EventArgs args)
        {
            savegameLocation = string.Empty;
            UpdateBackground("museum_interior");
            AddText("Using the key you obtained earlier you gain entry to the museum security office.");
            AddChoice("Continue", Buttons.A, MuseumSecurityOfficeInside);
        }

        /// <summary>
        /// The disable choice is offered until the museum_security_disabled flag exists, so it can
        /// be used only once.
        /// </summary>
        public void MuseumSecurityOfficeInside(object sender, System.EventArgs args)
        {
            savegameLocation = string.Empty;
            UpdateBackground("museum_interior");
            AddText("You're in the security office of the museum. There are many monitors showing camera feeds from all over the building. There's a console on the desk in front of you that appears to allow various systems to be disanbled.");
            if (!actions.Contains(Action.museum_security_disabled))
            {
                AddChoice("Disable museum security", Buttons.A, MuseumOnDisabledSecurity);
            }
            AddChoice("Go east to security office", Buttons.B, MuseumSecurityOffice);
        }

        /// <summary>
        /// Records the flag and plays the success chord, then Continue returns to the office, which
        /// no longer offers the disable choice.
        /// </summary>
        public void MuseumOnDisabledSecurity(Object sender, System.EventArgs args)
        {
            savegameLocation = string.Empty;
            UpdateBackground("museum_interior");
            AddText("It doesn't take you long to figure out how to control the security systems. You figure that you'll have more time to examine the exhibits if you only disable the display case security. However you will only be able to examine one exhibit before the failsafe activates, so choose carefully!");
            AddAction(Action.museum_security_disabled);
            GameBase.ptr.AudioManager.PlaySound(successSound);
            AddChoice("Continue", Buttons.A, MuseumSecurityOfficeInside);
        }
 
        /// <summary>
        /// Also sets the museum map, so entering from either room shows the map button.
        /// </summary>
        public void MuseumStairwellGroundFloor(object sender, System.EventArgs args)
        {
            mapName = "map_museum";
            UpdateBackground("museum_stairwell");
            AddText("You are standing in the ground floor stairwell of the museum. There are white marble steps leading up to the first floor.");
            AddChoice("Go up to first floor", Buttons.Y, MuseumStairwellFirstFloor, "footsteps-4");
            AddChoice("Go south to museum entrance", Buttons.A, MuseumEntrance);
            AddChoice("Go east to Ancient Greece", Buttons.B, MuseumGreece);
            AddChoice("Go west to Ancient Rome", Buttons.X, MuseumRome);
        }

        /// <summary>
        /// Greek wing hub. Each examine scene returns here through Continue.
        /// </summary>
        public void MuseumGreece(object sender, System.EventArgs args)
        {
            savegameLocation = string.Empty;
            UpdateBackground("museum_greece");
            AddText("You are in the wing of the museum showing the marvels of ancient Greece. There are many exquisite marble statues here showing men in heroic pose. You can see vases with depictions showing what life was in that part of the world. There is also a Spartan war helmet.");
            AddChoice("Examine statues", Buttons.Y, MuseumGreeceExamineStatue);
            AddChoice("Examine vases", Buttons.A, MuseumGreeceExamineVases);
            AddChoice("Examine helmet", Buttons.B, MuseumGreeceExamineHelmet);
            AddChoice("Go west to stairwell", Buttons.X, MuseumStairwellGroundFloor);
        }

        /// <summary>
        /// Text-only detail scene that leaves all flags unchanged.
        /// </summary>
        public void MuseumGreeceExamineHelmet(object sender, System.EventArgs args)
        {
            savegameLocation = string.Empty;
            UpdateBackground("museum_greece");
            AddText("The magnificent spartan helmet has a strange aura about it. There are deep indentations on the side of it... weapon impacts from some ancient battle, perhaps?");
            AddChoice("Continue", Buttons.A, MuseumGreece);
        }
        public void MuseumGreeceExamineVases(object sender, System.EventArgs args)
        {
            savegameLocation = string.Empty;
            UpdateBackground("museum_greece");
            AddText("If the depictions on the vases are anything to be believed, the ancient Greeks made spent much of their time making love, fighting and getting drunk. How little things have changed...");
            AddChoice("Continue", Buttons.A, MuseumGreece);
        }

        public void MuseumGreeceExamineStatue(object sender, System.EventArgs args)
        {
            savegameLocation = string.Empty;
            UpdateBackground("museum_greece");
            AddText("The statue is of an athlete in the process of throwing a discus. You learn from the display notes that it was only relatively recently that historians agreed that most of the sculptures were originally painted in lifelike colors.");
            AddChoice("Continue", Buttons.A, MuseumGreece);
        }

        /// <summary>
        /// Roman wing hub. Pottery and sculptures branch off, and weapons leads to a sub-hub.
        /// </summary>
        public void MuseumRome(object sender, System.EventArgs args)
        {
            savegameLocation = string.Empty;
            UpdateBackground("museum_rome");
            AddText("The wing of the museum covering ancient Rome is very impressive indeed. There are numerous exhibits covering all aspects of Roman society and the history of the empire. This part of the museum is very popular with visitors.");
            AddChoice("Examine pottery", Buttons.Y, MuseumRomeExaminePottery);
            AddChoice("Examine weapons", Buttons.A, MuseumRomeExamineWeapons);
            AddChoice("Go east to stairwell", Buttons.B, MuseumStairwellGroundFloor);
            AddChoice("Examine sculptures", Buttons.X, MuseumRomeExamineSculptures);
        }

        public void MuseumRomeExaminePottery(object sender, System.EventArgs args)
        {
            savegameLocation = string.Empty;
            UpdateBackground("museum_rome");
            AddText("Although you can appreciate the craftsmanship involved in making the roman pottery, for you this isn't exactly the most thrilling of exhibitions.");
            AddChoice("Continue", Buttons.A, MuseumRome);
        }

        /// <summary>
        /// Weapons sub-hub. The shield choice goes to MuseumRomeExamineShield, and the helmet and
        /// sword scenes return here.
        /// </summary>
        public void MuseumRomeExamineWeapons(object sender, System.EventArgs args)
        {
            savegameLocation = string.Empty;
            UpdateBackground("museum_rome");
            AddText("You are looking at the equipment for a roman soldier. There's a military helmet and gladius sword, from which the word \"gladiator\" is derived. Of most interest to you is a large shield with an image on the front of it.");
            AddChoice("Examine Shield", Buttons.Y, MuseumRomeExamineShield);
            AddChoice("Continue", Buttons.A, MuseumRome);
            AddChoice("Examine sword", Buttons.B, MuseumRomeExamineSword);
            AddChoice("Examine helmet", Buttons.X, MuseumRomeExamineHelmet);
        }
        /// <summary>
        /// Detail scene whose Continue returns to the weapons display rather than the wing hub.
        /// </summary>
        public void MuseumRomeExamineHelmet(object sender, System.EventArgs args)
        {
            savegameLocation = string.Empty;
            UpdateBackground("museum_rome");
            AddText("Roman helmets varied greatly in form. One of the earliest types was the Montefortino helmet used by the Republic armies up to the 1st century BC. You can clearly see damage to the helmet.");
            AddChoice("Continue", Buttons.A, MuseumRomeExamineWeapons);
        }

        /// <summary>
        /// Same pattern as the helmet: no flags change and Continue returns to the weapons display.
        /// </summary>
        public void MuseumRomeExamineSword(object sender, System.EventArgs args)
        {
            savegameLocation = string.Empty;
            UpdateBackground("museum_rome");
            AddText("Very common amongst the Roman legions, Gladius swords were two-edged for cutting and had a tapered point for stabbing during thrusting. You can imagine how many enemies of Rome were run through with such a sword.");
            AddChoice("Continue", Buttons.A, MuseumRomeExamineWeapons);
        }


        #endregion
    }
}
