/*
 * Shows the how-to-play screen over the shared background and removes itself when B is pressed on
 * the pad or the keyboard. The text is wrapped once in the constructor and drawn every frame
 * inside a box, centred on the screen centre, with a "DONE" hint beside the B icon.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace MakeItRain
{
    class StateHowToPlay : GameState
    {
        GameState parentState;

        TextData textData;
        public StateHowToPlay(GameState state)
        {
            parentState = state;

            string text = "Have you ever wanted to be like your favorite musical artist or favorite athlete and show up to the club and just make it rain money in there?  Well here is a game that will bring you as close to that feeling as you can get, without actually spending $10,000 in one night!\r\n\r\nIn order to Make It Rain, you will need to tap the button appearing on the money so it goes at the beautiful girl on the stage. The quicker you tap correctly, the more you will rain onto the stage. The object is to make it rain as much money as possible within 60 seconds. The money will be appearing rapidly in many different places, in order to simulate as if you had a couple drinks in you and your balance was a bit off.\r\n\r\nThis is the only and only true simulation game for Making It Rain in a club! What are you waiting for? Hit the club and make it thunderstorm in there!";
            // Wrapping is done once here, so Draw never re-splits. With a limit of 80, a newline
            // is added after whichever word pushes the running count past 80. Lines can therefore
            // run a few characters over 80. The paragraph breaks already in the text reset the
            // count.
            textData = new TextData { text = TextSplilter.SplitText(text, 80) };
        }

        public override void Update(GameTime gameTime)
        {
            // The pad's B button and the keyboard's B key both close the screen. This state is
            // removed before enableGameState is called for the main menu type.
            if (Game1.xboxInput.wasButtonPressed(Buttons.B) || Game1.xboxInput.wasButtonPressed(Keys.B))
            {
                GameStateManager.RemoveState(this);
                GameStateManager.enableGameState(typeof(StateMainMenu));
            }
        }
        public override void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            // Under BackToFront sorting, higher layer depths are drawn first. The background at 1
            // sits behind the boxes at 0.8, the title at 0.5 sits in front of them, and the body
            // text and button hint sit above.
            spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend);
            
            spriteBatch.Draw(CommonContent.backGround, Game1.screenRect, null, Color.White, 0, Vector2.Zero, SpriteEffects.None, 1f);

            CommonContent.DrawBox(spriteBatch, new Rectangle(190, 80, 885, 80), 0.8f, Color.White);
            // The title's origin is half its measured size, so the string is centred on x = screen
            // centre, y = 120.
            spriteBatch.DrawString(CommonContent.largeFont, "How To Play", new Vector2(Game1.screenCenterVector.X, 120), Color.White, 0f, CommonContent.largeFont.MeasureString("How To Play") * 0.5f, 0.96f, SpriteEffects.None, 0.5f);

            CommonContent.DrawBox(spriteBatch, new Rectangle(190, 175, 885, 420), 0.8f, Color.White);
            // DrawText uses half the measured block as its origin, so the wrapped text is centred
            // on the screen centre, scaled by 1.1.
            TextSplilter.DrawText(spriteBatch, CommonContent.defaultFont, 1.1f, Game1.screenCenterVector, textData, Color.White, Color.Black, 1f);
            
            CommonContent.drawButtons.DrawInStringShadow("", " DONE", 1.25f, CommonContent.defaultFont, Color.White, new Color(0.1f, 0.1f, 0.1f, 0.81f), CommonContent.drawButtons.B_Big, spriteBatch, new Vector2(950, 560), 1f, 0.5f);

            spriteBatch.End();
        }
    }
}
