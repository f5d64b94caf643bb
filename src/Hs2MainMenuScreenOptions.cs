/*
 * Shows the in-game pause menu as a transparent popup over a game screen: a translucent black
 * overlay plus a menu to resume, buy, save or exit. The menu is built once in the constructor, so
 * the purchase and save entries reflect conditions at the moment the popup opens. Saving copies
 * the game screen's progress into an Hs2Storage and writes it through the core storage. Exiting
 * closes the popup and sets the game screen's exitGame flag.
 */
using Microsoft.Xna.Framework.Graphics;
using _Core;
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace _Game
{
    class Hs2MainMenuScreenOptions : GameScreen
    {
        UIMenu menu;
        Hs2GameScreen game;
        Hs2Storage storage;
        /// <summary>
        /// Every menu entry uses this font role, which the game maps to fonts/FontMcaSmall.
        /// </summary>
        FontType font = FontType.Large;

        EntityManager entityManager = new EntityManager();
        Texture2D overlayTexture;


        public Hs2MainMenuScreenOptions(Hs2GameScreen _game, string name)
        {
            game = _game;
            overlayTexture = TextureHelper.CreateTexture(GameBase.ptr.GraphicsDevice, Resolution.Width, Resolution.Height, Color.Black * 0.8f);
            Entity e = EntityFactory.CreateSprite("background_overlay", overlayTexture);
            e.FadeIn(250);
            entityManager.Add(e);
            InitMenu();
        }

        void InitMenu()
        {
            GameBase.ptr.Resolution.SetBackgroundColor(Color.Black);
            // The menu is anchored at the horizontal centre, 270 pixels below the safe-area top.
            menu = new UIMenu(true, StringJustified.Centre, Temp.Vector2(Resolution.WidthHalf, Resolution.SafeAreaYOffset+270));
            Texture2D texture = GameBase.ptr.TextureManager.Get("textures/ui/menu_bar");

            menu.Add("Resume game", ResumeMenuEntrySelected, texture, font);
            if (Purchase.CanPlayerBuyGame(GameBase.ptr.InputState.ActivePlayerIndex()))
            {
                menu.Add("Purchase", PurchaseMenuEntrySelected, texture, font);
            }
            // Saving is offered only outside trial mode, when storage can save and when the game
            // screen has a non-empty savegameLocation. The menu therefore has two to four entries,
            // always in this order.
            if (!Purchase.IsTrialMode() && GameBase.ptr.Storage.CanSave() && game.savegameLocation!=string.Empty)
            {
                menu.Add("Save game", SaveGameMenuEntrySelected, texture, font);
            }
            menu.Add("Exit to main menu", ExitMenuEntrySelected, texture, font);
            menu.Initialise();
        }
        public override void LoadContent()
        {
            base.LoadContent();
        }
        public override void UnloadContent()
        {
            base.UnloadContent();
            overlayTexture.Dispose();
        }

        void SaveGameMenuEntrySelected(object sender, EventArgs e)
        {
            // The null check means saving happens at most once per opening of this popup; later
            // presses write nothing and add no second "Game saved" text. The actions list is
            // assigned, not copied, so the storage object refers to the game screen's own list.
            if (storage == null)
            {
                storage = new Hs2Storage();
                storage.savegameLocation = game.savegameLocation;
                storage.actions = game.actions;
                GameBase.ptr.Storage.Write(storage, GameBase.ptr.storageContainerName());
                Entity savedText = EntityFactory.CreateText("Credits", FontType.Large, Temp.Vector2(Resolution.WidthHalf, Resolution.SafeAreaYOffset + 50), "Game saved", Color.White, StringJustified.Centre);
                entityManager.Add(savedText);
            }
        }

        void ResumeMenuEntrySelected(object sender, EventArgs e)
        {
            GameBase.ptr.RemoveScreen(this);
        }
        void PurchaseMenuEntrySelected(object sender, EventArgs e)
        {
            Purchase.ShowPurchaseScreen(GameBase.ptr.InputState.ActivePlayerIndex());
            GameBase.ptr.RemoveScreen(this);
        }
        void ExitMenuEntrySelected(object sender, EventArgs e)
        {
            // Only closes the popup and raises exitGame; this method does not leave the game
            // screen itself.
            GameBase.ptr.RemoveScreen(this);
            game.exitGame = true;
        }
        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);
            entityManager.Update(gameTime);
            menu.Update(gameTime);
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            base.Draw(spriteBatch);
            entityManager.Draw(spriteBatch);
            menu.Draw(spriteBatch);            
        }

        public override bool HandleInput(InputState input)
        {
            // Input consumed by the base screen stops here. Otherwise B or Back closes the popup,
            // but the menu still receives the same input and its result is returned.
            if (base.HandleInput(input))
            {
                return true;
            }
            if (input.IsNewButtonPress(Buttons.B) || input.IsNewButtonPress(Buttons.Back))
            {
                GameBase.ptr.RemoveScreen(this);
            }
            return menu.HandleInput(input);
        }

        public override void OnExit()
        {
            base.OnExit();
        }
        public override void OnEnter()
        {
            // Sets the shared background colour back to black each time the popup becomes active,
            // as InitMenu did when the popup was built.
            GameBase.ptr.Resolution.SetBackgroundColor(Color.Black);
            base.OnEnter();
        }
        public override ScreenType Type()
        {
            return ScreenType.TransparentPopup;
        }

        public override bool IsPopup()
        {
            return true;
        }
    }
}
