/*
 * Shows the result screen after a dance. The constructor takes the score and dancer index, looks
 * up the dancer's name and, outside trial mode, saves data once as the state is created. Update
 * watches for Y, X or B on the gamepad or keyboard and replaces every state with the next screen.
 * Draw dims the screen and shows a centered box with the score line and three button prompts.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace MakeItRain
{
    class StateEndDance : GameState
    {

        int score;
        
        string dancerName;
        int dancerIndex;

        public StateEndDance(int _score, int _dancerIndex)
        {
            dancerIndex = _dancerIndex;
            // dancerIndex picks from CommonContent.dancerNames, so it must be 0 to 3.
            dancerName = CommonContent.dancerNames[dancerIndex];

            score = _score;
            if (!Guide.IsTrialMode)
            {
                Saving.SaveData();
            }
        }

        public override void Update(GameTime gameTime)
        {
            // Y is checked before X and B, so Y wins if several are pressed in one frame. In trial
            // mode all three lead to StateUpsell; otherwise Y replays with the same dancer, X goes
            // to dancer selection and B goes to the main menu. RemoveAllStates runs before
            // AddState so the new screen is the only state left.
            if (Game1.xboxInput.wasButtonPressed(Buttons.Y) || Game1.xboxInput.wasButtonPressed(Keys.Y))
            {
                if (Guide.IsTrialMode)
                {
                    GameStateManager.RemoveAllStates();
                    GameStateManager.AddState(new StateUpsell(null));
                }
                else
                {
                    GameStateManager.RemoveAllStates();
                    GameStateManager.AddState(new StatePlaying(dancerIndex));
                }
            }
            else if (Game1.xboxInput.wasButtonPressed(Buttons.X) || Game1.xboxInput.wasButtonPressed(Keys.X))
            {
                if (Guide.IsTrialMode)
                {
                    GameStateManager.RemoveAllStates();
                    GameStateManager.AddState(new StateUpsell(null));
                }
                else
                {
                    GameStateManager.RemoveAllStates();
                    GameStateManager.AddState(new StateSelectDancer());
                }
            }
            else if (Game1.xboxInput.wasButtonPressed(Buttons.B) || Game1.xboxInput.wasButtonPressed(Keys.B))
            {
                if (Guide.IsTrialMode)
                {
                    GameStateManager.RemoveAllStates();
                    GameStateManager.AddState(new StateUpsell(null));
                }
                else
                {
                    GameStateManager.RemoveAllStates();
                    GameStateManager.AddState(new StateMainMenu());
                }
            }
        }

        public override void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            // BackToFront sorting draws higher depths first. The masks at 1 go under the box at
            // 0.8, and the text at 0 and 0.01 goes over both.
            spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend);

            spriteBatch.Draw(CommonContent.maskTexture, Game1.screenRect, null, Color.White, 0f, Vector2.Zero, SpriteEffects.None, 1f);

            spriteBatch.Draw(CommonContent.maskTexture, Game1.screenRect, null, Color.White, 0f, Vector2.Zero, SpriteEffects.None, 1f);

            // Draw Box
            int boxPosX = (int)(Game1.screenCenterVector.X - (Game1.screenRect.Width * 0.25f));
            // The box is half the screen wide and tall, with its corner a quarter of the screen
            // size from the center. With a 1280 by 720 screen centered at (640, 360), boxPosX is
            // 320, boxWight 640, boxPosY 180 and boxHeight 360.
            int boxWight = (int)(Game1.screenRect.Width * 0.5f);
            int boxPosY = (int)(Game1.screenCenterVector.Y - (Game1.screenRect.Height * 0.25f));
            int boxHeight = (int)(Game1.screenRect.Height * 0.5f);

            CommonContent.DrawBox(spriteBatch, new Rectangle(boxPosX, boxPosY, boxWight, boxHeight), 0.8f, Color.White);


            // The score line is centered horizontally, 125 pixels below the box top, and drawn at
            // 0.7 scale.
            CommonContent.DrawStringShadowed(TextSplilter.SplitText("You made it rain $" + score.ToString() + " on " + dancerName + "!", 30), 2, CommonContent.largeFont, Color.Purple, CommonContent.fontColorShadow, spriteBatch,
                new Vector2(Game1.screenCenterVector.X, boxPosY + 125), 0.7f, true);            

            // The three prompts are stacked 150, 100 and 50 pixels above the box bottom, in the
            // same order as the Y, X and B checks in Update.
            CommonContent.drawButtons.DrawInStringShadow("", " Another Dance From " + dancerName, 1.25f, CommonContent.defaultFont, Color.White, new Color(0.1f, 0.1f, 0.1f, 0.81f), CommonContent.drawButtons.Y_Button, spriteBatch, 
                new Vector2(Game1.screenCenterVector.X, boxPosY + boxHeight - 150), 1.2f, 0.5f);
            CommonContent.drawButtons.DrawInStringShadow("", " Select Another Dancer", 1.25f, CommonContent.defaultFont, Color.White, new Color(0.1f, 0.1f, 0.1f, 0.81f), CommonContent.drawButtons.X_Button, spriteBatch,
                new Vector2(Game1.screenCenterVector.X, boxPosY + boxHeight - 100), 1.2f, 0.5f);
            CommonContent.drawButtons.DrawInStringShadow("", " MAIN MENU", 1.25f, CommonContent.defaultFont, Color.White, new Color(0.1f, 0.1f, 0.1f, 0.81f), CommonContent.drawButtons.B_Big, spriteBatch,
                new Vector2(Game1.screenCenterVector.X, boxPosY + boxHeight - 50), 1.2f, 0.5f);

            spriteBatch.End();
        }
    }
}
