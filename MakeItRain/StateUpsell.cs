/*
 * Shows a purchase prompt beside two still images of a dancer and offers either to open the Xbox
 * Live Marketplace or to leave. It is either stacked above a paused parent state or shown with no
 * parent. Back re-enables the parent's update and draw flags, and with no parent it clears every
 * state. Pressing A runs showMarketPlace, which checks the signed-in profile and, if all checks
 * pass, opens the Marketplace and sets checkbuy. Update then waits for the Guide to close and
 * restarts from the main menu.
 */
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;

namespace MakeItRain
{
    class StateUpsell : GameState
    {
        TextData textData;
        /// <summary>
        /// May be null; Draw then labels B as Exit Game, and Update clears all states instead of
        /// resuming a parent.
        /// </summary>
        GameState parentState;
        Texture2D dancerTex;
        /// <summary>
        /// Set only after the Marketplace has been opened; it makes Update restart from the main
        /// menu once Guide.IsVisible turns false.
        /// </summary>
        bool checkbuy;
        public StateUpsell(GameState ps)
        {
            SetupContentManager();
            dancerTex = Content.Load<Texture2D>("DancersAnimations\\Kimi0");
            string upsell = "Aren't you a baller? If so, how about you prove it and buy the full " +
                "game so that you get see ALL the ladies and their dances. " + 
                "What are you waiting for? Get back in there and Make it Rain!\r\n";
            parentState = ps;
            // The message is split once here with 80 and the default font, so Draw only renders
            // the stored TextData.
            textData = TextSplilter.GetTextData(upsell, 80, CommonContent.defaultFont);
        }
        public override void Update(GameTime gameTime)
        {
            if ((!Guide.IsVisible) && (checkbuy)) 
            {
                // Every state is dropped, not just this one, so screens built afterward read
                // Guide.IsTrialMode again; StateSelectDancer, for example, caches it in its
                // constructor.
                GameStateManager.RemoveAllStates();
               GameStateManager.AddState(new StateMainMenu());
       
            }
            if (Game1.xboxInput.wasButtonPressed(Buttons.B) ||
                Game1.xboxInput.wasButtonPressed(Keys.B))
            {
                GameStateManager.RemoveState(this);
                if (parentState != null)
                {
                    parentState.doDraw = true;
                    parentState.doUpdate = true;
                }
                else
                {
                    GameStateManager.RemoveAllStates();
                }
            }
            else if 
                (Game1.xboxInput.wasButtonPressed(Buttons.A) ||
                Game1.xboxInput.wasButtonPressed(Keys.A))
            {
                showMarketPlace();
            }
        }
        void showMarketPlace()
        {
            try
            {
                // The gamer info is refreshed first so that the checks below see the profile that
                // is signed in now.
                Game1.xboxInput.getGamerInfo();
                SignedInGamer gamer = Game1.xboxInput.gamer;
                // The three messages split the failures: a profile that can buy but is not on
                // Live, no profile at all, and a profile without the purchase privilege.
                if ((gamer != null) && (gamer.Privileges.AllowPurchaseContent))
                {

                    if (gamer.IsSignedInToLive)
                    {
                        Guide.ShowMarketplace(Game1.xboxInput.playerIndex);
                        Game1.asyncWait = false;
                        checkbuy = true;
                    }
                    else
                    {
                        CreatePopupMessageSpilt("You are not currently connected to Xbox Live. Please connect and try again.", 30, false);
                    }
                }
                else if (gamer == null)
                {
                    CreatePopupMessageSpilt("Not signed in a a profile.  Sign into an Xbox Live profile to purchase the game.", 30, false);
                }
                else
                {
                    CreatePopupMessageSpilt("Unable to purchase game with this profile. Sign with an Xbox live profile and try again.", 30, false);
                }
            }
            catch (Exception)
            {
                // Any exception only clears Game1.asyncWait; checkbuy stays false, so the prompt
                // remains open.
                Game1.asyncWait = false;
            }
        }
        /// <summary>
        /// Has the AsyncCallback shape and clears Game1.asyncWait when an asynchronous operation
        /// completes.
        /// </summary>
        void EndAsycWait(IAsyncResult result)
        {
            Game1.asyncWait = false;
        }
        public override void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend);
            spriteBatch.Draw(CommonContent.backGround, Game1.screenRect, null, Color.White, 0.0f, Vector2.Zero, SpriteEffects.None, 1.0f);
            

            int xMargin = 50;

            // With a 1280-pixel-wide screen, for example, the boxes span 1180 pixels starting at x
            // 50, leaving equal margins on both sides.
            int rectWidth = Game1.screenRect.Width - (xMargin * 2);

            CommonContent.DrawBox(spriteBatch, new Rectangle(xMargin, 110, rectWidth, 500), 0.95f, Color.White);
            TextSplilter.DrawText(spriteBatch, CommonContent.defaultFont, 1.1f, Game1.screenCenterVector, textData,  Color.White, Color.Black, 1.0f);

            // The same 191x355 frame of the sheet is drawn on each side, scaled by 1.1 to about
            // 210x390, and mirrored on the left.
            spriteBatch.Draw(dancerTex, new Vector2(75, 200), new Rectangle(2351, 0, 191, 355), Color.White, 0.0f, Vector2.Zero, 1.1f, SpriteEffects.FlipHorizontally, 0.2f);
            spriteBatch.Draw(dancerTex, new Vector2(1000, 200), new Rectangle(2351, 0, 191, 355), Color.White, 0.0f, Vector2.Zero, 1.1f, SpriteEffects.None, 0.2f);

            // The lower box, at depth 0.95, is behind everything except the background and holds
            // the button prompts drawn at y 650.
            CommonContent.DrawBox(spriteBatch, new Rectangle(xMargin, 620, rectWidth, 60), 0.95f, Color.White);

            CommonContent.drawButtons.DrawInStringShadow("", " Unlock Full Game", 1.25f, CommonContent.defaultFont, Color.White, new Color(0.1f, 0.1f, 0.1f, 0.81f), CommonContent.drawButtons.A_Big, spriteBatch, new Vector2(950, 650), 1.2f, 0.5f);
            if (parentState == null)
            {
                CommonContent.drawButtons.DrawInStringShadow("", " Exit Game", 1.25f, CommonContent.defaultFont, Color.White, new Color(0.1f, 0.1f, 0.1f, 0.81f), CommonContent.drawButtons.B_Big, spriteBatch, new Vector2(300, 650), 1.2f, 0.5f);
            }
            else
            {
                CommonContent.drawButtons.DrawInStringShadow("", " Back", 1.25f, CommonContent.defaultFont, Color.White, new Color(0.1f, 0.1f, 0.1f, 0.81f), CommonContent.drawButtons.B_Big, spriteBatch, new Vector2(300, 650), 1.2f, 0.5f);
            }
            spriteBatch.End();
        }
    }
}
