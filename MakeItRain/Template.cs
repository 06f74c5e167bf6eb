/*
 * A minimal game state: Update does nothing, and Draw opens a sprite batch, writes "Title Screen"
 * in black at Game1.screenCenterVector, then ends the batch.
 */
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;

namespace MakeItRain
{
    class Template : GameState
    {
        public Template() : base() { }

        public override void Update(GameTime gameTime)
        {
        }

        public override void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            spriteBatch.Begin(SpriteSortMode.FrontToBack, BlendState.AlphaBlend);

            spriteBatch.DrawString(CommonContent.defaultFont, "Title Screen",
                                    Game1.screenCenterVector, Color.Black);

            spriteBatch.End();
        }
    }
}
