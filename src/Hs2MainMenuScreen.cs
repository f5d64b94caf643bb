/*
 * Runs the main menu as a sequence of states. First only a Start prompt is shown, and a Start
 * press from any pad records that pad as the active player and builds the menu. The menu's middle
 * entry depends on purchase, trial and save-file state, and UpdatePurchase rebuilds it when that
 * state changes. Credits replace the menu entries and are paged by OnBack until the menu is
 * rebuilt. Each frame, Draw closes the caller's SpriteBatch, draws a refraction-distorted
 * background with a batch of its own, then reopens the caller's batch for the menu and entities.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using _Core;

namespace _Game
{
	internal class Hs2MainMenuScreen : GameScreen
	{
		/// <summary>
		/// Duration passed to FadeIn for the box art and for every menu entry.
		/// </summary>
		const int backgroundFadeTime = 1000;
		/// <summary>
		/// InitMenu subtracts 20 from this, so the menu is centred at WidthHalf + 180.
		/// </summary>
		const int widthOffset = 200;
		
		UIMenu menu;
		Entity entityBoxArt;
		
		private EntityManager entityManager					= new EntityManager();
		/// <summary>
		/// Credits entities are read back by index in OnBack, so the order they are added in
		/// InitCredits matters.
		/// </summary>
		private EntityManager entityManagerCredits		= new EntityManager();
		/// <summary>
		/// A non-zero count means the Start prompt is still showing; HandleInput and OnEnter both
		/// branch on this.
		/// </summary>
		private EntityManager entityManagerStart		= new EntityManager();
		private FontType font = FontType.LargePixel;
		/// <summary>
		/// Page counter for OnBack; InitCredits resets it to 0 on each visit.
		/// </summary>
		private int creditsTextDisplayCount = 0;
		private SpriteSheet spriteSheet;
		private string background = "textures/backgrounds/castle_outside_distant";
		private EntityManager entityManagerBackground = new EntityManager();
		/// <summary>
		/// These two flags record which purchase branch InitMenu took, so UpdatePurchase can tell
		/// when that branch no longer applies.
		/// </summary>
		private bool canPurchase = false;
		private bool isInTrialCannotPurchase = false;
		
		/// <summary>
		/// Non-null only while a save read is pending; UpdateStorage consumes it and clears it.
		/// </summary>
		private Hs2Storage storage;

		/// <summary>
		/// The menu is not built here; it is built once Start is pressed in HandleInput.
		/// </summary>
		public Hs2MainMenuScreen()
		{
			spriteSheet = (GameBase.ptr.Database.Get(SpriteSheetDB.key) as SpriteSheetDB).Get("default");
			GameBase.ptr.Resolution.SetBackgroundColor(Color.Black);
			
			CreateBoxArt("textures/box_art/HalloweenScream2");
			
			// The "Start" label is placed 35 to the right of this icon position and 4 above it.
			Vector2 startPromptPosition = Temp.Vector2(Resolution.WidthHalf + 100, Resolution.SafeAreaYOffset + 270);
			Entity entity = EntityFactory.CreateSprite(
				"ui_start",
				spriteSheet,
				UIHelper.ButtonToTextureName(Buttons.Start),
				startPromptPosition
				);
			entity.FadeIn(250);
			entityManagerStart.Add(entity);
			entity = EntityFactory.CreateText("text", FontType.LargePixel, new Vector2(startPromptPosition.X + 35, startPromptPosition.Y - 4), "Start", Color.White);
			entityManagerStart.Add(entity);
		}
		
		/// <summary>
		/// The previous box art is faded out over 100 while the new one fades in, so pages in the
		/// credits cross-fade their art.
		/// </summary>
		private void CreateBoxArt(string textureName)
		{
			if (entityBoxArt != null)
			{
				entityBoxArt.FadeAndDie(100);
			}
			Vector2 position = new Vector2(Resolution.SafeAreaXOffset, Resolution.SafeAreaYOffset);
			entityBoxArt = EntityFactory.CreateSprite("menu", GameBase.ptr.TextureManager.Get(textureName), position, Vector2.Zero);
			entityBoxArt.FadeIn(backgroundFadeTime);
			entityManager.Add(entityBoxArt);
		}
		
		/// <summary>
		/// Between "New game" and "Credits" at most one extra entry appears. It is an enabled
		/// Purchase entry if the active player can buy, otherwise a disabled Purchase entry in
		/// trial mode, otherwise "Continue game" when a save exists.
		/// </summary>
		private void InitMenu()
		{
			menu = new UIMenu(true, StringJustified.Centre, Temp.Vector2(Resolution.WidthHalf + widthOffset - 20, Resolution.SafeAreaYOffset + 250));
			Texture2D textureMenuBar = GameBase.ptr.TextureManager.Get("textures/ui/menu_bar");
			menu.Add("New game", new EventHandler(newPlayMenuEntrySelected), textureMenuBar, font, backgroundFadeTime);
			if (Purchase.CanPlayerBuyGame(GameBase.ptr.InputState.ActivePlayerIndex()))
			{
				canPurchase = true;
				menu.Add("Purchase", new EventHandler(PurchaseMenuEntrySelected), textureMenuBar, font, backgroundFadeTime);
			}
			else if (Purchase.IsTrialMode())
			{
				isInTrialCannotPurchase = true;
				Entity entity = menu.Add("Purchase", new EventHandler(PurchaseMenuEntrySelected), textureMenuBar, font, backgroundFadeTime);
				// The entry is still shown, but disabled, when the trial player cannot buy.
				entity.UiState = UiState.DISABLED;
			}
			else if (GameBase.ptr.Storage.CanSave() && GameBase.ptr.Storage.FileExists(GameBase.ptr.storageContainerName()))
			{
				// Offered only when storage can save and the container file already exists.
				menu.Add("Continue game", new EventHandler(LoadGameMenuEntrySelected), textureMenuBar, font, backgroundFadeTime);
			}
			menu.Add("Credits", new EventHandler(CreditsMenuEntrySelected), textureMenuBar, font, backgroundFadeTime);
			menu.Add("Exit", new EventHandler(ExitMenuEntrySelected), textureMenuBar, font, backgroundFadeTime);
			
			// Called after all Add calls so the menu is set up with its full entry list.
			menu.Initialise();
		}
		
		private void InitCredits()
		{
			// Only the entries are cleared; the menu object stays and is rebuilt by InitMenu when
			// the credits end.
			this.menu.Clear();

			Color fontColour = Color.White;
			FontType fontType = FontType.LargePixel;
			
			// Added first, so it is index 0 in entityManagerCredits; the title becomes index 1 and
			// the back button index 2.
			Entity staffText = EntityFactory.CreateText("Credits", fontType, Temp.Vector2(530, 250),
			                                        "Halloween Scream 2\n\n" +
			                                        "Design and Coding : John Doe\n" +
			                                        "Box Art : Jane Roe (artist.example)\n" +
			                                        "EasyStorage by Alex Sample\n" +
			                                        "Music : Chris Tune (incompetech.com)\n" +
			                                        "Audio FX : freesfx.co.uk\n" +
			                                        "Font : Designosaur (archystudio.com)\n" +
			                                        "XNA Button Pack : Sam Button (buttons.example)",
			                                        fontColour
			                                        );
			staffText.FadeIn(150);
			// Slides the text from x 530 to x 600 while it fades in.
			staffText.MoveToTrivial(660, Temp.Vector2(600, 250));
			entityManagerCredits.Add(staffText);
			
			Entity title = EntityFactory.CreateText("Title", FontType.LargeBoldPixel, Temp.Vector2(600, 180),  "Credits", fontColour);
			title.FadeIn(150);
			entityManagerCredits.Add(title);
			
			creditsTextDisplayCount = 0;
			// The back button fires OnBack on the A button or the A key, and each press advances
			// one credits page.
			Entity backButton = EntityFactory.CreateUIButton(
				"ui_back",
				this.spriteSheet,
				UIHelper.ButtonToTextureName(Buttons.A),
				Temp.Vector2(800, Resolution.Height - Resolution.SafeAreaYOffset - 100),
				"       Ok",
				Buttons.A,
				Keys.A,
				OnBack,
				false,
				fontColour,
				font
				);
			backButton.UiState = UiState.ENABLED;
			entityManagerCredits.Add(backButton);
		}

		/// <summary>
		/// Each press shows the page for the current count and then increments it. Counts 0 to 5
		/// swap the text and box art. For example, the first press shows the prequel page and the
		/// seventh press, at count 6, falls to default. Default restores the game's own box art,
		/// clears the credits and rebuilds the menu.
		/// </summary>
		public void OnBack(Object sender, EventArgs args)
		{
			switch (creditsTextDisplayCount)
			{
				case 0:
					// Index 0 is the body text and index 1 is the title, from the order used in
					// InitCredits.
					entityManagerCredits[0].SetText("\n\nThe critically acclaimed prequel to Halloween Scream 2");
					entityManagerCredits[1].SetText("Also available from MelveDor...");
					CreateBoxArt("textures/box_art/HalloweenScream");
					break;
				case 1:
					// Only the body text changes from here on; the title keeps its "Also
					// available" text.
					entityManagerCredits[0].SetText("Pirates! Quest for Booty\n\n" +
					"- An adventure set in the golden age of piracy\n" +
					"- Battle against man, beast and warship\n" +
					"- Interact with weird and wonderful characters\n" +
					"- Many locations to explore as you sail the ocean\n" +
					"- Branching story paths\n" +
					"- Turn based battles\n" +
					"- Programmer art!");
					CreateBoxArt("textures/box_art/Pirates");
					break;
				case 2:
					entityManagerCredits[0].SetText("\n\nRole playing survival horror\n\n" +
					"Battle against the rising tide of the undead\n\nSome are infected... who can you trust?");
					CreateBoxArt("textures/box_art/DeadWar");
					break;
				case 3:
					entityManagerCredits[0].SetText("\n\nDefend Earth from the alien onslaught!\n\n" +
					"Battle past 21 levels to unlock new game modes in\nthis furious 4 player shooter!");
					CreateBoxArt("textures/box_art/SpaceVixens");
					break;
				case 4:
					entityManagerCredits[0].SetText("\n\nDiscover the true meaning of Christmas...\n\n" +
					"...whilst kicking ass!");
					CreateBoxArt("textures/box_art/ChristmasCarnage");
					break;
				case 5:
					entityManagerCredits[0].SetText("- A series of educational puzzles games\n" +
					"- Includes Sudoku, anagrams, wordsearch and hangman\n" +
					"- thousands of multiple choice questions\n\n" +
					"\"There's a lot of different challenges here and things to\nkeep coming back to. Considering the amount of\ncontent, Brain Jump is excellent value for money.\" VVGTV");
					CreateBoxArt("textures/box_art/BrainJump");
					break;
				default:
					CreateBoxArt("textures/box_art/HalloweenScream2");
					entityManagerCredits.Clear();
					InitMenu();
					break;					
			}
			// Also runs after the default case, which is harmless because InitCredits resets the
			// count next time.
			creditsTextDisplayCount++;
		}
		
		Effect refractionEffect;
		Texture2D waterfallTexture;
		Texture2D backgroundTexture;
		SpriteBatch refractionBatch;
		
		/// <summary>
		/// The shader and distortion map come from the shared content manager. The background is
		/// registered with TextureManager at screen size, and a private SpriteBatch is made for the
		/// refraction pass.
		/// </summary>
		public override void LoadContent()
		{
			base.LoadContent();
			// Load Shader
			refractionEffect = GameBase.ptr.Content.Load<Effect>("fx/refraction");
			// Load Distortion
			waterfallTexture = GameBase.ptr.Content.Load<Texture2D>("textures/ui/waterfall");
			// Load Quad
			backgroundTexture = GameBase.ptr.TextureManager.Add(background, Resolution.Width, Resolution.Height);
			refractionBatch = new SpriteBatch(GameBase.ptr.GraphicsDevice);
		}
		
		public override void UnloadContent()
		{
			base.UnloadContent();
			// Only the private batch is disposed here; the effect and textures belong to the
			// shared managers.
			refractionBatch.Dispose();
		}
		
		
		/// <summary>
		/// In story order the pages run message3, message2, then message. They are added after the
		/// game screen and in the opposite order, which suits a stack where the last-added screen
		/// shows first. Each text screen removes itself when continued, so the game screen ends up
		/// on top.
		/// </summary>
		void newPlayMenuEntrySelected(Object sender, System.EventArgs e)
		{
			GameBase.ptr.AddScreen(new Hs2GameScreen());
			string message = "You aunt takes her final breath and collapses to the floor, her body disintegrating before you.\n\nYou know that if you leave this house then you will break the seal of the curse and disaster will fall upon all your living and future relatives. However your course of action is clear. You must travel to London and investigate this new development.\n\nYou have only a few days before Halloween when the cycle will begin again. You must do everything in your power to find the sacred amulet and return it to its rightful owners...";
			GameBase.ptr.AddScreen(new Hs2TextScreen(message, "textures/backgrounds/house2"));
			string message2 = "\"My dear cousin, it is so good to see you again. Please, I am near the end and do not have much time to tell you this. Listen carefully, as I think I have found a way to release us from the terrible curse that has afflicted our family for generations...\n\nThere is a reason why this is happening to us. Many years past one of our ancestors took something that did not belong to him, a religious relic from the holy land. Until this item, an amulet, is returned to its rightful owner we will continue to live under its curse. I do not know where the amulet is located, but I have it on good advice that information on its whereabouts can be found somewhere in the British museum in London. The ancestor who took it left a clue there. Please, my cousin, my time has come to an end. It is up to you to recover the amulet and free us from this torment...\"";
			GameBase.ptr.AddScreen(new Hs2TextScreen(message2, "textures/backgrounds/house2"));
			string message3 = "It has been two years since you became a vampire.\n\nHaving been drawn to Highmore house by your aunt you undertook a quest to free her from her life as an immortal. However to save your aunt you had to sacrifice yourself as a mortal being. You now live the life of a creature of the night, unable to leave confines of your ancestral home because of the curse that has blighted your family. As Halloween approaches you make preparations to receive the next unfortunate member of your family, to change places with them and give them their terrible \"inheritance\"\n\nHowever on this night you find yourself answering the door to an unexpected visitor. Your aunt has returned, her body now whithered and aged by the effects of the curse. As she stands in the doorway, framed by the rain and lightning behind her, she gives a gift of astonishing news...";
			GameBase.ptr.AddScreen(new Hs2TextScreen(message3, "textures/backgrounds/house2", 100));
		}


		private void PurchaseMenuEntrySelected(Object sender, System.EventArgs e)
		{
			Purchase.ShowPurchaseScreen(GameBase.ptr.InputState.ActivePlayerIndex());
		}
		
		/// <summary>
		/// A read starts only if none is pending, so repeated selections during a read are ignored;
		/// UpdateStorage handles the result.
		/// </summary>
		void LoadGameMenuEntrySelected(Object sender, System.EventArgs e)
		{
			if (storage == null)
			{
				storage = new Hs2Storage();
				GameBase.ptr.Storage.Read(storage, GameBase.ptr.storageContainerName());
			}
		}
		
		void CreditsMenuEntrySelected(Object sender, System.EventArgs e)
		{
			InitCredits();
		}
		
		void ExitMenuEntrySelected(Object sender, System.EventArgs e)
		{
			GameBase.ptr.Exit();
		}
		
		void ConfirmExitMessageBoxAccepted(Object sender, System.EventArgs e)
		{
			GameBase.ptr.Exit();
		}

		#region Update
		
		/// <summary>
		/// Checked each frame, so the menu track is started whenever no music is playing.
		/// </summary>
		void UpdateMusic()
		{
			if (GameBase.ptr.AudioManager.CurrentMusic == string.Empty)
			{
				GameBase.ptr.AudioManager.PlayMusic("Awkward Meeting");
			}			
		}
		
		/// <summary>
		/// Once the read reports done, the game screen is pushed with the saved location and
		/// actions. Clearing storage makes this happen once and allows a later Continue to start a
		/// fresh read.
		/// </summary>
		void UpdateStorage()
		{
			if (storage != null && storage.done)
			{
				GameBase.ptr.AddScreen(new Hs2GameScreen(storage.savegameLocation, storage.actions));
				storage = null;
			}			
		}
		
		/// <summary>
		/// Rebuilds the menu whenever buyability flips. After a purchase, the enabled Purchase
		/// entry goes away; if a trial player becomes able to buy, the disabled entry becomes an
		/// enabled one.
		/// </summary>
		void UpdatePurchase()
		{
			if (this.canPurchase && !Purchase.CanPlayerBuyGame(GameBase.ptr.InputState.ActivePlayerIndex()))
			{
				canPurchase = false;
				menu.Clear();
				menu = null;
				InitMenu();
			}
			
			if (this.isInTrialCannotPurchase && Purchase.CanPlayerBuyGame(GameBase.ptr.InputState.ActivePlayerIndex()))
			{
				isInTrialCannotPurchase = false;
				menu.Clear();
				menu = null;
				InitMenu();
			}			
		}
		
		#endregion
		
		/// <summary>
		/// Draw receives no GameTime, so Update stores the latest one here for the refraction
		/// animation; OnEnter resets it.
		/// </summary>
		GameTime _gameTime = new GameTime();
		public override void Update(GameTime gameTime)
		{
			base.Update(gameTime);
			entityManagerBackground.Update(gameTime);
			if (menu != null)
			{
				menu.Update(gameTime);
			}
			entityManager.Update(gameTime);
			entityManagerCredits.Update(gameTime);
			entityManagerStart.Update(gameTime);
			
			UpdateMusic();
			UpdateStorage();
			UpdatePurchase();

			_gameTime = gameTime;
		}
		
		#region Draw
		
		/// <summary>
		/// Returns a point on the unit circle at angle totalSeconds × speed radians. At speed 0.01,
		/// one full turn takes about 628 seconds.
		/// </summary>
		static Vector2 MoveInCircle(GameTime gameTime, float speed)
		{
			// Calculate the angle based on how much time has elapsed.
			double time = gameTime.TotalGameTime.TotalSeconds * speed;

			// Calculate our position on the circle.
			float x = (float)Math.Cos(time);
			float y = (float)Math.Sin(time);

			return new Vector2(x, y);
		}

		
		/// <summary>
		/// Binds the distortion map to texture slot 1, leaving slot 0 for the sprite texture that
		/// SpriteBatch sets. The background is drawn with 32 pixels cropped from each edge and
		/// stretched over the whole viewport, without the resolution transform. For example, a
		/// 1280×720 texture gives the source rectangle 32, 32, 1216, 656.
		/// </summary>
		private void DrawRefractBackground(GameTime gameTime)
		{
			// Animate our distortion
			refractionEffect.Parameters["DisplacementScroll"].SetValue(MoveInCircle(gameTime, 0.01f));
			
			// Set the distribution map texture.
			GameBase.ptr.GraphicsDevice.Textures[1] = waterfallTexture;
			
			// The screen's own SpriteBatch, made once in LoadContent, so that the refraction effect
			// runs outside the shared batch.
			refractionBatch.Begin(SpriteSortMode.Deferred, null, null, null, null, refractionEffect);
			
			Rectangle rect = new Rectangle(32, 32, backgroundTexture.Width - 64, backgroundTexture.Height - 64);
			refractionBatch.Draw(backgroundTexture, GameBase.ptr.GraphicsDevice.Viewport.Bounds, rect, Color.White);
			refractionBatch.End();
		}
		
		/// <summary>
		/// Expects the caller's batch to be begun on entry, and leaves it begun again on return so
		/// the caller can end it.
		/// </summary>
		public override void Draw(SpriteBatch spriteBatch)
		{
			base.Draw(spriteBatch);
			// Draw Background
			entityManagerBackground.Draw(spriteBatch);
			
			// The caller's batch must end before the refraction batch begins, so their sprites are
			// not interleaved under different effects.
			spriteBatch.End();
			
			#region RefractionBackground
			
			DrawRefractBackground(_gameTime);
			
			#endregion
			
			// Reopened with alpha blending, clamped linear sampling and the resolution matrix, so
			// the menu and entities draw in virtual-resolution space above the background.
			spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend, SamplerState.LinearClamp, DepthStencilState.Default, RasterizerState.CullNone, null, GameBase.ptr.Resolution.getTransformationMatrix());
			// Draw menu
			if (menu != null)
			{
				menu.Draw(spriteBatch);
			}
			entityManager.Draw(spriteBatch);
			entityManagerCredits.Draw(spriteBatch);
			entityManagerStart.Draw(spriteBatch);
		}
		#endregion
		
		/// <summary>
		/// While the Start prompt shows, only Start is handled and all other input returns false
		/// without consulting the base screen. The null player argument accepts Start from any pad,
		/// and that pad becomes the active player used for the purchase checks.
		/// </summary>
		public override bool HandleInput(InputState input)
		{
			PlayerIndex playerIndex;
			if (entityManagerStart.Count > 0)
			{
				if (input.IsNewButtonPress(Buttons.Start, null, out playerIndex))
				{
					input.SetActivePlayerIndex(playerIndex);
					entityManagerStart.Clear();
					InitMenu();
					return true;
				}
				else
				{
					return false;
				}
			}
			if (base.HandleInput(input))
			{
				return true;
			}
			if (entityManagerCredits.HandleInput(input))
			{
				return true;
			}
			if (menu == null)
			{
				return false;
			}
			// The menu is null until Start has been pressed, so input is reported as unhandled
			// until then.
			return menu.HandleInput(input);
		}
		
		public override void OnExit()
		{
			base.OnExit();
		}
		
		/// <summary>
		/// Switches off bloom and sets a white clear colour, where the constructor had set black.
		/// If the Start prompt is already gone, the menu is rebuilt so that returning from another
		/// screen refreshes the Purchase and Continue entries. The stored GameTime is also reset.
		/// </summary>
		public override void OnEnter()
		{
			base.OnEnter();
			GameBase.ptr.BloomManager.Active = false;
			GameBase.ptr.Resolution.SetBackgroundColor(Color.White);
			if (entityManagerStart.Count == 0)
			{
				if (menu != null)
				{
					menu.Clear();
				}
				menu = null;
				InitMenu();
			}
			_gameTime = new GameTime();
		}


		public override ScreenType Type()
		{
			return ScreenType.MAIN_MENU;
		}
	}
}
