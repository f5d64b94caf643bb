using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Design;
using _Core;

namespace _Game
{
    /// <summary>
    /// Game-specific setup on top of GameBase: registers fonts, textures and the sprite sheet,
    /// queues the opening screens and maps abstract UI colours and font types to this game's
    /// assets.
    /// </summary>
    public class Hs2Game : GameBase
    {
        public Hs2Game() : base()
        {
        }

        protected override void initGameSettings()
        {
            // Base defaults are applied first so the values set below override them rather than
            // the other way round.
            base.initGameSettings();
            GameSettings.gameName = "Halloween Scream 2";
            GameSettings.gameVersion = 1;
            GameSettings.gameVersionMinor = 0;

            // Default sound settings
            ptr.AudioManager.MusicEnabled = true;
            // The same audio defaults are set again in Initialize, so whichever of the two runs
            // last decides the starting state.
            ptr.AudioManager.SoundEffectsEnabled = true;
        }

        /// <summary>
        /// Every path added here must match a string returned by GetFontString, or a font type
        /// would resolve to a font that was never loaded.
        /// </summary>
        protected override void LoadFonts()
        {
            base.LoadFonts();
            this.FontManager.Add("fonts/FontSmall");
            this.FontManager.Add("fonts/FontMedium");
            this.FontManager.Add("fonts/FontLarge");
            this.FontManager.Add("fonts/FontMcaLarge");
            this.FontManager.Add("fonts/FontMcaSmall");
            this.FontManager.Add("fonts/FontHorror");
        }

        /// <summary>
        /// Texture keys are the content paths; other screens fetch them by the same string, so
        /// renaming an asset means changing every lookup.
        /// </summary>
        protected override void LoadTextures()
        {
            base.LoadTextures();
            
            // The options screen fetches this bar by exact path for each menu entry.
            this.TextureManager.Add("textures/ui/menu_bar");

            // Main game box art
            TextureManager.Add("textures/box_art/HalloweenScream", 387, 576);
            // Every box art entry is registered at 387x576, the same size as the others.
            TextureManager.Add("textures/box_art/HalloweenScream2", 387, 576);
            TextureManager.Add("textures/box_art/Pirates", 387, 576);
            TextureManager.Add("textures/box_art/DeadWar", 387, 576);
            TextureManager.Add("textures/box_art/BrainJump", 387, 576);
            TextureManager.Add("textures/box_art/SpaceVixens", 387, 576);

            // Backgrounds
            TextureManager.Add("textures/backgrounds/bedroom", 1280, 720);
            // Every scene background is registered at 1280x720, the same size as the others.
            TextureManager.Add("textures/backgrounds/bedroom2", 1280, 720);
            TextureManager.Add("textures/backgrounds/dining_room", 1280, 720);
            TextureManager.Add("textures/backgrounds/house2", 1280, 720);
            TextureManager.Add("textures/backgrounds/sitting_room", 1280, 720);
            TextureManager.Add("textures/backgrounds/graveyard", 1280, 720);
            TextureManager.Add("textures/backgrounds/library", 1280, 720);
            TextureManager.Add("textures/backgrounds/snooker_table", 1280, 720);
            TextureManager.Add("textures/backgrounds/armoury", 1280, 720);
            TextureManager.Add("textures/backgrounds/pentangle", 1280, 720);
            TextureManager.Add("textures/backgrounds/bathroom", 1280, 720);
            TextureManager.Add("textures/backgrounds/piano", 1280, 720);
            TextureManager.Add("textures/backgrounds/castle_moat", 1280, 720);
            TextureManager.Add("textures/backgrounds/castle_armor", 1280, 720);
            TextureManager.Add("textures/backgrounds/castle_outside_close", 1280, 720);
            TextureManager.Add("textures/backgrounds/castle_outside_distant", 1280, 720);
            TextureManager.Add("textures/backgrounds/old_houses_2", 1280, 720);
            TextureManager.Add("textures/backgrounds/hall_with_statues", 1280, 720);
            TextureManager.Add("textures/backgrounds/aeroplane", 1280, 720);
            TextureManager.Add("textures/backgrounds/bb_room", 1280, 720);
            TextureManager.Add("textures/backgrounds/lounge", 1280, 720);
            TextureManager.Add("textures/backgrounds/road", 1280, 720);
            TextureManager.Add("textures/backgrounds/woodland", 1280, 720);
            TextureManager.Add("textures/backgrounds/museum_interior", 1280, 720);
            TextureManager.Add("textures/backgrounds/museum_exterior", 1280, 720);
            TextureManager.Add("textures/backgrounds/museum_stairwell", 1280, 720);
            TextureManager.Add("textures/backgrounds/museum_egypt", 1280, 720);
            TextureManager.Add("textures/backgrounds/museum_americas", 1280, 720);
            TextureManager.Add("textures/backgrounds/museum_africa", 1280, 720);
            TextureManager.Add("textures/backgrounds/museum_medieval", 1280, 720);
            TextureManager.Add("textures/backgrounds/museum_rome", 1280, 720);
            TextureManager.Add("textures/backgrounds/museum_greece", 1280, 720);
            TextureManager.Add("textures/backgrounds/museum_asia", 1280, 720);
            TextureManager.Add("textures/backgrounds/ruined_abbey", 1280, 720);
            TextureManager.Add("textures/backgrounds/stairs", 1280, 720);
            TextureManager.Add("textures/backgrounds/hallway", 1280, 720);
            TextureManager.Add("textures/backgrounds/lobby", 1280, 720);
            TextureManager.Add("textures/backgrounds/kitchen", 1280, 720);
            TextureManager.Add("textures/backgrounds/shop", 1280, 720);
            TextureManager.Add("textures/backgrounds/courtyard", 1280, 720);
            TextureManager.Add("textures/backgrounds/underground_tunnel", 1280, 720);
            TextureManager.Add("textures/backgrounds/underground_tunnel2", 1280, 720);
            TextureManager.Add("textures/backgrounds/castle_museum", 1280, 720);
            TextureManager.Add("textures/backgrounds/castle_stairwell", 1280, 720);
            TextureManager.Add("textures/backgrounds/castle_childrens_bedroom", 1280, 720);
        }

