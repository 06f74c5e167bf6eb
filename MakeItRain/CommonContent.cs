/*
 * Holds the game's shared assets and drawing helpers in static fields. LoadContent pulls textures,
 * fonts and sounds through the assigned ContentManager, and the other methods use them afterward.
 * Content must be set, and Game1.GDevice must be usable, before LoadContent runs, because it loads
 * through Content and builds maskTexture with MakeTexture. Each sound is kept as a single
 * SoundEffectInstance, so the play methods share one voice per sound. DrawStringShadowed and
 * DrawBox only issue sprite draws, so the caller must already have begun the batch.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
namespace MakeItRain
{
    static class CommonContent
    {
        /// <summary>
        /// Must be assigned before LoadContent is called, because every load in this class,
        /// including the one passed to DrawButtons, goes through it.
        /// </summary>
        public static ContentManager Content;
        public static DrawButtons drawButtons;

        // Sounds
        static SoundEffectInstance applause;
        static SoundEffectInstance aww;
        static SoundEffectInstance click;
        static SoundEffectInstance fail;
        static SoundEffectInstance countDown;
        static SoundEffectInstance playaSound, ninjaSound, whistleSound, sighSound;

        // Fonts
        public static SpriteFont defaultFont;
        public static SpriteFont largeFont;

        public static Color fontColor = Color.White;
        public static Color fontColorShadow = new Color(0.05f,0.05f,0.05f,0.85f);

        /// <summary>
        /// Looked up by dancer index; StateEndDance reads the name at its index, so an index
        /// outside 0 to 3 throws.
        /// </summary>
        public static string[] dancerNames = { "Jenny", "Gianna", "Lucy", "Kimi" };

        
        // Shared textures
        public static Texture2D greyImage;
        public static Texture2D lightGreyImage;
        public static Texture2D yellowTexture;
        public static Texture2D whiteTexture;
        public static Texture2D boxTexture;
        public static Texture2D maskTexture;
        public static Texture2D backGround;

        public static void LoadContent()
        {
            greyImage = Content.Load<Texture2D>("GreyImage");

            backGround = Content.Load<Texture2D>(@"Screens\Club_Background");

            boxTexture = Content.Load<Texture2D>("box");

            // A 10 by 10 translucent dark texture; stretched over the screen, it dims whatever
            // lies behind it.
            maskTexture = MakeTexture(new Color (10,10,10, 120), 10);

            drawButtons = new DrawButtons(Content);

            // Fonts
            defaultFont = Content.Load<SpriteFont>(@"Fonts\Default");
            largeFont = Content.Load<SpriteFont>(@"Fonts\large");

            // Sounds
            applause = Content.Load<SoundEffect>(@"Sounds\applause").CreateInstance();
            click = Content.Load<SoundEffect>(@"Sounds\click").CreateInstance();
            fail = Content.Load<SoundEffect>(@"Sounds\deselect").CreateInstance();
            aww = Content.Load<SoundEffect>(@"Sounds\awww").CreateInstance();
            countDown = Content.Load<SoundEffect>(@"Sounds\ticktock").CreateInstance();
            playaSound = Content.Load<SoundEffect>(@"Sounds\playa").CreateInstance();
            ninjaSound = Content.Load<SoundEffect>(@"Sounds\ninja").CreateInstance();
            whistleSound = Content.Load<SoundEffect>(@"Sounds\whistle").CreateInstance();
            sighSound = Content.Load<SoundEffect>(@"Sounds\sexysigh").CreateInstance();
        }

        public static Texture2D MakeTexture(Color color, int size)
        {
            return MakeTexture(color, size, size);
        }

        /// <summary>
        /// Fills every one of the sizeX * sizeY pixels with the same color and uploads them in one
        /// SetData call. Each call creates a new texture on Game1.GDevice.
        /// </summary>
        public static Texture2D MakeTexture(Color color, int sizeX, int sizeY)
        {
            Texture2D texture = new Texture2D(Game1.GDevice, sizeX, sizeY);

            Color[] dataArray = new Color[sizeX * sizeY];
            for (int i = 0; i < dataArray.Length; i++) dataArray[i] = color;

            texture.SetData(dataArray);

            return texture;
        }

        public static Texture2D MakeTextureGradientHoz(Color color1, Color color2, int sizeX, int sizeY)
        {
            Texture2D texture = new Texture2D(Game1.GDevice, sizeX, sizeY);

            Color[] dataArray = new Color[sizeX * sizeY];

            for (int i = 0; i < dataArray.Length; i++)
            {
                // i / sizeX is integer division and gives the pixel's row, so the blend factor
                // changes per row, from 0 on the first row to (sizeY - 1) / sizeY on the last.
                // With sizeX 4 and sizeY 8, pixel 13 is in row 3 and gets 3 / 8 = 0.375 of the way
                // from color1 to color2.
                dataArray[i] = Color.Lerp(color1, color2, (float)(i / sizeX) / (float)sizeY);
            }

            texture.SetData(dataArray);

            return texture;
        }

        #region Sound Methods
        
        /// <summary>
        /// Each play method starts its sound only when that instance is not already playing, so
        /// repeated calls while it plays neither restart it nor stack it.
        /// </summary>
        public static void playClountDown()
        {
            if (countDown.State != SoundState.Playing) countDown.Play();
        }
        public static void stopClountDown()
        {
            if (countDown.State == SoundState.Playing) countDown.Stop();
        }

        public static void playPlaya()
        {
            if (playaSound.State != SoundState.Playing) playaSound.Play();
        }
        public static void playSigh()
        {
            if (sighSound.State != SoundState.Playing) sighSound.Play();
        }
        public static void playWhistle()
        {
            if (whistleSound.State != SoundState.Playing) whistleSound.Play();
        }
        public static void playNinja()
        {
            if (ninjaSound.State != SoundState.Playing) ninjaSound.Play();
        }

        public static void playApplause()
        {
            if (applause.State != SoundState.Playing) applause.Play();
        }

        public static void playFail()
        {
            if (fail.State != SoundState.Playing) fail.Play();
        }

        public static void playAww()
        {
            if (aww.State != SoundState.Playing) aww.Play();
        }

        public static void playClick()
        {
            if (click.State != SoundState.Playing) click.Play();
        }
        #endregion

        /// <summary>
        /// Draws the text with a shadow moved by offset pixels on both axes, and returns without
        /// drawing when text is null. The shadow gets layer depth 0.01 and the text 0, so under
        /// BackToFront sorting the shadow is drawn first and the text sits on top.
        /// </summary>
        public static void DrawStringShadowed(string text, float offset, SpriteFont font, Color color, Color shadowColor, SpriteBatch spriteBatch, Vector2 location, float scaleText, bool centered)
        {
            if (text == null) return;

            Vector2 origin = Vector2.Zero;
            if (centered)
            {
                // When centered, the origin is half the measured size, so location becomes the
                // text's center; origin X is cut to a whole number.
                origin = font.MeasureString(text) * 0.5f;
                origin.X = (int)origin.X;
            }

            spriteBatch.DrawString(font, text, location + new Vector2(offset, offset), shadowColor, 0f, origin, scaleText, SpriteEffects.None, 0.01f);
            spriteBatch.DrawString(font, text, location, color, 0f, origin, scaleText, SpriteEffects.None, 0f);

            spriteBatch.DrawString(font, text, location + new Vector2(offset, offset), shadowColor, 0f, origin, scaleText, SpriteEffects.None, 0.01f);
            spriteBatch.DrawString(font, text, location, color, 0f, origin, scaleText, SpriteEffects.None, 0f);
        }




        /// <summary>
        /// Draws a nine-piece frame from boxTexture: 20 by 20 corners copied as they are, edges
        /// stretched along one axis and the center stretched both ways, all tinted by color at one
        /// depth. Edge and center sizes are Width - 40 and Height - 40, so the rectangle should be
        /// at least 40 by 40. A 200 by 100 rectangle gets 160-wide top and bottom edges, 60-tall
        /// side edges and a 160 by 60 center.
        /// </summary>
        public static void DrawBox(SpriteBatch spriteBatch, Rectangle rectangle, float depth, Color color)
        {

            spriteBatch.Draw(boxTexture, new Rectangle(rectangle.Left, rectangle.Top, 20, 20), new Rectangle(0, 0, 20, 20), color, 0f, Vector2.Zero, SpriteEffects.None, depth);
            // Right-side pieces come from source column 119 and bottom pieces from source row 89.
            // The edge and center pieces sample the 20 by 20 tile next to a corner.
            spriteBatch.Draw(boxTexture, new Rectangle(rectangle.Right - 20, rectangle.Top, 20, 20), new Rectangle(119, 0, 20, 20), color, 0f, Vector2.Zero, SpriteEffects.None, depth);
            spriteBatch.Draw(boxTexture, new Rectangle(rectangle.Left, rectangle.Bottom - 20, 20, 20), new Rectangle(0, 89, 20, 20), color, 0f, Vector2.Zero, SpriteEffects.None, depth);
            spriteBatch.Draw(boxTexture, new Rectangle(rectangle.Right - 20, rectangle.Bottom - 20, 20, 20), new Rectangle(119, 89, 20, 20), color, 0f, Vector2.Zero, SpriteEffects.None, depth);
            spriteBatch.Draw(boxTexture, new Rectangle(rectangle.Left + 20, rectangle.Top, rectangle.Width - 40, 20), new Rectangle(20, 0, 20, 20), color, 0f, Vector2.Zero, SpriteEffects.None, depth);
            spriteBatch.Draw(boxTexture, new Rectangle(rectangle.Left + 20, rectangle.Bottom - 20, rectangle.Width - 40, 20), new Rectangle(20, 89, 20, 20), color, 0f, Vector2.Zero, SpriteEffects.None, depth);
            spriteBatch.Draw(boxTexture, new Rectangle(rectangle.Left, rectangle.Top + 20, 20, rectangle.Height - 40), new Rectangle(0, 20, 20, 20), color, 0f, Vector2.Zero, SpriteEffects.None, depth);
            spriteBatch.Draw(boxTexture, new Rectangle(rectangle.Right - 20, rectangle.Top + 20, 20, rectangle.Height - 40), new Rectangle(119, 20, 20, 20), color, 0f, Vector2.Zero, SpriteEffects.None, depth);
            spriteBatch.Draw(boxTexture, new Rectangle(rectangle.Left + 20, rectangle.Top + 20, rectangle.Width - 40, rectangle.Height - 40), new Rectangle(20, 20, 20, 20), color, 0f, Vector2.Zero, SpriteEffects.None, depth);

        }

    }
}
