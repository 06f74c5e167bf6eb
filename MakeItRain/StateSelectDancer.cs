/*
 * Lets the player pick one of four dancers before play starts, from a row of portraits, with the
 * chosen one shown large beside its description. The constructor loads textures and descriptions
 * once and caches the trial flag. Update moves the selection or returns to the main menu on B. On
 * A it replaces this state with StatePlaying for the chosen index, or, in trial mode for any
 * dancer but the first, pauses this state and stacks StateUpsell over it. Draw reads
 * selectedDancerIndex each frame, so the highlight, big portrait, name and description follow the
 * current choice.
 */
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;

namespace MakeItRain
{
    class StateSelectDancer : GameState
    {
        /// <summary>
        /// Fixed at four slots, and each slot i is loaded from CommonContent.dancerNames[i]; the
        /// loading loop, the selection limit and the portrait row all take their count from this
        /// array's length.
        /// </summary>
        Texture2D[] dancerPortraits = new Texture2D[4];
        /// <summary>
        /// Starts at 0, the only dancer playable in trial mode, and Update keeps it within 0..3.
        /// </summary>
        int selectedDancerIndex;
        Texture2D chooseDancerTex;
        string[] dancerDescriptions;
        bool isTrial;
        public StateSelectDancer()
        {
            isTrial = Guide.IsTrialMode;
            SetupContentManager();
            chooseDancerTex = Content.Load<Texture2D>("options\\choosedancer");

            for (int i=0; i < dancerPortraits.Length; i++)
            {
                dancerPortraits[i] = Content.Load<Texture2D>("DancerPorts\\" + CommonContent.dancerNames[i]);
            }

            // In trial mode every description after the first is replaced by an unlock message;
            // the rest are passed through TextSplilter.SplitText with 30 before being drawn in the
            // column at x 600.
            dancerDescriptions = Content.Load<string[]>("dancerDescriptions");
            for (int i = 0; i < dancerDescriptions.Length; i++)
            {
                //trial mode version
                if ((i > 0) && (Guide.IsTrialMode))
                {
                    dancerDescriptions[i] = "Unlocked in full version!";
                }
                else
                {
                    dancerDescriptions[i] = TextSplilter.SplitText(dancerDescriptions[i], 30);
                }
            }
        }

        public override void Update(GameTime gameTime)
        {
            HandleInput.menuSelectDirections dir = Game1.xboxInput.menuSelections();

            // The branches form one else-if chain, so at most one action happens per frame; a
            // Right press at index 3 or a Left press at 0 does nothing and falls through to the
            // button checks.
            if ((dir == HandleInput.menuSelectDirections.Right) &&
                (selectedDancerIndex < (dancerPortraits.Length - 1)))
            {
                CommonContent.playClick();
                selectedDancerIndex += 1;
            }
            else if ((dir == HandleInput.menuSelectDirections.Left) &&
                (selectedDancerIndex > 0))
            {
                CommonContent.playClick();
                selectedDancerIndex -= 1;
            }
            else if ((Game1.xboxInput.wasButtonPressed(Buttons.B) ||
                Game1.xboxInput.wasButtonPressed(Keys.B)))
            {

                GameStateManager.RemoveState(this);
                GameStateManager.AddState(new StateMainMenu());
            }
            else if ((Game1.xboxInput.wasButtonPressed(Buttons.A) ||
                Game1.xboxInput.wasButtonPressed(Keys.A)))
            {
                if (isTrial)
                {
                    if (selectedDancerIndex == 0)
                    {
                        GameStateManager.RemoveState(this);
                        GameStateManager.AddState(new StatePlaying(selectedDancerIndex));
                    }
                    else
                    {
                        // Instead of being removed, this state is paused by clearing doUpdate and
                        // doDraw, so StateUpsell's Back can set them true again and return to the
                        // same selection.
                        doUpdate = false;
                        doDraw = false;
                        GameStateManager.AddState(new StateUpsell(this));
                    }
                }
                else
                {
                    GameStateManager.RemoveState(this);
                    GameStateManager.AddState(new StatePlaying(selectedDancerIndex));
                }
            }
        }

