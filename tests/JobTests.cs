/*
 * Plays the game through GameTester scripts and checks menus, story text, popups, saving, credits
 * and music against what a player should see. Each test hands a local iterator to GameTester.Run.
 * The iterator yields frame counts to wait, and its asserts run inside the game loop, so any
 * failure surfaces when Run returns. Tests needing a paid game go through RunPaid, which changes
 * Guide.SimulateTrialMode for that run only. Many steps call story handlers directly to jump to a
 * scene, then check the screen's text with Play.Shows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Xunit;
using _Core;
using _Game;
using Action = _Game.Action;

namespace Game.Tests
{
    /// <summary>The game's jobs, played through the keyboard as a player plays them.</summary>
    [Collection("Game")]
    public class JobTests
    {
        /// <summary>Runs the script with the GamerServices stand-in set to paid, the test's own call.</summary>
        static void RunPaid(Func<GameTester, IEnumerable<int>> script)
        {
            // Set before Run so the game is paid from the script's first frame. Run blocks until
            // the script ends.
            Guide.SimulateTrialMode = false;
            // The finally block restores trial mode even when the script fails, so the tests run
            // after this one start unpaid.
            try
            {
                GameTester.Run(script);
            }
            finally
            {
                Guide.SimulateTrialMode = true;
            }
        }

        [Fact]
        public void MainMenuInTrialOffersPurchaseButNoContinue()
        {
            // The lambda only creates the local iterator. Its body runs later, a step at a time,
            // as GameTester advances it each drawn frame.
            GameTester.Run(t => Script(t));
            IEnumerable<int> Script(GameTester t)
            {
                foreach (int f in Play.ToMenu(t)) yield return f;
                var menu = GameTester.Top();
                // In a fresh trial game, the menu lists Purchase in the slot where the saved, paid
                // game in the save test lists Continue game.
                Assert.Equal(new[] { "New game", "Purchase", "Credits", "Exit" }, Play.MenuTexts(menu));
                Assert.All(GameTester.MenuEntries(menu), e => Assert.NotEqual(UiState.DISABLED, e.UiState));
                // Drawing the menu's refraction makes no new graphics resources frame after frame.
                var resources = GameTester.Field<System.Collections.ICollection>(GameBase.ptr.GraphicsDevice, "_resources");
                // Collecting garbage and running finalizers first stops resources that are already
                // dead from lowering the count during the ten frames.
                GC.Collect();
                GC.WaitForPendingFinalizers();
                int before = resources.Count;
                yield return 10;
                // Equal counts after ten drawn frames mean no frame left new resources behind.
                Assert.Equal(before, resources.Count);
            }
        }

        [Fact]
        public void NewGameShowsThreeTextScreensThenTheFirstScene()
        {
            GameTester.Run(t => Script(t));
            IEnumerable<int> Script(GameTester t)
            {
                foreach (int f in Play.ToMenu(t)) yield return f;
                foreach (int f in Play.Choose(t, "New game")) yield return f;
                // Choosing New game stacks all three text screens at once, and each Continue
                // removes the top one.
                Assert.Equal(3, GameTester.Screens().OfType<Hs2TextScreen>().Count());
                // Continue comes only after a second.
                yield return GameTester.Ms(500);
                Assert.False(Play.Shows(GameTester.Top(), "Continue"));
                // A press before Continue shows is ignored, so the count is still 3.
                yield return t.Tap(Keys.A);
                Assert.Equal(3, GameTester.Screens().OfType<Hs2TextScreen>().Count());
                // i is the number of screens left. Each pass waits a second, expects Continue,
                // taps A and expects one fewer. The loop ends at 0, with the first scene on top.
                for (int i = 3; i > 0; i--)
                {
                    yield return GameTester.Ms(1000);
                    Assert.True(Play.Shows(GameTester.Top(), "Continue"));
                    yield return t.Tap(Keys.A);
                    Assert.Equal(i - 1, GameTester.Screens().OfType<Hs2TextScreen>().Count());
                }
                Assert.True(Play.Shows(GameTester.Top(), "Traveling only at night"));
            }
        }

        [Fact]
        public void StoryChoicesFollowTheirKeysAndAnEndingReturnsToTheMenu()
        {
            GameTester.Run(t => Script(t));
            IEnumerable<int> Script(GameTester t)
            {
                foreach (int f in Play.ToStory(t)) yield return f;
                var story = (Hs2GameScreen)GameTester.Top();
                // Each arrow key follows the story choice bound to that direction. The expected
                // texts trace a path from the start into the museum and back out through the
                // stairwell.
                yield return t.Tap(Keys.Down);
                Assert.True(Play.Shows(story, "You are standing outside the British museum"));
                yield return t.Tap(Keys.Down);
                Assert.True(Play.Shows(story, "You are standing in the entrance"));
                // Entering the museum also switches the story's background texture path.
                Assert.Equal("textures/backgrounds/museum_interior", GameTester.Field<string>(story, "background"));
                yield return t.Tap(Keys.Up);
                Assert.True(Play.Shows(story, "You are standing in the ground floor stairwell"));
                yield return t.Tap(Keys.Left);
                Assert.True(Play.Shows(story, "The wing of the museum covering ancient Rome"));
                yield return t.Tap(Keys.Right);
                Assert.True(Play.Shows(story, "You are standing in the ground floor stairwell"));
                yield return t.Tap(Keys.Right);
                Assert.True(Play.Shows(story, "You are in the wing of the museum showing the"));

                // Story handlers are called directly, with the story as sender, to reach events
                // that would otherwise take long play to trigger.
                story.MuseumOnDisabledSecurity(story, EventArgs.Empty);
                Assert.Contains(Action.museum_security_disabled, story.actions);

                // A failure ending removes the story and puts a text screen on top. Once Continue
                // appears, A leads back to the main menu.
                story.MuseumSecurityFail(story, EventArgs.Empty);
                Assert.IsType<Hs2TextScreen>(GameTester.Top());
                Assert.DoesNotContain(story, GameTester.Screens());
                // 1100 ms leaves a margin over the second that passes before Continue appears.
                yield return GameTester.Ms(1100);
                yield return t.Tap(Keys.A);
                Assert.IsType<Hs2MainMenuScreen>(GameTester.Top());
                Assert.Equal(new[] { "New game", "Purchase", "Credits", "Exit" }, Play.MenuTexts(GameTester.Top()));
            }
        }

        [Fact]
        public void TrialWallOutsideTheMuseum()
        {
            GameTester.Run(t => Script(t));
            IEnumerable<int> Script(GameTester t)
            {
                foreach (int f in Play.ToStory(t)) yield return f;
                var story = (Hs2GameScreen)GameTester.Top();
                // Adding the action directly gives MuseumOutside the state in which it offers the
                // way onward, here blocked by the trial wall.
                story.actions.Add(Action.found_museum_abbey_location);
                story.MuseumOutside(story, EventArgs.Empty);
                yield return 1;
                Assert.True(Play.Shows(story, "Buy the game"));
                Assert.False(Play.Shows(story, "Head to France"));
                // The marketplace leaves the game unpaid: the wall stays.
                yield return t.Tap(Keys.Up);
                // Purchase.IsTrialMode confirms the game is still unpaid after the Up press.
                Assert.True(Purchase.IsTrialMode());
                Assert.True(Play.Shows(story, "Buy the game"));
            }
        }

        [Fact]
        public void PaidGameGoesToFranceAndThePausePopupOffersSave()
        {
            RunPaid(t => Script(t));
            IEnumerable<int> Script(GameTester t)
            {
                foreach (int f in Play.ToStory(t)) yield return f;
                var story = (Hs2GameScreen)GameTester.Top();
                story.actions.Add(Action.found_museum_abbey_location);
                story.MuseumOutside(story, EventArgs.Empty);
                // When the game is paid, the same scene shows no wall, and Up leads to France.
                Assert.False(Play.Shows(story, "Buy the game"));
                yield return t.Tap(Keys.Up);
                Assert.True(Play.Shows(story, "Within a day of leaving the British museum"));
                yield return 2;
                // After reaching France, Save is offered. Escape then opens the pause popup, which
                // lists Save game where the trial popup lists Purchase.
                Assert.True(Play.Shows(story, "Save"));
                yield return t.Tap(Keys.Escape);
                Assert.Equal(new[] { "Resume game", "Save game", "Exit to main menu" }, Play.MenuTexts(GameTester.Top()));
            }
        }

        [Fact]
        public void MapAndInventoryPopupsOpenAndCloseOverTheStory()
        {
            GameTester.Run(t => Script(t));
            IEnumerable<int> Script(GameTester t)
            {
                foreach (int f in Play.ToStory(t)) yield return f;
                var story = (Hs2GameScreen)GameTester.Top();
                // In the opening scene, M opens no map and the story stays on top. After two Down
                // moves, M opens the map and a second M closes it.
                yield return t.Tap(Keys.M);
                Assert.Same(story, GameTester.Top());
                yield return t.Tap(Keys.Down);
                yield return t.Tap(Keys.Down);
                yield return 2;
                yield return t.Tap(Keys.M);
                Assert.IsType<Hs2MainMenuScreenMap>(GameTester.Top());
                yield return t.Tap(Keys.M);
                Assert.Same(story, GameTester.Top());

                // Adding the ring action makes the inventory list the ring once it opens.
                story.actions.Add(Action.found_signet_ring);
                yield return t.Tap(Keys.I);
                var inventory = GameTester.Top();
                Assert.IsType<Hs2GameScreenInventory>(inventory);
                Assert.True(Play.Shows(inventory, "You are carrying the following ...\n\nA signet ring"));
                yield return t.Tap(Keys.I);
                Assert.Same(story, GameTester.Top());
            }
        }

        [Fact]
        public void PausePopupResumesAndExitsToTheMainMenu()
        {
            GameTester.Run(t => Script(t));
            IEnumerable<int> Script(GameTester t)
            {
                foreach (int f in Play.ToStory(t)) yield return f;
                var story = GameTester.Top();
                yield return t.Tap(Keys.Escape);
                // In trial mode the pause popup offers Purchase, where the paid game's popup
                // offers Save game.
                Assert.Equal(new[] { "Resume game", "Purchase", "Exit to main menu" }, Play.MenuTexts(GameTester.Top()));
                foreach (int f in Play.Choose(t, "Resume game")) yield return f;
                Assert.Same(story, GameTester.Top());
                // A second Escape closes the popup the first one opened, so the story is on top
                // again.
                yield return t.Tap(Keys.Escape);
                yield return t.Tap(Keys.Escape);
                Assert.Same(story, GameTester.Top());
                yield return t.Tap(Keys.Escape);
                foreach (int f in Play.Choose(t, "Exit to main menu")) yield return f;
                yield return 2;
                Assert.IsType<Hs2MainMenuScreen>(GameTester.Top());
            }
        }

        [Fact]
        public void SaveAtASavePointThenContinueResumesThatAct()
        {
            RunPaid(t => Script(t));
            IEnumerable<int> Script(GameTester t)
            {
                foreach (int f in Play.ToStory(t)) yield return f;
                var story = (Hs2GameScreen)GameTester.Top();
                // Jumping to the courtyard sets the save location that the save records and the
                // resumed screen reports.
                story.Courtyard(story, EventArgs.Empty);
                story.actions.Add(Action.found_signet_ring);
                yield return t.Tap(Keys.Escape);
                foreach (int f in Play.Choose(t, "Save game")) yield return f;
                Assert.True(Play.Shows(GameTester.Top(), "Game saved"));
                foreach (int f in Play.Choose(t, "Exit to main menu")) yield return f;
                yield return 2;
                var menu = GameTester.Top();
                // After the save, the paid game's menu lists Continue game where the trial menu
                // lists Purchase.
                Assert.Equal(new[] { "New game", "Continue game", "Credits", "Exit" }, Play.MenuTexts(menu));
                foreach (int f in Play.Choose(t, "Continue game")) yield return f;
                yield return 2;
                var resumed = (Hs2GameScreen)GameTester.Top();
                // Continue builds a new story screen, so matching actions and location show that
                // the saved state was read back.
                Assert.NotSame(story, resumed);
                Assert.Equal("savegameLocationAct4Courtyard", resumed.savegameLocation);
                Assert.Equal(story.actions, resumed.actions);
                Assert.True(Play.Shows(resumed, "You standing in a large courtyard"));
            }
        }

        [Fact]
        public void CreditsShowSevenPagesThenTheMenu()
        {
            GameTester.Run(t => Script(t));
            IEnumerable<int> Script(GameTester t)
            {
                foreach (int f in Play.ToMenu(t)) yield return f;
                var menu = GameTester.Top();
                foreach (int f in Play.Choose(t, "Credits")) yield return f;
                // Credits are drawn on the menu screen itself, and its entries are gone while the
                // pages show.
                Assert.True(Play.Shows(menu, "Halloween Scream 2\n\nDesign and Coding"));
                Assert.Empty(Play.MenuTexts(menu));
                // Six taps move from the first page to the seventh. The tap after that ends the
                // credits and brings the menu entries back.
                for (int page = 0; page < 6; page++)
                {
                    yield return t.Tap(Keys.A);
                    Assert.Empty(Play.MenuTexts(menu));
                }
                Assert.True(Play.Shows(menu, "- A series of educational puzzles games"));
                yield return t.Tap(Keys.A);
                Assert.Equal(new[] { "New game", "Purchase", "Credits", "Exit" }, Play.MenuTexts(menu));
                // The last page's text is gone once the entries return.
                Assert.False(Play.Shows(menu, "- A series"));
            }
        }

        [Fact]
        public void StoryMusicPlaysAnotherTrackAfterASilence()
        {
            GameTester.Run(t => Script(t));
            IEnumerable<int> Script(GameTester t)
            {
                foreach (int f in Play.ToStory(t)) yield return f;
                var story = GameTester.Top();
                var audio = GameBase.ptr.AudioManager;
                // The story has a track playing as soon as it is on top.
                string first = audio.CurrentMusic;
                Assert.NotEqual(string.Empty, first);
                // The tracks are two seconds of silence.
                yield return GameTester.Ms(2500);
                // An empty CurrentMusic after the tracks end marks the silence between tracks.
                Assert.Equal(string.Empty, audio.CurrentMusic);
                // Each direct Update with 999 ms elapsed moves the silence on by about a second.
                var second = new Microsoft.Xna.Framework.GameTime(TimeSpan.Zero, TimeSpan.FromMilliseconds(999));
                // Up to 26 updates, about 26 seconds of game time, stopping as soon as a track
                // starts.
                for (int i = 0; i < 26 && audio.CurrentMusic == string.Empty; i++)
                {
                    story.Update(second);
                }
                Assert.NotEqual(string.Empty, audio.CurrentMusic);
                // The next track must be a different one from the first.
                Assert.NotEqual(first, audio.CurrentMusic);
            }
        }
    }
}
