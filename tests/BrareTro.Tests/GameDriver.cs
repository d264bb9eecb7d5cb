using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using BrareTro;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BrareTro.Tests
{
    /// <summary>
    /// Runs the real game object frame by frame on game time of the test's choosing, with the
    /// keyboard pressed by the test. Each driver starts from the program's first state: fresh
    /// static settings, trial mode, and an empty save folder.
    /// </summary>
    public sealed class GameDriver : IDisposable
    {
        const BindingFlags Hidden = BindingFlags.NonPublic | BindingFlags.Instance;
        const BindingFlags Statics = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static;
        static readonly Type[] statefulTypes = { typeof(WorldRules), typeof(OptionsMenuScreenMUM), typeof(BackgroundScreen), typeof(GameBoard) };
        static Dictionary<FieldInfo, object> firstState;

        readonly GameTime time = new GameTime();
        readonly List<Keys> keys;
        public readonly BoostMyPhysicsGame Game;
        public readonly ScreenManager Screens;
        public readonly string SaveFolder;

        public GameDriver()
        {
            SaveFolder = Path.Combine(Path.GetTempPath(), "braretro-tests-" + Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("BRARETRO_SAVE_DIR", SaveFolder);
            SetPaid(false);

            // Static settings live as long as the process; start each game from their first values.
            if (firstState != null)
            {
                foreach (KeyValuePair<FieldInfo, object> field in firstState)
                {
                    field.Key.SetValue(null, Copy(field.Value));
                }
            }
            CollisionManager.Collection.Clear();

            Game = new BoostMyPhysicsGame();
            if (firstState == null)
            {
                firstState = statefulTypes.SelectMany(t => t.GetFields(Statics)).Where(f => !f.IsInitOnly && !f.IsLiteral).ToDictionary(f => f, f => Copy(f.GetValue(null)));
            }
            keys = (List<Keys>)typeof(Keyboard).GetField("_keys", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            Game.RunOneFrame();
            Screens = Game.Components.OfType<ScreenManager>().Single();
        }

        /// <summary>
        /// A copy deep enough that the game's changes to it do not reach the original: arrays,
        /// lists, and structs holding arrays are copied.
        /// </summary>
        static object Copy(object value)
        {
            if (value is Array array)
            {
                return array.Clone();
            }
            if (value is System.Collections.IList list)
            {
                return Activator.CreateInstance(value.GetType(), list);
            }
            if (value != null && value.GetType().IsValueType && !value.GetType().IsPrimitive && !value.GetType().IsEnum)
            {
                object copy = System.Runtime.CompilerServices.RuntimeHelpers.GetObjectValue(value);
                foreach (FieldInfo field in value.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance).Where(f => f.FieldType.IsArray))
                {
                    field.SetValue(copy, Copy(field.GetValue(copy)));
                }
                return copy;
            }
            return value;
        }

        /// <summary>
        /// Sets the purchase check; only tests ever mark the game as paid.
        /// </summary>
        public static void SetPaid(bool paid)
        {
            typeof(Guide).GetField("isTrialMode", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, !paid);
        }

        public void Step(double seconds = 1 / 60.0)
        {
            time.ElapsedGameTime = TimeSpan.FromSeconds(seconds);
            time.TotalGameTime += time.ElapsedGameTime;
            typeof(Game).GetMethod("Update", Hidden).Invoke(Game, new object[] { time });
            typeof(Game).GetMethod("Draw", Hidden).Invoke(Game, new object[] { time });
        }

        /// <summary>
        /// Lets the given game time pass in small frames.
        /// </summary>
        public void Wait(double seconds, double frame = 0.05)
        {
            for (double passed = 0; passed < seconds; passed += frame)
            {
                Step(frame);
            }
        }

        public void Press(params Keys[] pressed)
        {
            foreach (Keys key in pressed)
            {
                keys.Add(key);
                Step();
                keys.Remove(key);
                Step();
            }
        }

        /// <summary>
        /// The screens on the stack, bottom first.
        /// </summary>
        public List<GameScreen> Stack
        {
            get { return new List<GameScreen>((List<GameScreen>)typeof(ScreenManager).GetField("screens", Hidden).GetValue(Screens)); }
        }

        public GameScreen Top
        {
            get { return Stack.Last(); }
        }

        public T Find<T>() where T : GameScreen
        {
            return Stack.OfType<T>().SingleOrDefault();
        }

        public static IList<string> Entries(MenuScreen menu)
        {
            return (IList<string>)typeof(MenuScreen).GetProperty("MenuEntries", Hidden).GetValue(menu);
        }

        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, Hidden | BindingFlags.Public).GetValue(owner);
        }

        /// <summary>
        /// From the program's start to the main menu: the trial notice, the splash and the
        /// high-score table, closed by B once it has counted down.
        /// </summary>
        public MainMenuScreenMUM ReachMainMenu()
        {
            Wait(1);
            Press(Keys.Enter);
            Wait(5);
            Press(Keys.Enter, Keys.B);
            Wait(5);
            return (MainMenuScreenMUM)Top;
        }

        public void Dispose()
        {
            // Textures are freed by the GL at the next presented frames, which the game's own
            // loop would show; this driver presents them before the game goes.
            Game.Content.Unload();
            Game.GraphicsDevice.Present();
            Game.GraphicsDevice.Present();
            Game.Dispose();
            SetPaid(false);
            if (Directory.Exists(SaveFolder))
            {
                Directory.Delete(SaveFolder, true);
            }
        }
    }
}
