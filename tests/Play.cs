using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework.Input;
using Xunit;
using _Core;
using _Game;

namespace Game.Tests
{
    /// <summary>Steps a player takes, for the scripts of GameTester.</summary>
    public static class Play
    {
        /// <summary>Past the logo and the Start prompt, to the main menu.</summary>
        public static IEnumerable<int> ToMenu(GameTester t)
        {
            yield return 5;
            yield return t.Tap(Keys.Enter);
            yield return t.Tap(Keys.Enter);
            Assert.IsType<Hs2MainMenuScreen>(GameTester.Top());
        }

        /// <summary>Moves the menu's selection down to the entry, then chooses it with Enter.</summary>
        public static IEnumerable<int> Choose(GameTester t, string entry)
        {
            var screen = GameTester.Top();
            int index = GameTester.MenuEntries(screen).FindIndex(e => e.Text == entry);
            Assert.True(index >= 0, entry + " is not in the menu");
            while (GameTester.Selected(screen) != index)
            {
                yield return t.Tap(Keys.Down);
            }
            yield return t.Tap(Keys.Enter);
        }

        /// <summary>From the main menu into the story's first scene, past the text screens.</summary>
        public static IEnumerable<int> ToStory(GameTester t)
        {
            foreach (int f in ToMenu(t)) yield return f;
            foreach (int f in Choose(t, "New game")) yield return f;
            for (int i = 0; i < 3; i++)
            {
                yield return GameTester.Ms(1100);
                yield return t.Tap(Keys.A);
            }
            Assert.IsType<Hs2GameScreen>(GameTester.Top());
        }

        public static bool Shows(object screen, string text)
        {
            return GameTester.Texts(screen).Any(s => s.StartsWith(text));
        }

        public static string[] MenuTexts(object screen)
        {
            return GameTester.MenuEntries(screen).Select(e => e.Text).ToArray();
        }
    }
}
