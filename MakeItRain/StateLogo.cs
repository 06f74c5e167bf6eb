/*
 * Shows a logo image on a white screen for three quarters of a second, then replaces itself with
 * the main menu; pressing A skips the wait.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace MakeItRain
{
    class StateLogo : GameState
    {
        Texture2D background;
        float timer = .75f;
        public StateLogo() : base()
        {
            SetupContentManager();
            background = Content.Load<Texture2D>("lanrivio");
        }
        public override void Update(Microsoft.Xna.Framework.GameTime gameTime)
        {
            // Counts the timer down by elapsed game seconds. Once it reaches zero or below, or A
            // is pressed, the state removes itself and then adds the main menu.
            timer -= (float)gameTime.ElapsedGameTime.TotalSeconds;

            if(timer <= 0 || Game1.xboxInput.wasButtonPressed(Microsoft.Xna.Framework.Input.Buttons.A))
            {
                GameStateManager.RemoveState(this);
                GameStateManager.AddState(new StateMainMenu());
            }
        }
        public override void Draw(Microsoft.Xna.Framework.GameTime gameTime, Microsoft.Xna.Framework.Graphics.SpriteBatch spriteBatch)
        {
            Game1.GDevice.Clear(Color.White);

            spriteBatch.Begin(SpriteSortMode.FrontToBack, BlendState.AlphaBlend);

            // Stretches the logo into a 1080 by 520 rectangle whose top-left corner is at 100,
            // 100.
            spriteBatch.Draw(background, new Rectangle(100, 100, 1080, 520), null, Color.White, 0f, Vector2.Zero, SpriteEffects.None, 1f);

            spriteBatch.End();
        }
    }
}
