/*
 * Checks the game's shared rules by scripted play. Each test hands GameTester.Run a local iterator
 * that yields to let the game advance, then asserts on the screen stack, menu entries, entity
 * managers and audio, often reading private fields by name. Scripts start from Play.ToMenu or
 * Play.ToStory, so they depend on the fixed startup sequence. All tests join the "Game"
 * collection, so xUnit runs them one after another against the same game, which GameExit ends
 * after the last test.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Xunit;
using _Core;
using _Game;

namespace Game.Tests
{
    /// <summary>The rules the jobs rest on: the screen stack, buttons and menus, fades, scenes and sounds.</summary>
    [Collection("Game")]
    public class RuleTests
    {
        /// <summary>Counts its draws and its OnEnter calls.</summary>
        sealed class ProbeScreen : GameScreen
        {
            /// <summary>
            /// Reset to zero by a test before it waits, so the count covers only the Draw calls
            /// made while it waits.
            /// </summary>
            public int Draws;
            /// <summary>
            /// Counts each time the screen becomes active: once when first added, and again when a
            /// screen above it is removed.
            /// </summary>
            public int Enters;

            public override void Draw(SpriteBatch spriteBatch)
            {
                Draws++;
            }

            public override void OnEnter()
            {
                Enters++;
            }

            public override ScreenType Type()
            {
                return ScreenType.BLANK_SCREEN;
            }
        }

        [Fact]
        public void APopupIsDrawnOverTheScreenBeneathWhichGetsOnEnterWhenRevealed()
        {
            GameTester.Run(t => Script(t));
            IEnumerable<int> Script(GameTester t)
            {
                foreach (int f in Play.ToStory(t)) yield return f;
                var probe = new ProbeScreen();
                // AddScreen calls OnEnter straight away, so Enters is already 1 before any
                // waiting.
                GameBase.ptr.AddScreen(probe);
                Assert.Equal(1, probe.Enters);
                // The map is pushed over the probe as a popup. The probe keeps being drawn beneath
                // it but gets no further OnEnter, because it is covered rather than revealed.
                GameBase.ptr.AddScreen(new Hs2MainMenuScreenMap("map_museum"));
                probe.Draws = 0;
                yield return 3;
                Assert.True(probe.Draws >= 2);
                Assert.Equal(1, probe.Enters);
                // The map's Back button removes the map from inside its own input handling.
                yield return t.Tap(Keys.M);
                Assert.Same(probe, GameTester.Top());
                // Being revealed again counts as a second enter.
                Assert.Equal(2, probe.Enters);
                // Unlike the map, a text screen hides what lies under it, so no draws reach the
                // probe while it is on top.
                GameBase.ptr.AddScreen(new Hs2TextScreen("text", string.Empty));
                probe.Draws = 0;
                yield return 3;
                Assert.Equal(0, probe.Draws);
            }
        }

        [Fact]
        public void ADisabledMenuEntryIsSkippedAndCannotBeChosen()
        {
            GameTester.Run(t => Script(t));
            IEnumerable<int> Script(GameTester t)
            {
                foreach (int f in Play.ToMenu(t)) yield return f;
                // A second pad's player is not signed in, so cannot buy: the menu rebuilds with Purchase disabled.
                GameBase.ptr.InputState.SetActivePlayerIndex(PlayerIndex.Two);
                var menu = GameTester.Top();
                // The wait lets the menu see the player change and rebuild before its entries are
                // read.
                yield return 1;
                var entries = GameTester.MenuEntries(menu);
                Assert.Equal("Purchase", entries[1].Text);
                Assert.Equal(UiState.DISABLED, entries[1].UiState);
                yield return t.Tap(Keys.Down);
                // Down from New game at 0 skips the disabled Purchase at 1 and lands on Credits at
                // 2. Up then passes back over it to 0.
                Assert.Equal(2, GameTester.Selected(menu));
                yield return t.Tap(Keys.Up);
                Assert.Equal(0, GameTester.Selected(menu));
            }
        }

        [Fact]
        public void AChoiceFadingOutAfterNewTextDoesNotFireAndFadedEntitiesLeave()
        {
            GameTester.Run(t => Script(t));
            IEnumerable<int> Script(GameTester t)
            {
                foreach (int f in Play.ToStory(t)) yield return f;
                var story = (Hs2GameScreen)GameTester.Top();
                // Calling scene handlers directly sets up the museum's outside, whose last choice
                // is Enter museum.
                story.MuseumOutside(story, EventArgs.Empty);
                Entity enterMuseum = GameTester.Field<EntityManager>(story, "entityManagerChoices").Last();
                Assert.Equal("Enter museum", enterMuseum.Text.Trim());
                // The cafe has no choice on Down; the museum's old choice, pressed, fires nothing.
                story.MuseumCafe(story, EventArgs.Empty);
                // The pushed Down makes IsNewKeyPress true, so the old choice's HandleInput below
                // sees a fresh press.
                GameTester.PushKey(0x300, Keys.Down);
                yield return 0;
                Assert.True(GameBase.ptr.InputState.IsNewKeyPress(Keys.Down));
                // The choice from the earlier scene gets the press after the cafe text has
                // replaced it. The story still shows the cafe text, so the press fired nothing.
                enterMuseum.HandleInput(GameBase.ptr.InputState);
                Assert.True(Play.Shows(story, "The museum cafe is extremely busy"));
                GameTester.PushKey(0x301, Keys.Down);
                // The old texts and background fade out and leave.
                var backgrounds = GameTester.Field<EntityManager>(story, "entityManagerBackground");
                // While the old scene fades there are three backgrounds. After the wait the faded
                // ones have left, leaving one background and one text entity.
                Assert.Equal(3, backgrounds.Count);
                yield return GameTester.Ms(1200);
                Assert.Single(backgrounds);
                Assert.Single(GameTester.Field<EntityManager>(story, "entityManagerText"));
            }
        }

        [Fact]
        public void AChoiceSoundIsSkippedWhileAnotherSoundPlays()
        {
            GameTester.Run(t => Script(t));
            IEnumerable<int> Script(GameTester t)
            {
                foreach (int f in Play.ToStory(t)) yield return f;
                var story = (Hs2GameScreen)GameTester.Top();
                var audio = GameBase.ptr.AudioManager;
                var sounds = GameTester.Field<List<Microsoft.Xna.Framework.Audio.SoundEffectInstance>>(audio, "sounds");
                // Waiting first lets the story's opening sounds end, so the check starts with
                // nothing playing.
                yield return GameTester.Ms(1000);
                Assert.False(audio.IsPlayingAnySound());
                story.PlayASound(story, new EventArgs<string>("footsteps-4"));
                Assert.True(audio.IsPlayingAnySound());
                // Footsteps are still playing, so the second sound is skipped and the audio
                // manager holds a single instance.
                story.PlayASound(story, new EventArgs<string>("door_open_2"));
                Assert.Single(sounds);
            }
        }

        [Fact]
        public void EveryStorySceneRunsWithItsBackgroundMapAndSounds()
        {
            // Scene handlers are found by their shape: public instance methods declared on the
            // story screen that return void and take (object, EventArgs).
            var handlers = typeof(Hs2GameScreen).GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)
                .Where(m => m.ReturnType == typeof(void) && m.GetParameters().Select(p => p.ParameterType).SequenceEqual(new[] { typeof(object), typeof(EventArgs) }))
                .ToList();
            // More than 200 matches are required, so a filter that finds few handlers fails here
            // rather than leaving the loop below with little to check.
            Assert.True(handlers.Count > 200);
            GameTester.Run(t => Script(t), 20000);
            IEnumerable<int> Script(GameTester t)
            {
                foreach (int f in Play.ToMenu(t)) yield return f;
                var menu = GameTester.Top();
                foreach (MethodInfo handler in handlers)
                {
                    // Each handler gets a fresh story screen, so one scene's state does not carry
                    // into the next.
                    var story = new Hs2GameScreen();
                    GameBase.ptr.AddScreen(story);
                    // From a scene with a map, as the map button is only there with one.
                    story.MuseumEntrance(story, EventArgs.Empty);
                    // Every handler receives an EventArgs<string> naming a real sound, so a
                    // handler that plays its argument gets a valid name. The story serves as both
                    // target and sender.
                    handler.Invoke(story, new object[] { story, new EventArgs<string>("footsteps-4") });
                    // The map a scene names, and the choices' sounds.
                    string map = GameTester.Field<string>(story, "mapName");
                    // An empty mapName means the scene has no map, so no texture is requested.
                    if (map != string.Empty)
                    {
                        GameBase.ptr.TextureManager.Get("textures/maps/" + map);
                    }
                    foreach (Entity choice in GameTester.Field<EntityManager>(story, "entityManagerChoices"))
                    {
                        // Each choice keeps a private list pairing an EventHandler with its args.
                        // Pairs whose args name a sound are played, so every sound a choice could
                        // use is exercised.
                        foreach (var pair in GameTester.Field<System.Collections.IList>(choice, "handlers"))
                        {
                            if (pair is KeyValuePair<EventHandler, EventArgs> h && h.Value is EventArgs<string> sound)
                            {
                                GameBase.ptr.AudioManager.PlaySound(sound.Val);
                            }
                        }
                    }
                    // One step lets the scene run before teardown.
                    yield return 1;
                    // Screens are removed until the main menu is on top again, so the next handler
                    // starts from the same stack.
                    while (GameTester.Top() != menu)
                    {
                        GameBase.ptr.RemoveScreen(GameTester.Top());
                    }
                }
            }
        }
    }
}