        public override void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend);
            spriteBatch.Draw(CommonContent.backGround, new Rectangle(0, 150, Game1.screenRect.Width, Game1.screenRect.Height - 250), null, Color.White, 0.0f, Vector2.Zero, SpriteEffects.None, 1.0f);

            // cos(t*0.006)+1 runs from 0 to 2, so theta swings between 0 and 0.2 about every 1047
            // ms, pulsing the highlight between full and 80% blue.
            float theta = (float)(Math.Cos(gameTime.TotalGameTime.TotalMilliseconds * 0.006) + 1.0) * 0.1f;
            Color saturate = Color.Blue;
            saturate *= 1 - theta;
            // Multiplying a Color scales its alpha too, so alpha is set back to opaque.
            saturate.A = 255;
            // The box sits 5 pixels left of and above the portrait it frames: for index 2 it
            // starts at x 635 while that portrait is drawn at 640, and its depth of 0.25 keeps it
            // behind the portraits at 0.2 under BackToFront sorting.
            CommonContent.DrawBox(spriteBatch, new Rectangle(395 + (selectedDancerIndex * 120), 45, 90, 90), 0.25f, saturate);

            for (int i = 0; i < dancerPortraits.Length; i++)
            {
                // Locked dancers are tinted gray, with the unlock label on top at depth 0.0,
                // centred on its measured size around (440 + i*120, 90).
                if (isTrial && (i > 0))
                {
                    spriteBatch.DrawString(CommonContent.defaultFont, "UNLOCK\n  GAME", new Vector2(440 + (i * 120), 90), Color.White, 0.0f, (CommonContent.defaultFont.MeasureString("UNLOCK\n  GAME")) * 0.5f, 0.9f, SpriteEffects.None, 0.0f);
                    spriteBatch.Draw(dancerPortraits[i], new Vector2(400 + (i * 120), 50), null, Color.Gray, 0.0f, Vector2.Zero, 0.4f, SpriteEffects.None, 0.2f);
                }
                else
                {
                    spriteBatch.Draw(dancerPortraits[i], new Vector2(400 + (i * 120), 50), null, Color.White, 0.0f, Vector2.Zero, 0.4f, SpriteEffects.None, 0.2f);
                }
            }
            // The large portrait, description and name repeat the selection at full size; their
            // smaller depths draw them in front of the background and frame.
            spriteBatch.Draw(dancerPortraits[selectedDancerIndex], new Vector2(250, 270), null, Color.White, 0.0f, Vector2.Zero, 1.0f, SpriteEffects.None, 0.05f);
            spriteBatch.DrawString(CommonContent.defaultFont, dancerDescriptions[selectedDancerIndex], new Vector2(600, 300), Color.White, 0.0f, Vector2.Zero, 1.0f, SpriteEffects.None, 0.01f);
            CommonContent.DrawStringShadowed(CommonContent.dancerNames[selectedDancerIndex], 2.0f, CommonContent.largeFont, Color.Red, CommonContent.fontColorShadow, spriteBatch, new Vector2(740, 230), 1.0f, true);
            CommonContent.drawButtons.DrawInStringShadow("", " Main Menu", 1.25f, CommonContent.defaultFont, Color.White, new Color(0.1f, 0.1f, 0.1f, 0.81f), CommonContent.drawButtons.B_Big, spriteBatch, new Vector2(300, 650), 1.2f, 0.5f);
            CommonContent.drawButtons.DrawInStringShadow("", " Select Dancer", 1.25f, CommonContent.defaultFont, Color.White, new Color(0.1f, 0.1f, 0.1f, 0.81f), CommonContent.drawButtons.A_Big, spriteBatch, new Vector2(975, 650), 1.2f, 0.5f);
       

            CommonContent.DrawBox(spriteBatch, new Rectangle(140, 160, 1000, Game1.screenRect.Height - 270), 0.1f, Color.White);
            spriteBatch.End();
        }
    }
}
