/*
 * Sets up the game on top of GameBase. It sets the name, version and default audio, registers
 * fonts and textures with the shared managers, creates the sprite-sheet database and adds the
 * main-menu and logo screens. It also answers the base class's lookups for UI colours, font paths
 * and the save container name. The setup and per-frame overrides each call their base version
 * first, so the game's settings are laid over the core defaults rather than replacing them. Other
 * screens rely on state set here, such as the "default" sprite sheet and the container name used
 * when saving.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Design;
using _Core;

namespace _Game
{
    public class Hs2Game : GameBase
    {
        public Hs2Game() : base()
        {
        }

        /// <summary>
        /// The base call comes first, so the name and version assigned below override whatever the
        /// core sets. Version 1.0 is held as a major of 1 and a minor of 0.
        /// </summary>
        protected override void initGameSettings()
        {
            base.initGameSettings();
            GameSettings.gameName = "Halloween Scream 2";
            GameSettings.gameVersion = 1;
            GameSettings.gameVersionMinor = 0;

            // Default sound settings
            ptr.AudioManager.MusicEnabled = true;
            ptr.AudioManager.SoundEffectsEnabled = true;
        }

        /// <summary>
        /// Fonts are registered by content path. GetFontString returns these same paths, so a path
        /// added or renamed here must be matched there.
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

        protected override void LoadTextures()
        {
            // menu_bar is registered without a size, and it is the texture the options menu
            // fetches for its entries.
            base.LoadTextures();
            
            this.TextureManager.Add("textures/ui/menu_bar");

            // Main game box art
            TextureManager.Add("textures/box_art/HalloweenScream", 387, 576);
            TextureManager.Add("textures/box_art/HalloweenScream2", 387, 576);
            TextureManager.Add("textures/box_art/Pirates", 387, 576);
            TextureManager.Add("textures/box_art/DeadWar", 387, 576);
            TextureManager.Add("textures/box_art/BrainJump", 387, 576);
            TextureManager.Add("textures/box_art/SpaceVixens", 387, 576);

            // Backgrounds
            TextureManager.Add("textures/backgrounds/bedroom", Resolution.Width, Resolution.Height);
            // Every scene background is registered at the screen's size, the same as the others.
            TextureManager.Add("textures/backgrounds/bedroom2", Resolution.Width, Resolution.Height);
            TextureManager.Add("textures/backgrounds/dining_room", Resolution.Width, Resolution.Height);
            TextureManager.Add("textures/backgrounds/house2", Resolution.Width, Resolution.Height);
            TextureManager.Add("textures/backgrounds/sitting_room", Resolution.Width, Resolution.Height);
            TextureManager.Add("textures/backgrounds/graveyard", Resolution.Width, Resolution.Height);
            TextureManager.Add("textures/backgrounds/library", Resolution.Width, Resolution.Height);
            TextureManager.Add("textures/backgrounds/snooker_table", Resolution.Width, Resolution.Height);
            TextureManager.Add("textures/backgrounds/armoury", Resolution.Width, Resolution.Height);
            TextureManager.Add("textures/backgrounds/pentangle", Resolution.Width, Resolution.Height);
            TextureManager.Add("textures/backgrounds/bathroom", Resolution.Width, Resolution.Height);
            TextureManager.Add("textures/backgrounds/piano", Resolution.Width, Resolution.Height);
            TextureManager.Add("textures/backgrounds/castle_moat", Resolution.Width, Resolution.Height);
            TextureManager.Add("textures/backgrounds/castle_armor", Resolution.Width, Resolution.Height);
            TextureManager.Add("textures/backgrounds/castle_outside_close", Resolution.Width, Resolution.Height);
            TextureManager.Add("textures/backgrounds/castle_outside_distant", Resolution.Width, Resolution.Height);
            TextureManager.Add("textures/backgrounds/old_houses_2", Resolution.Width, Resolution.Height);
            TextureManager.Add("textures/backgrounds/hall_with_statues", Resolution.Width, Resolution.Height);
            TextureManager.Add("textures/backgrounds/aeroplane", Resolution.Width, Resolution.Height);
            TextureManager.Add("textures/backgrounds/bb_room", Resolution.Width, Resolution.Height);
            TextureManager.Add("textures/backgrounds/lounge", Resolution.Width, Resolution.Height);
            TextureManager.Add("textures/backgrounds/road", Resolution.Width, Resolution.Height);
            TextureManager.Add("textures/backgrounds/woodland", Resolution.Width, Resolution.Height);
            TextureManager.Add("textures/backgrounds/museum_interior", Resolution.Width, Resolution.Height);
            TextureManager.Add("textures/backgrounds/museum_exterior", Resolution.Width, Resolution.Height);
            TextureManager.Add("textures/backgrounds/museum_stairwell", Resolution.Width, Resolution.Height);
            TextureManager.Add("textures/backgrounds/museum_egypt", Resolution.Width, Resolution.Height);
            TextureManager.Add("textures/backgrounds/museum_americas", Resolution.Width, Resolution.Height);
            TextureManager.Add("textures/backgrounds/museum_africa", Resolution.Width, Resolution.Height);
            TextureManager.Add("textures/backgrounds/museum_medieval", Resolution.Width, Resolution.Height);
            TextureManager.Add("textures/backgrounds/museum_rome", Resolution.Width, Resolution.Height);
            TextureManager.Add("textures/backgrounds/museum_greece", Resolution.Width, Resolution.Height);
            TextureManager.Add("textures/backgrounds/museum_asia", Resolution.Width, Resolution.Height);
            TextureManager.Add("textures/backgrounds/ruined_abbey", Resolution.Width, Resolution.Height);
            TextureManager.Add("textures/backgrounds/stairs", Resolution.Width, Resolution.Height);
            TextureManager.Add("textures/backgrounds/hallway", Resolution.Width, Resolution.Height);
            TextureManager.Add("textures/backgrounds/lobby", Resolution.Width, Resolution.Height);
            TextureManager.Add("textures/backgrounds/kitchen", Resolution.Width, Resolution.Height);
            TextureManager.Add("textures/backgrounds/shop", Resolution.Width, Resolution.Height);
            TextureManager.Add("textures/backgrounds/courtyard", Resolution.Width, Resolution.Height);
            TextureManager.Add("textures/backgrounds/underground_tunnel", Resolution.Width, Resolution.Height);
            TextureManager.Add("textures/backgrounds/underground_tunnel2", Resolution.Width, Resolution.Height);
            TextureManager.Add("textures/backgrounds/castle_museum", Resolution.Width, Resolution.Height);
            TextureManager.Add("textures/backgrounds/castle_stairwell", Resolution.Width, Resolution.Height);
            TextureManager.Add("textures/backgrounds/castle_childrens_bedroom", Resolution.Width, Resolution.Height);
        }

        protected override void LoadContent()
        {
            // Base content loads first. The sprite-sheet database is then stored in Database under
            // SpriteSheetDB.key, so screens can fetch the sheet by the name "default", as the map
            // popup does for its back button. It is registered before any screen is added so that
            // screens built afterwards can find it.
            base.LoadContent();
            SpriteSheetDB ssdb = new SpriteSheetDB();
            Database.Set(SpriteSheetDB.key, ssdb);
            ssdb.Set("default", Content.Load<SpriteSheet>("MultipleChoiceAdventureSpriteSheet"));

            // Screens are added only after all content above is registered, so their constructors
            // can fetch fonts, textures and the sprite sheet.
            AddScreen(new Hs2MainMenuScreen());
            AddScreen(new CompanyLogoScreen());
        }

        protected override void Initialize()
        {
            // Sets the same audio defaults as initGameSettings, but after base.Initialize has run,
            // so both flags are on at this point whatever the base initialization set.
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
        /// Called once per frame from Update, after the base update has run.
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

        /// <summary>
        /// Name of the storage container. The options screen passes this to Storage.Write when
        /// saving, so changing it sends saves to a different container.
        /// </summary>
        public override string storageContainerName()
        {
            return "HalloweenScream2";
        }

        /// <summary>
        /// Maps the five UI colour roles this game customizes to fixed colours: black for normal,
        /// dark gray for shadow, gray for both highlight transparency levels and white for the high
        /// state. Any other role falls through to the base colour.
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
        /// Maps font roles to the paths registered in LoadFonts. Info and Smallest share the small
        /// font, and UiHorror gets the horror font; unlisted roles fall back to the base mapping.
        /// For example, FontType.Large resolves to fonts/FontMcaSmall, the font the options menu
        /// uses for its entries.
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