        /// <summary>
        /// Content must be loaded by the base class before the sprite sheet database and screens
        /// that depend on it are created.
        /// </summary>
        protected override void LoadContent()
        {
            base.LoadContent();
            SpriteSheetDB ssdb = new SpriteSheetDB();
            // The database is registered under SpriteSheetDB.key before any screen is added,
            // because screens look it up by that key when they are built.
            Database.Set(SpriteSheetDB.key, ssdb);
            // Registered as "default"; the map screen fetches the sheet by this exact name.
            ssdb.Set("default", Content.Load<SpriteSheet>("MultipleChoiceAdventureSpriteSheet"));

            // Screens are added in this order: the main menu goes in before the company logo.
            AddScreen(new Hs2MainMenuScreen());
            AddScreen(new CompanyLogoScreen());
        }

        protected override void Initialize()
        {
            base.Initialize();

            // Default sound settings
            ptr.AudioManager.MusicEnabled = true;
            ptr.AudioManager.SoundEffectsEnabled = true;
        }

        protected override void UnloadContent()
        {
            base.UnloadContent();
        }

        /// <summary>
        /// The body runs nothing yet, even when music is enabled, so music playback has no
        /// per-frame handling here.
        /// </summary>
        void UpdateMusic(GameTime gameTime)
        {
            if (AudioManager.MusicEnabled)
            {
            }
        }

        protected override void Update(GameTime gameTime)
        {
            base.Update(gameTime);
            UpdateMusic(gameTime);
        }

        protected override void Draw(GameTime gameTime)
        {
            base.Draw(gameTime);
        }

        public override string storageContainerName()
        {
            // Name of the save container; changing it means existing save files are no longer
            // found under the new name.
            return "HalloweenScream2";
        }

        /// <summary>
        /// Colours not listed fall through to the base class defaults. Both highlight variants map
        /// to gray here.
        /// </summary>
        public override Color GetUiColor(UiColor color)
        {
            switch (color)
            {
                case UiColor.Normal: return Color.Black;
                case UiColor.Shadow: return Color.DarkGray;
                case UiColor.HighlightSemiTransparent: return Color.Gray;
                case UiColor.High: return Color.White;
                case UiColor.HighlightTransparent: return Color.Gray;
            }

            return base.GetUiColor(color);
        }
        /// <summary>
        /// The paths returned here must be among those loaded in LoadFonts. Info and Smallest share
        /// one font, and Large/Largest use the Mca fonts, not FontLarge.
        /// </summary>
        public override string GetFontString(FontType font)
        {
            switch (font)
            {
                case FontType.Info: return "fonts/FontSmall";
                case FontType.Smallest: return "fonts/FontSmall";
                case FontType.Small: return "fonts/FontMedium";
                case FontType.Medium: return "fonts/FontLarge";
                case FontType.Large: return "fonts/FontMcaSmall";
                case FontType.Largest: return "fonts/FontMcaLarge";
                case FontType.UiHorror: return "fonts/FontHorror";
            }

            return base.GetFontString(font);
        }
    }
}
