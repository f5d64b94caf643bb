/*
 * Runs the game loop over a stack of screens. Each frame it refreshes input once, passes it to the
 * top screen and then updates that screen, and it draws from the topmost non-popup screen upward
 * in a single SpriteBatch pass. Adding and removing screens calls their content and enter/exit
 * hooks in a set order. Derived games override the virtual settings, font, texture, colour and
 * storage-name members.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using _Game;

namespace _Core
{
    /// <summary>
    /// The running game (GameBase.ptr): owns the managers, the screen stack and the shared
    /// SpriteBatch, and leaves fonts, textures, colours and the save container to the game.
    /// </summary>
    public class GameBase : Game
    {
        /// <summary>
        /// Set in the constructor; AudioManager, TextureManager and FontManager reach Content and
        /// fonts through it, so the game must be constructed before they are used.
        /// </summary>
        public static GameBase ptr;

        public GraphicsDeviceManager Graphics;
        public Database Database = new Database();
        public AudioManager AudioManager = new AudioManager();
        public BloomManager BloomManager = new BloomManager();
        public Resolution Resolution = new Resolution();
        public InputState InputState = new InputState();
        public Rand Rand = new Rand();
        public Storage Storage = new Storage();
        public TextureManager TextureManager = new TextureManager();
        public FontManager FontManager = new FontManager();

        readonly List<GameScreen> screens = new List<GameScreen>();
        SpriteBatch spriteBatch;

        public GameBase()
        {
            ptr = this;
            Graphics = new GraphicsDeviceManager(this);
            Graphics.PreferredBackBufferWidth = Resolution.Width;
            Graphics.PreferredBackBufferHeight = Resolution.Height;
            Content.RootDirectory = "Content";
            // This virtual call from the constructor runs an override before a derived class's
            // constructor body, so an override must not depend on fields that body sets.
            initGameSettings();
        }

        /// <summary>Runs in the constructor, before Initialize.</summary>
        protected virtual void initGameSettings()
        {
            AudioManager.MusicEnabled = true;
            AudioManager.SoundEffectsEnabled = true;
        }

        protected override void Initialize()
        {
            Window.Title = GameSettings.gameName + " " + GameSettings.gameVersion + "." + GameSettings.gameVersionMinor;
            base.Initialize();
        }

        protected override void LoadContent()
        {
            spriteBatch = new SpriteBatch(GraphicsDevice);
            LoadFonts();
            LoadTextures();
        }

        /// <summary>The engine's own fonts, for the font types the game leaves to GetFontString's base.</summary>
        protected virtual void LoadFonts()
        {
            FontManager.Add("fonts/LargePixel");
            FontManager.Add("fonts/LargeBoldPixel");
            FontManager.Add("fonts/Narrator");
            FontManager.Add("fonts/VeryLarge");
        }

        /// <summary>The engine has no textures of its own: the game registers its textures here.</summary>
        protected virtual void LoadTextures()
        {
        }

        public virtual string storageContainerName()
        {
            return GameSettings.gameName;
        }

        public virtual Color GetUiColor(UiColor color)
        {
            switch (color)
            {
                case UiColor.Shadow: return Color.Black;
                case UiColor.High: return Color.Yellow;
                case UiColor.HighlightSemiTransparent: return Color.White * 0.5f;
                case UiColor.HighlightTransparent: return Color.White * 0.25f;
                default: return Color.White;
            }
        }

        public virtual string GetFontString(FontType font)
        {
            switch (font)
            {
                case FontType.LargeBoldPixel: return "fonts/LargeBoldPixel";
                case FontType.Narrator: return "fonts/Narrator";
                case FontType.veryLarge: return "fonts/VeryLarge";
                default: return "fonts/LargePixel";
            }
        }

        /// <summary>
        /// Null when the stack is empty; every caller checks for that before using it.
        /// </summary>
        GameScreen Top
        {
            get { return screens.Count > 0 ? screens[screens.Count - 1] : null; }
        }

        /// <summary>Loads the screen's content and puts it on top of the stack.</summary>
        public void AddScreen(GameScreen screen)
        {
            // Content is loaded before the push, so OnEnter always sees a loaded screen.
            screen.LoadContent();
            screens.Add(screen);
            screen.OnEnter();
        }

        /// <summary>Takes the screen off the stack; a screen revealed on top gets OnEnter.</summary>
        public void RemoveScreen(GameScreen screen)
        {
            // Checked before Remove, because afterwards Top would already be the screen beneath.
            bool wasTop = Top == screen;
            if (!screens.Remove(screen))
            {
                // A screen not on the stack gets no OnExit or UnloadContent call.
                return;
            }
            screen.OnExit();
            screen.UnloadContent();
            // Removing the top of [menu, game] calls game.OnEnter; removing menu from under game
            // calls nothing, since game was already on top.
            if (wasTop && Top != null)
            {
                Top.OnEnter();
            }
        }

        protected override void Update(GameTime gameTime)
        {
            // Input is refreshed exactly once per frame, so new-press checks compare this frame
            // with the last.
            InputState.Update();
            if (Top != null)
            {
                Top.HandleInput(InputState);
            }
            // Top is read again because HandleInput may push or pop screens, and the update then
            // goes to the new top.
            if (Top != null)
            {
                Top.Update(gameTime);
            }
            base.Update(gameTime);
        }

        protected override void Draw(GameTime gameTime)
        {
            GraphicsDevice.Clear(Resolution.BackgroundColor);
            // One Begin for all screens, with the resolution matrix, so screens draw in
            // virtual-screen coordinates.
            spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend, SamplerState.LinearClamp, DepthStencilState.Default, RasterizerState.CullNone, null, Resolution.getTransformationMatrix());
            // Walks down while screens are popups: for [menu, game, popup, popup], first ends at
            // 1, so game and both popups are drawn but menu is not.
            int first = screens.Count - 1;
            while (first > 0 && screens[first].IsPopup())
            {
                first--;
            }
            // On an empty stack first is -1; Max clamps it to 0 and the loop draws nothing.
            for (int i = System.Math.Max(first, 0); i < screens.Count; i++)
            {
                screens[i].Draw(spriteBatch);
            }
            spriteBatch.End();
            base.Draw(gameTime);
        }
    }
}
