/*
 * Checks the start sequence and shuts down the game that all tests in the Game collection share.
 * xUnit creates one GameExit for the collection and disposes it after the last test, and at that
 * point choosing Exit in the menu must end the game.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework.Input;
using Xunit;
using _Core;
using _Game;

namespace Game.Tests
{
    /// <summary>Ends the shared game once every test has run, by the menu's Exit.</summary>
    public sealed class GameExit : System.IDisposable
    {
        public void Dispose()
        {
            Assert.True(GameTester.ExitFromTheMenuEndsTheGame(), "choosing Exit did not end the game");
        }
    }

    /// <summary>
    /// Test classes marked with this collection share the GameExit fixture and never run in
    /// parallel with one another.
    /// </summary>
    [CollectionDefinition("Game")]
    public class GameCollection : ICollectionFixture<GameExit>
    {
    }

    [Collection("Game")]
    public class StartTests
    {
        [Fact]
        public void TheLogoLeavesAfterThreeSecondsForTheStartPromptThenTheMenu()
        {
            GameTester.Run(t => Script(t));
            IEnumerable<int> Script(GameTester t)
            {
                // At 2.5 s the logo is still up. One second later the main menu shows only its
                // Start prompt, with no UIMenu built until Enter is pressed.
                yield return GameTester.Ms(2500);
                Assert.IsType<CompanyLogoScreen>(GameTester.Top());
                yield return GameTester.Ms(1000);
                var menu = GameTester.Top();
                Assert.IsType<Hs2MainMenuScreen>(menu);
                Assert.True(Play.Shows(menu, "Start"));
                Assert.Null(GameTester.Field<UIMenu>(menu, "menu"));
                yield return t.Tap(Keys.Enter);
                Assert.False(Play.Shows(menu, "Start"));
                Assert.Equal(new[] { "New game", "Purchase", "Credits", "Exit" }, Play.MenuTexts(menu));
            }
        }
    }
}
