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
	internal class Hs2TextScreen : GameScreen
	{
		private EntityManager entityManagerUnderlayBackground = new EntityManager();
		private EntityManager entityManager = new EntityManager();
		private int canClickThroughTime = 1000;
		private int timeUntilClickThrough = 0;
		private bool createdClickThroughIcon = false;
		private Texture2D black;
		
		private SpriteSheet spriteSheet;
		
		public Hs2TextScreen(
			string text,
			string backgroundName
			) : this(text, backgroundName, 0)
		{
			
		}
		
		public Hs2TextScreen(
			string text,
			string backgroundName,
			int fadeBackgroundTime
			)
		{
			black = TextureHelper.CreateTexture(GameBase.ptr.GraphicsDevice, Resolution.Width, Resolution.Height, Color.Black);
			entityManagerUnderlayBackground.Add(EntityFactory.CreateSprite("background", black));
			GameBase.ptr.Resolution.SetBackgroundColor(Color.Black);
			
			spriteSheet = (GameBase.ptr.Database.Get(SpriteSheetDB.key) as SpriteSheetDB).Get("default");
			FontType fontType = FontType.LargePixel;
			Color fontColour = Color.White;
			
			if (backgroundName != string.Empty)
			{
				Entity backgroundEntity = EntityFactory.CreateSprite("background", GameBase.ptr.TextureManager.Get(backgroundName));
				backgroundEntity.FadeIn(fadeBackgroundTime);
				entityManager.Add(backgroundEntity);
			}
			
			text = StringHelper.Wrap(text, 70);
			Vector2 textPos = new Vector2(200, 500);
			Entity introText = EntityFactory.CreateText("Intro", fontType, textPos, text, fontColour);
			introText.FadeIn(9000);
			introText.MoveToTrivial(20, Temp.Vector2(textPos.X, Resolution.SafeAreaYOffset + 100));
			entityManager.Add(introText);
			
			string soundName = string.Empty;
			if (backgroundName == "textures/backgrounds/castle_outside_distant")
			{
				soundName = "piano_chord_c_major_2";
			}
			else
			{
				soundName = "piano_chord_c_major_2";
			}
			if (soundName != string.Empty)
			{
				GameBase.ptr.AudioManager.PlaySound(soundName);
			}
		}

		public override void LoadContent()
		{
			base.LoadContent();
		}


		public override void UnloadContent()
		{
			base.UnloadContent();
			black.Dispose();
		}


		public override void Update(GameTime gameTime)
		{
			base.Update(gameTime);
			entityManager.Update(gameTime);
			if (!createdClickThroughIcon)
			{
				timeUntilClickThrough += gameTime.ElapsedGameTime.Milliseconds;
				if (timeUntilClickThrough > canClickThroughTime)
				{
					createdClickThroughIcon = true;
					Entity start = EntityFactory.CreateUIButton(
						"start",
						spriteSheet,
						UIHelper.ButtonToTextureName (Buttons.A),
						Temp.Vector2(Resolution.WidthHalf + 300, Resolution.Height - Resolution.SafeAreaYOffset - 70),
						"       Continue",
						Buttons.A,
						Keys.A,
						OnStartGame,
						false,
						Color.White,
						FontType.LargePixel
						);
					start.UiState = UiState.ENABLED;
					start.FadeIn(250);
					entityManager.Add(start);
				}
			}
		}


		public override void Draw(SpriteBatch spriteBatch)
		{
			base.Draw(spriteBatch);
			entityManagerUnderlayBackground.Draw(spriteBatch);
			entityManager.Draw(spriteBatch);
		}
		
			public void OnStartGame(Object sender, EventArgs args)
		{
			GameBase.ptr.RemoveScreen(this);
		}
		
		public override bool HandleInput(InputState input)
		{
			if (base.HandleInput(input))
			{
				return true;
			}
			
			if (entityManager.HandleInput(input))
			{
				return true;
			}
			
			return false;
		}


		public override bool IsPopup()
		{
			return false;
		}


		public override ScreenType Type()
		{
			return ScreenType.TEXT_SCREEN;
		}
	}
}
