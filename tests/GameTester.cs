using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using _Core;
using _Game;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
    /// <summary>
    /// Runs the real game in its window, with a test's script stepped inside the game loop: the
    /// script yields how many frames to wait. Keys reach the game as SDL key events, as a
    /// player's do; saves go to a fresh data folder.
    /// </summary>
    public sealed class GameTester : GameComponent
    {
        const int SDL_KEYDOWN = 0x300, SDL_KEYUP = 0x301;

        [DllImport("libSDL2-2.0.so.0")]
        static extern int SDL_PushEvent(byte[] sdlEvent);

        readonly IEnumerator<int> script;
        readonly int maxFrames;
        readonly List<Keys> releaseNextFrame = new List<Keys>();
        Exception failure;
        int frames;
        int wait;

        GameTester(Hs2Game game, Func<GameTester, IEnumerable<int>> script, int maxFrames) : base(game)
        {
            this.script = script(this).GetEnumerator();
            this.maxFrames = maxFrames;
        }

        public new Hs2Game Game
        {
            get { return (Hs2Game)base.Game; }
        }

        /// <summary>Each game starts on a fresh data folder, in trial mode.</summary>
        public static void UseFreshDataFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid());
            Directory.CreateDirectory(folder);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", folder);
        }

        public static void Run(Func<GameTester, IEnumerable<int>> script, int maxFrames = 4000)
        {
            UseFreshDataFolder();
            using (var game = new Hs2Game())
            {
                var tester = new GameTester(game, script, maxFrames);
                game.Components.Add(tester);
                game.Run();
                if (tester.failure != null)
                {
                    throw new Exception("The script failed in the game loop", tester.failure);
                }
            }
        }

        public override void Update(GameTime gameTime)
        {
            foreach (Keys key in releaseNextFrame)
            {
                PushKey(SDL_KEYUP, key);
            }
            releaseNextFrame.Clear();
            if (++frames > maxFrames)
            {
                Stop(new TimeoutException("The script ran out of frames"));
                return;
            }
            if (wait-- > 0)
            {
                return;
            }
            try
            {
                if (!script.MoveNext())
                {
                    Game.Exit();
                    return;
                }
                wait = script.Current;
            }
            catch (Exception e)
            {
                Stop(e);
            }
        }

        void Stop(Exception e)
        {
            failure = e;
            Game.Exit();
        }

        static int KeyCode(Keys key)
        {
            switch (key)
            {
                case Keys.Enter: return 13;
                case Keys.Escape: return 27;
                case Keys.Right: return 0x4000004F;
                case Keys.Left: return 0x40000050;
                case Keys.Down: return 0x40000051;
                case Keys.Up: return 0x40000052;
                default: return char.ToLowerInvariant((char)key);
            }
        }

        public static void PushKey(int type, Keys key)
        {
            var sdlEvent = new byte[56];
            BitConverter.GetBytes(type).CopyTo(sdlEvent, 0);
            sdlEvent[12] = (byte)(type == SDL_KEYDOWN ? 1 : 0);
            BitConverter.GetBytes(KeyCode(key)).CopyTo(sdlEvent, 20);
            SDL_PushEvent(sdlEvent);
        }

        /// <summary>Presses the key now and lets it go next frame; yield what it returns.</summary>
        public int Tap(Keys key)
        {
            PushKey(SDL_KEYDOWN, key);
            releaseNextFrame.Add(key);
            return 3;
        }

        /// <summary>Frames for the given game time.</summary>
        public static int Ms(int milliseconds)
        {
            return milliseconds / 16 + 1;
        }

        public static List<GameScreen> Screens()
        {
            return (List<GameScreen>)typeof(GameBase).GetField("screens", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(GameBase.ptr);
        }

        public static GameScreen Top()
        {
            var screens = Screens();
            return screens.Count > 0 ? screens[screens.Count - 1] : null;
        }

        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(owner);
        }

        /// <summary>The entities a screen shows: its entity managers' and its menu's entries.</summary>
        public static List<Entity> Entities(object screen)
        {
            var entities = new List<Entity>();
            foreach (FieldInfo field in screen.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance))
            {
                object value = field.GetValue(screen);
                if (value is EntityManager manager)
                {
                    entities.AddRange(manager);
                }
                else if (value is UIMenu menu)
                {
                    entities.AddRange(Field<List<Entity>>(menu, "entries"));
                }
            }
            return entities;
        }

        /// <summary>The texts a screen shows, trimmed.</summary>
        public static List<string> Texts(object screen)
        {
            return Entities(screen).Where(e => e.Text != null).Select(e => e.Text.Trim()).ToList();
        }

        /// <summary>The menu's entries, from the top.</summary>
        public static List<Entity> MenuEntries(object screen)
        {
            return Field<List<Entity>>(Field<UIMenu>(screen, "menu"), "entries");
        }

        public static int Selected(object screen)
        {
            return Field<int>(Field<UIMenu>(screen, "menu"), "selected");
        }
    }
}
