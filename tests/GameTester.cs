using System;
using System.Collections.Concurrent;
using System.Threading;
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
    /// Runs the real game in its window, started as Program starts it, on a thread of its own
    /// for the whole test run (MonoGame can't start a second game in one process). Each test's
    /// script is stepped inside the game loop, once a drawn frame, from the game's opening screens again, and yields
    /// how many frames to wait. Keys reach the game as SDL key events, as a player's do; each
    /// script's saves go to a fresh data folder.
    /// </summary>
    public sealed class GameTester : DrawableGameComponent
    {
        const int SDL_KEYDOWN = 0x300, SDL_KEYUP = 0x301;

        [DllImport("libSDL2-2.0.so.0")]
        static extern int SDL_PushEvent(byte[] sdlEvent);

        sealed class Job
        {
            public Func<GameTester, IEnumerable<int>> Script;
            public int MaxFrames;
            public Exception Failure;
            public readonly ManualResetEventSlim Done = new ManualResetEventSlim();
        }

        static GameTester running;
        static Thread gameThread;
        static readonly ConcurrentQueue<Job> jobs = new ConcurrentQueue<Job>();

        readonly List<Keys> releaseNextFrame = new List<Keys>();
        Job job;
        IEnumerator<int> script;
        int frames;
        int wait;

        GameTester(Hs2Game game) : base(game)
        {
        }

        public new Hs2Game Game
        {
            get { return (Hs2Game)base.Game; }
        }

        /// <summary>The game exits when its menu's Exit is chosen: the game thread ends.</summary>
        public static bool ExitFromTheMenuEndsTheGame()
        {
            jobs.Enqueue(new Job { Script = ChooseExit, MaxFrames = 4000 });
            return gameThread.Join(TimeSpan.FromSeconds(60));
        }

        static IEnumerable<int> ChooseExit(GameTester t)
        {
            foreach (int f in Play.ToMenu(t)) yield return f;
            foreach (int f in Play.Choose(t, "Exit")) yield return f;
        }

        public static void Run(Func<GameTester, IEnumerable<int>> script, int maxFrames = 4000)
        {
            if (gameThread == null)
            {
                gameThread = new Thread(() =>
                {
                    using (var game = new Hs2Game())
                    {
                        running = new GameTester(game);
                        game.Components.Add(running);
                        game.Run();
                    }
                });
                gameThread.IsBackground = true;
                gameThread.Start();
            }
            var job = new Job { Script = script, MaxFrames = maxFrames };
            jobs.Enqueue(job);
            if (!job.Done.Wait(TimeSpan.FromMinutes(3)))
            {
                throw new TimeoutException("The game did not run the script");
            }
            if (job.Failure != null && !(job.Failure is OperationCanceledException))
            {
                throw new Exception("The script failed in the game loop", job.Failure);
            }
        }

        /// <summary>Back to the game's opening screens, as Hs2Game.LoadContent adds them, on a fresh data folder.</summary>
        static void Restart()
        {
            string folder = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid());
            Directory.CreateDirectory(folder);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", folder);
            foreach (GameScreen screen in Screens().ToArray())
            {
                GameBase.ptr.RemoveScreen(screen);
            }
            GameBase.ptr.InputState.SetActivePlayerIndex(PlayerIndex.One);
            GameBase.ptr.AddScreen(new Hs2MainMenuScreen());
            GameBase.ptr.AddScreen(new CompanyLogoScreen());
        }

        /// <summary>Steps once a drawn frame: a slow frame may hold several updates but polls input once.</summary>
        public override void Draw(GameTime gameTime)
        {
            foreach (Keys key in releaseNextFrame)
            {
                PushKey(SDL_KEYUP, key);
            }
            releaseNextFrame.Clear();
            if (job == null)
            {
                if (!jobs.TryDequeue(out job))
                {
                    return;
                }
                Restart();
                script = job.Script(this).GetEnumerator();
                frames = 0;
                wait = 0;
            }
            if (++frames > job.MaxFrames)
            {
                Finish(new TimeoutException("The script ran out of frames"));
                return;
            }
            if (wait-- > 0)
            {
                return;
            }
            try
            {
                if (script.MoveNext())
                {
                    wait = script.Current;
                    return;
                }
                Finish(null);
            }
            catch (Exception e)
            {
                Finish(e);
            }
        }

        void Finish(Exception failure)
        {
            job.Failure = failure;
            job.Done.Set();
            job = null;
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
            for (Type type = owner.GetType(); ; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
                if (field != null)
                {
                    return (T)field.GetValue(owner);
                }
            }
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
