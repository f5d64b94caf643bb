using System.Collections.Generic;
using System.Threading;
using Microsoft.Xna.Framework.Input;
using Xunit;
using _Core;
using _Game;

namespace Game.Tests
{
    public class StartTests
    {
        [Fact]
        public void ProgramShowsTheLogoThenTheStartPromptAndExitFromTheMenuEndsIt()
        {
            GameTester.UseFreshDataFolder();
            GameBase.ptr = null;
            var seen = new List<string>();
            var player = new Thread(() =>
            {
                string Wait(System.Func<bool> condition, string name)
                {
                    for (int i = 0; i < 400 && !condition(); i++)
                    {
                        Thread.Sleep(25);
                    }
                    return condition() ? name : "no " + name;
                }
                void Tap(Keys key)
                {
                    GameTester.PushKey(0x300, key);
                    Thread.Sleep(200);
                    GameTester.PushKey(0x301, key);
                    Thread.Sleep(200);
                }
                seen.Add(Wait(() => GameBase.ptr != null && GameTester.Top() is CompanyLogoScreen, "logo"));
                // The logo leaves by itself after 3 s.
                seen.Add(Wait(() => GameTester.Top() is Hs2MainMenuScreen, "start prompt"));
                var menuScreen = GameTester.Top();
                Tap(Keys.Enter);
                seen.Add(Wait(() => GameTester.Field<UIMenu>(menuScreen, "menu") != null, "menu"));
                Tap(Keys.Down);
                Tap(Keys.Down);
                Tap(Keys.Down);
                Tap(Keys.Enter);
            });
            player.Start();
            typeof(Hs2Game).Assembly.EntryPoint.Invoke(null, null);
            player.Join();
            Assert.Equal(new[] { "logo", "start prompt", "menu" }, seen);
        }
    }
}
