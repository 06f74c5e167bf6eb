// Stand-in for XNA's Microsoft.Xna.Framework.GamerServices, which MonoGame does not have.
// On the Xbox these are the console's guide, sign-in and marketplace: host services that are
// not rebuilt here. The trial check stays in force (IsTrialMode answers true), nobody is signed
// in, the marketplace is not available, and the on-screen keyboard and message box use the console.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Xna.Framework.Storage;

namespace Microsoft.Xna.Framework.GamerServices
{
    public enum MessageBoxIcon
    {
        Error
    }

    public static class Guide
    {
        static volatile bool isVisible;

        /// <summary>
        /// The purchase check. The game is the trial; only a test's own call sets this to false.
        /// </summary>
        public static bool IsTrialMode { get; set; } = true;

        /// <summary>
        /// True only while the keyboard input waits for its line.
        /// </summary>
        public static bool IsVisible
        {
            get { return isVisible; }
        }

        public static IAsyncResult BeginShowKeyboardInput(PlayerIndex player, string title, string description, string defaultText, AsyncCallback callback, object state)
        {
            Console.WriteLine(title);
            Console.WriteLine(description);
            isVisible = true;
            return Begin(s =>
            {
                string line = Console.In.ReadLine();
                isVisible = false;
                return line;
            }, callback, state);
        }

        public static string EndShowKeyboardInput(IAsyncResult result)
        {
            return ((Task<string>)result).Result;
        }

        public static IAsyncResult BeginShowMessageBox(string title, string text, IEnumerable<string> buttons, int focusButton, MessageBoxIcon icon, AsyncCallback callback, object state)
        {
            Console.WriteLine(title);
            Console.WriteLine(text);
            IAsyncResult result = Task.FromResult(state);
            if (callback != null)
                callback(result);
            return result;
        }

        public static void ShowMarketplace(PlayerIndex player)
        {
            Console.WriteLine("The marketplace is not available here.");
        }

        /// <summary>
        /// Runs work on a background task whose IAsyncResult is the task itself, then the callback.
        /// </summary>
        internal static IAsyncResult Begin<T>(Func<object, T> work, AsyncCallback callback, object state)
        {
            Task<T> task = Task.Factory.StartNew(work, state);
            if (callback != null)
                task.ContinueWith(t => callback(t));
            return task;
        }
    }

    public class GamerPrivileges
    {
        public bool AllowPurchaseContent;
    }

    public class Gamer
    {
        public string Gamertag;

        /// <summary>
        /// Sign-in is not rebuilt: nobody is signed in.
        /// </summary>
        public static SignedInGamerCollection SignedInGamers { get; } = new SignedInGamerCollection();
    }

    public class SignedInGamer : Gamer
    {
        public PlayerIndex PlayerIndex;
        public GamerPrivileges Privileges = new GamerPrivileges();
        public bool IsSignedInToLive;
    }

    public class SignedInGamerCollection : ReadOnlyCollection<SignedInGamer>
    {
        public SignedInGamerCollection()
            : base(new List<SignedInGamer>())
        {
        }

        public SignedInGamer this[PlayerIndex index]
        {
            get { return this.FirstOrDefault(g => g.PlayerIndex == index); }
        }
    }

    /// <summary>
    /// Raises the storage device's DeviceChanged event each frame, as XNA's guide did.
    /// </summary>
    public class GamerServicesComponent : GameComponent
    {
        public GamerServicesComponent(Game game)
            : base(game)
        {
        }

        public override void Update(GameTime gameTime)
        {
            StorageDevice.CheckDeviceChanged();
            base.Update(gameTime);
        }
    }
}
