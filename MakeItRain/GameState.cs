/*
 * Base class for the game's screens. It holds switches that turn a state's updating and drawing on
 * or off, an optional content manager, and a popup event that lets a popup report back to the
 * state that opened it. CreatePopupMessage passes this state as the popup's owner. Handlers
 * subscribed to popupAction receive, as their sender, whatever object callPopupAction is given.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using System;

namespace MakeItRain
{
    public class GameState
    {
        public event EventHandler<EventArgs> popupAction;

        protected ContentManager Content;
        public Buttons buttonSelected;

        public bool doUpdate = true;
        public bool doDraw = true;

        protected Color textColor = Color.LightGray;
        protected Color shadowColor = Color.Gray;

        /// <summary>
        /// Raises popupAction only when at least one handler is attached. The argument o arrives as
        /// the sender, which StatePlaying casts to bool.
        /// </summary>
        public void callPopupAction(object o)
        {
            if (popupAction != null)
            {
                popupAction(o, new EventArgs());
            }
        }
        /// <summary>
        /// One-shot handler: it turns updating and drawing back on, then unsubscribes itself so a
        /// later popup result does not fire it again.
        /// </summary>
        public void EnableState(object o, EventArgs e)
        {
            doUpdate = true;
            doDraw = true;
            this.popupAction -= EnableState;
        }

        protected void SetupContentManager()
        {
            Content = new ContentManager(Game1.services, CommonContent.Content.RootDirectory);
        }
        
        public void CreatePopupMessageSpilt(string message, int length, bool showCancel)
        {
            GameStateManager.AddState(new StatePopup(message, this, length, showCancel, true));
        }
        public void CreatePopupMessage(string message, bool showCancel)
        {
            GameStateManager.AddState(new StatePopup(message, this, showCancel));
        }

        public virtual void Update(GameTime gameTime) { }
        public virtual void Draw(GameTime gameTime, SpriteBatch spriteBatch) { }
    }
}
