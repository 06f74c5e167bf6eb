/*
 * Runs a modal message box over another game state. Constructors that take a creating state freeze
 * it by clearing its doUpdate flag. Confirming with A or Space, or cancelling with B or Escape,
 * resumes that state and passes the choice to callPopupAction; a popup without a creating state
 * reports to Game1's storage-device handler instead. A static counter tracks open popups, and the
 * static closeScreen flag makes open popups close themselves. Drawing dims the screen, sizes a box
 * to the text and adds an OK prompt and an optional CANCEL prompt.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace MakeItRain
{
    internal class StatePopup : GameState
    {
        protected string message;

        protected Texture2D whiteTex;
        protected Texture2D blackTex;

        protected bool selectSlot = false;

        protected GameState creatorGameState = null;

        /// <summary>
        /// Set from outside to close open popups: each popup closes on its next update, and the one
        /// that brings popupCount to zero clears the flag again.
        /// </summary>
        public static bool closeScreen = false;
        public static int popupCount = 0;

        protected bool showCancel; //Stages Don't have cancel

        TextData textData;
        bool drawTextData = false;

        public StatePopup(string m, int length, bool _showCancel)
            : base()
        {
            message = m;
            // The message is split at the given length before it is drawn; the constructor without
            // a length keeps the string exactly as passed.
            message = TextSplilter.SplitText(message, length);
            
            whiteTex = CommonContent.MakeTexture(Color.White, 320, 220);
            popupCount++;
            showCancel = _showCancel;
        }

        public StatePopup(string m, GameState gs, bool _showCancel)
            : base()
        {
            message = m;

            whiteTex = CommonContent.MakeTexture(Color.White, 320, 220);
            creatorGameState = gs;
            creatorGameState.doUpdate = false; //I don't care how you got here, you're just getting in the way

            popupCount++;
            showCancel = _showCancel;
        }

        public StatePopup(string m, GameState gs, int length, bool _showCancel)
            : base()
        {
            message = m;
            message = TextSplilter.SplitText(message, length);

            whiteTex = CommonContent.MakeTexture(Color.White, 320, 220);
            creatorGameState = gs;
            creatorGameState.doUpdate = false; //I don't care how you got here, you're just getting in the way

            popupCount++;
            showCancel = _showCancel;
        }

        /// <summary>
        /// This form leaves message null and builds textData wrapped at 32. That null message sends
        /// Draw to its textData sizing branch. No white texture is created here.
        /// </summary>
        public StatePopup(string m, GameState gs, int length, bool _showCancel, bool buttons) : base() {

            drawTextData = buttons;

            textData = TextSplilter.GetTextData(m, 32, CommonContent.defaultFont);

            creatorGameState = gs;
            creatorGameState.doUpdate = false; //I don't care how you got here, you're just getting in the way

            popupCount++;
            showCancel = _showCancel;
        }

        public StatePopup(GameState gs) : base()
        {
            selectSlot = true;
            // The leading and trailing newlines pad the prompt vertically inside the box.
            // showCancel is not set here, so it stays false and only OK is shown.
            message = "\n\n\n\n\nAssign to which button?\n\n\n";

            whiteTex = CommonContent.MakeTexture(Color.White, 320, 220);
            blackTex = CommonContent.MakeTexture(Color.Black, 300, 200);

            creatorGameState = gs;
            creatorGameState.doUpdate = false; //I don't care how you got here, you're just getting in the way

            popupCount++;
        }

        /// <summary>
        /// Decrements the shared counter, disposes the textures this popup created and removes the
        /// popup from the state manager. Each popup must call it only once so that popupCount stays
        /// balanced.
        /// </summary>
        protected void ClosePopup()
        {
            popupCount--;
            if (whiteTex != null)
                whiteTex.Dispose();
            if (blackTex != null)
                blackTex.Dispose();
            GameStateManager.RemoveState(this);
        }

        public override void Update(GameTime gameTime)
        {
            if( closeScreen ) 
            { 
                ClosePopup();
                // Only the popup whose close drops the count to zero or below resets the count to
                // zero and clears the flag, so the other popups still close on their own updates.
                if( popupCount <= 0 )
                {
                    popupCount = 0;
                    closeScreen = false;
                }    
            }


            //Finish
            if (Game1.xboxInput.wasButtonPressed(Buttons.A) || Game1.xboxInput.wasButtonPressed(Keys.Space))
            {
                // The creating state is resumed before the callback, so it is already updating
                // again when it handles the confirmed choice.
                if(creatorGameState != null) 
                {
                    creatorGameState.doUpdate = true;
                    creatorGameState.callPopupAction(true);
                }
                else {

                    Game1.StorageDevice_DeviceChanged_Action(true);
                }

                ClosePopup();
                // Returning here stops the same frame from also running the cancel branch on a
                // popup that is already closed.
                return;
            }

            //Cancel
            if (Game1.xboxInput.wasButtonPressed(Buttons.B) || Game1.xboxInput.wasButtonPressed(Keys.Escape))
            {
                if(creatorGameState != null) 
                {
                    creatorGameState.doUpdate = true;
                    creatorGameState.callPopupAction(false);
                }
                else {

                    Game1.StorageDevice_DeviceChanged_Action(false);
                }

                ClosePopup();
            }
        }

        public override void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            spriteBatch.Begin(SpriteSortMode.FrontToBack, BlendState.AlphaBlend);

            //Paints to Screen to make other stuff hard to see
            spriteBatch.Draw(CommonContent.maskTexture, Game1.screenRect, null, Color.White, 0f, Vector2.Zero, SpriteEffects.None, 1f);

            //How long is the message?
            int w = 600;
            int h = 200;
            // The box starts at 600 by 200 and grows to fit the text. A message that measures 700
            // by 150 exceeds both 580 and 100, which gives a box of 740 by 250.
            if (message != null)
            {
                Vector2 size = CommonContent.defaultFont.MeasureString(message);
                if (size.X > (w - 20))
                    w = (int)size.X + 40;
                if (size.Y > (h - 100))
                    h = (int)size.Y + 100;
            }
            else if(textData != null) {
            
                Vector2 size = CommonContent.defaultFont.MeasureString(textData.text);
                if (size.X > (w - 20))
                    w = (int)size.X + 40;
                if (size.Y > (h - 100))
                    h = (int)size.Y + 120;
            }

            //Changing alpha, to make box more transparent
            
            CommonContent.DrawBox(spriteBatch,
                                    new Rectangle(340, 270,
                                        w, h),
                                    .9f, Color.White);


            // The prompts sit 30 pixels above the box's bottom edge at 270 + h, so they move down
            // as the box grows.
            CommonContent.drawButtons.DrawInStringShadow("", " OK", 1.25f, CommonContent.defaultFont, Color.White, new Color(.1f, .1f, .1f, .81f), CommonContent.drawButtons.A_Big, spriteBatch, new Vector2(880, 270 - 30 + h), 1f, .5f);
            if (showCancel)
                CommonContent.drawButtons.DrawInStringShadow("", " CANCEL", 1.25f, CommonContent.defaultFont, Color.White, new Color( .1f, .1f, .1f, .81f), CommonContent.drawButtons.B_Big, spriteBatch, new Vector2(600, 270 - 30 + h), 1f, .5f);

            if(drawTextData)
                TextSplilter.DrawText(spriteBatch, CommonContent.defaultFont, 1f, new Vector2(640, 360), textData, CommonContent.fontColor, CommonContent.fontColorShadow, 1f);
            else {
                //Draw Title
                spriteBatch.DrawString(CommonContent.defaultFont, message,
                                        new Vector2(640, 360), CommonContent.fontColor, 0f,
                                        CommonContent.defaultFont.MeasureString(message) * .5f, 1f, SpriteEffects.None, 0f);
                // A second copy in the shadow color, shifted one pixel right and two down at a
                // slightly different layer depth, forms the text shadow. Both copies use half the
                // measured size as their origin, which centers them on 640, 360.
                spriteBatch.DrawString(CommonContent.defaultFont, message,
                                        new Vector2(641, 362), CommonContent.fontColorShadow, 0f,
                                        CommonContent.defaultFont.MeasureString(message) * .5f, 1f, SpriteEffects.None, .0000001f);
            }
            spriteBatch.End();
        }
    }
}
