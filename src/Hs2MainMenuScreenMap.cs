/*
 * Shows a full-screen popup with a translucent black overlay, a map image chosen by the
 * constructor's name argument, and a back button. All three are entities in one EntityManager,
 * which this screen updates, draws and passes input to. The popup closes through the back button
 * or through the A or B pad button.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using _Core;
using Microsoft.Xna.Framework.Input;
using System;

namespace _Game
{
    class Hs2MainMenuScreenMap : GameScreen
    {
        EntityManager entityManager = new EntityManager();
        Texture2D overlayTexture;
        public Hs2MainMenuScreenMap(string name)
        {
            // The overlay texture is created here rather than loaded, so this screen owns it and
            // disposes it in UnloadContent.
            overlayTexture = TextureHelper.CreateTexture(GameBase.ptr.GraphicsDevice, Resolution.Width, Resolution.Height, Color.Black * 0.85f);
            Entity e = EntityFactory.CreateSprite("background_overlay", overlayTexture);
            e.FadeIn(250);
            entityManager.Add(e);

            Vector2 position = Resolution.Centre();
            position.X -= 50; // Nudge left to fit onto ipad resolution

            Texture2D texture = GameBase.ptr.TextureManager.Get("textures/maps/"+name);
            // With the origin at the texture's centre, the position sets where the map's centre
            // lies. It starts 50 pixels left of the screen centre, and MoveToTrivial is then given
            // the centre itself as its target.
            Vector2 entityOrigin = new Vector2(texture.Width / 2, texture.Height / 2);
            e = EntityFactory.CreateSprite("map", texture, position, entityOrigin);
            e.FadeIn(150);
            e.MoveToTrivial(500, Resolution.Centre());
            entityManager.Add(e);

            //.............. Back button
            SpriteSheet spriteSheet = (GameBase.ptr.Database.Get(SpriteSheetDB.key) as SpriteSheetDB).Get("default");
            const Buttons buttonRightShoulder = Buttons.RightShoulder;
            const Keys keyboard = Keys.M;

            position = new Vector2(Resolution.Width - 300, Resolution.SafeAreaYOffset + 30);
            // The button uses the texture name UIHelper gives for the right shoulder and answers
            // to that pad button or the M key by calling BackToGame. It sits 300 pixels in from
            // the right edge and 30 below the safe-area top.
            e = EntityFactory.CreateUIButton("Map", spriteSheet, UIHelper.ButtonToTextureName(buttonRightShoulder), position, "       Back", buttonRightShoulder, keyboard, BackToGame, true,
                Color.White, FontType.Large, Temp.Vector2(0, -3));
            e.UiState = UiState.SemiTransparent;
            e.FadeIn(100);
            entityManager.Add(e);
        }

        private void InitMenu()
        {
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
        void BackToGame(object sender, EventArgs e)
        {
            GameBase.ptr.RemoveScreen(this);
        }
        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);
            entityManager.Update(gameTime);
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            base.Draw(spriteBatch);
            entityManager.Draw(spriteBatch);
        }

        public override bool HandleInput(InputState input)
        {
            // Removing the screen does not stop this frame's input: it still goes to the entities
            // below, and their result is what is returned.
            if (input.IsNewButtonPress(Buttons.B) || input.IsNewButtonPress(Buttons.A))
            {
                GameBase.ptr.RemoveScreen(this);
            }
            return entityManager.HandleInput(input);
        }

        public override ScreenType Type()
        {
            return ScreenType.Popup;
        }

        public override bool IsPopup()
        {
            return true;
        }
    }
}
