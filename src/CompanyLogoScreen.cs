using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using _Core;

#if MONOGAME
using Texture = Microsoft.Xna.Framework.Graphics.Texture2D;
#else
using Texture = Microsoft.Xna.Framework.Graphics.Texture2DExt;
#endif

namespace _Game
{
	/// <summary>
	/// Displays the company logo during initialisation
	/// </summary>
	internal class CompanyLogoScreen : GameScreen
	{
		private EntityManager entityManager = new EntityManager();
		private ContentManager contentManager;
		private SpriteSheet spriteSheet;
		
		private int logoTime = 0;
		private Texture2D white;
		
		public CompanyLogoScreen()
		{
			contentManager = new ContentManager(GameBase.ptr.Services, GameBase.ptr.Content.RootDirectory);
			
			GameBase.ptr.Resolution.SetBackgroundColor(Color.White);
			
			spriteSheet = (GameBase.ptr.Database.Get(SpriteSheetDB.key) as SpriteSheetDB).Get("default");
			
			white = TextureHelper.CreateTexture(GameBase.ptr.GraphicsDevice, Resolution.Width, Resolution.Height, Color.White);
			Entity background = EntityFactory.CreateSprite("background", white);
			entityManager.Add(background);

			Entity logo = EntityFactory.CreateSprite("logo", spriteSheet, "MelveDorCompanyLogo", Resolution.Centre());
			Rectangle sourceRect = spriteSheet.SourceRectangle("MelveDorCompanyLogo");
			logo.Origin = Temp.Vector2(sourceRect.Width / 2f, sourceRect.Height / 2f);
			logo.FadeIn(500);
			entityManager.Add(logo);
			GameBase.ptr.AudioManager.PlayMusic("musical_xylophone_run_slide");
		}
		
		public override void LoadContent()
		{
			base.LoadContent();
		}

		public override void UnloadContent()
		{
			base.UnloadContent();
			white.Dispose();
		}
		
		public override void Update(GameTime gameTime)
		{
			base.Update(gameTime);
			
			entityManager.Update(gameTime);
			
			logoTime += gameTime.ElapsedGameTime.Milliseconds;
			
			if (logoTime > 3000)
			{
				GameBase.ptr.RemoveScreen(this);
			}
		}

		public override void Draw(SpriteBatch spriteBatch)
		{
			base.Draw(spriteBatch);
			entityManager.Draw(spriteBatch);
		}
		
		public override bool HandleInput(InputState input)
		{
			if (base.HandleInput(input))
			{
				return true;
			}
			if (input.IsNewButtonPress(Buttons.Start) ||
				input.IsNewButtonPress(Buttons.A) ||
				input.IsNewButtonPress(Buttons.B) ||
				input.IsNewButtonPress(Buttons.X) ||
				input.IsNewButtonPress(Buttons.Y) ||
				input.IsNewKeyPress(Keys.Enter))
			{
				GameBase.ptr.RemoveScreen(this);
				return true;
			}
			return false;
		}


		public override ScreenType Type()
		{
			return ScreenType.BLANK_SCREEN;
		}

		public override void OnEnter()
		{
			GameBase.ptr.BloomManager.Active = false;
		}
	}
} // End of namespace
