using System;
using System.IO;
using System.Reflection;
using DataTypes;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MakeItRain.Tests
{
    /// <summary>
    /// The one Game1 of the test run, started as Program starts it, with its storage in a folder of its own.
    /// </summary>
    public class GameFixture : IDisposable
    {
        public Game1 Game;
        public GameState[] FirstStates;
        public string DataFolder = Path.Combine(Path.GetTempPath(), "MakeItRain.Tests." + Guid.NewGuid().ToString("N"));

        public GameFixture()
        {
            // Set before Game1 is made, so every save of the run lands under DataFolder, which
            // Dispose deletes.
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", DataFolder);
            Game = new Game1();
            Game.RunOneFrame();
            // A copy, because Play.Begin clears Game1.gameStates; StartTests expects the logo
            // alone here.
            FirstStates = Game1.gameStates.ToArray();
            Play.Game = Game;
        }

        public void Dispose()
        {
            Game.Dispose();
            if (Directory.Exists(DataFolder))
                Directory.Delete(DataFolder, true);
        }
    }

    /// <summary>
    /// Every test class in this collection shares the one Game1, and Game1's state is static, so
    /// tests run one at a time.
    /// </summary>
    [CollectionDefinition("Game")]
    public class GameCollection : ICollectionFixture<GameFixture>
    {
    }

    /// <summary>
    /// Plays frames of Game1.Update with the test's keys and pad buttons in Game1.xboxInput.
    /// </summary>
    static class Play
    {
        public static Game1 Game;
        /// <summary>
        /// Update is not public, so frames are played through reflection.
        /// </summary>
        static readonly MethodInfo update = typeof(Game1).GetMethod("Update", BindingFlags.Instance | BindingFlags.NonPublic);
        /// <summary>
        /// Never reset, so TotalGameTime keeps rising across tests.
        /// </summary>
        static TimeSpan total;

        /// <summary>
        /// Starts a test from these states, with the input selected, no storage and a new save.
        /// </summary>
        public static void Begin(params GameState[] states)
        {
            // The pending add and remove lists are cleared too, so nothing queued by an earlier
            // test arrives.
            Game1.gameStates.Clear();
            Game1.gameStatesToAdd.Clear();
            Game1.gameStatesToRemove.Clear();
            Game1.gameStateAdded = Game1.gameStateRemoved = false;
            Game1.gameStates.AddRange(states);
            // With the input already selected, the first Enter acts on the menu; tests that select
            // the storage set this back to false.
            Game1.SelectedInput = true;
            Game1.asyncWait = false;
            Game1.upSellShown = false;
            Game1.saveData = new SaveData();
            Saving.storageRemoved = Saving.storageReady = false;
            Saving.storageDevice = null;
            Saving.savesContainer = null;
            // Old and current input are both empty, so nothing counts as just pressed on the first
            // frame.
            Game1.xboxInput.keyState = Game1.xboxInput.oldKeyState = new KeyboardState();
            Game1.xboxInput.curState = Game1.xboxInput.oldState = new GamePadState();
            // Drops an Exit left by an earlier test.
            Exited();
        }

        /// <summary>
        /// One Game1.Update, seconds long, with these keys and buttons down.
        /// </summary>
        public static void Frame(float seconds, Keys[] keys, params Buttons[] buttons)
        {
            // An InputState left from a frame in which it was not updated is dropped, so only this
            // frame's input is set.
            Game1.gameStates.RemoveAll(s => s is InputState);
            Game1.gameStates.Add(new InputState
            {
                keys = new KeyboardState(keys),
                pad = new GamePadState(Vector2.Zero, Vector2.Zero, 0, 0, buttons)
            });
            TimeSpan elapsed = TimeSpan.FromSeconds(seconds);
            total += elapsed;
            update.Invoke(Game, new object[] { new GameTime(total, elapsed) });
        }

        /// <summary>
        /// A frame with the keys down, then a frame with them up.
        /// </summary>
        public static void Press(params Keys[] keys)
        {
            // The up frame lets the next Press count as a new press.
            Frame(1 / 60f, keys);
            Frame(1 / 60f, new Keys[0]);
        }

        public static void Press(Buttons button)
        {
            Frame(1 / 60f, new Keys[0], button);
            Frame(1 / 60f, new Keys[0]);
        }

        /// <summary>
        /// Plays empty frames until the condition holds, for the work that the stand-ins do on other threads.
        /// </summary>
        public static bool Until(Func<bool> condition)
        {
            // Gives up after ten seconds of wall time; the caller asserts on the result instead of
            // hanging.
            DateTime end = DateTime.Now.AddSeconds(10);
            while (!condition() && DateTime.Now < end)
            {
                Frame(1 / 60f, new Keys[0]);
                System.Threading.Thread.Sleep(5);
            }
            return condition();
        }

        /// <summary>
        /// Whether Game1 has called Exit since the last look; the fixture's game goes on either way.
        /// </summary>
        public static bool Exited()
        {
            // typeof(Game) here is the framework's Game class, which holds the exit flag.
            FieldInfo shouldExit = typeof(Game).GetField("_shouldExit", BindingFlags.Instance | BindingFlags.NonPublic);
            bool exited = (bool)shouldExit.GetValue(Game);
            shouldExit.SetValue(Game, false);
            return exited;
        }

        /// <summary>
        /// Turns the trial off until the returned scope is disposed.
        /// </summary>
        public static IDisposable FullGame()
        {
            Guide.IsTrialMode = false;
            return new TrialBack();
        }

        class TrialBack : IDisposable
        {
            public void Dispose()
            {
                // Trial back on, as the tests outside this scope expect.
                Guide.IsTrialMode = true;
            }
        }

        public static T Get<T>(object o, string field)
        {
            // Reads only a field declared on the object's own type.
            return (T)o.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);
        }

        public static T Only<T>()
        {
            // Fails unless exactly one state is left and it is a T.
            return Assert.IsType<T>(Assert.Single(Game1.gameStates));
        }
    }

    /// <summary>
    /// Put last in Game1's states, it is updated first: it sets the frame's input, then leaves the list
    /// at once, so that the states after it see the list as the game has it.
    /// </summary>
    class InputState : GameState
    {
        public KeyboardState keys;
        public GamePadState pad;

        public override void Update(GameTime gameTime)
        {
            Game1.xboxInput.keyState = keys;
            Game1.xboxInput.curState = pad;
            Game1.gameStates.Remove(this);
        }
    }
}
