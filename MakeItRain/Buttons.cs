using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Storage;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;

namespace MakeItRain
{
    /// <summary>
    /// Loads every controller button texture once and draws them so each one is vertically centred
    /// on the given location, with text alongside where asked.
    /// </summary>
    public class DrawButtons
    {
        Game1 game1;

        public Texture2D Back;
        public Texture2D A_Big;
        public Texture2D A_Small;
        public Texture2D B_Big;
        public Texture2D B_Small;
        public Texture2D X_Button;
        public Texture2D Y_Button;

        public Texture2D DPad;

        public Texture2D LShoulder;
        public Texture2D RShoulder;

        public Texture2D LTrigger;
        public Texture2D RTrigger;

        public Texture2D Start_Big;
        public Texture2D Start_small;

        public Texture2D R_ThumbStick;
        public Texture2D L_ThumbStick;

        /// <summary>
        /// Keeps game1 and loads through its ContentManager. Any asset that is not found makes Load
        /// throw here.
        /// </summary>
        public DrawButtons(Game1 _game1)
        {
            game1 = _game1;

            Back = game1.Content.Load<Texture2D>("Buttons\\xboxControllerBack");
            A_Big = game1.Content.Load<Texture2D>("Buttons\\xboxControllerButtonA");
            A_Small = game1.Content.Load<Texture2D>("Buttons\\xboxControllerButtonASmall");
            B_Big = game1.Content.Load<Texture2D>("Buttons\\xboxControllerButtonB");
            B_Small = game1.Content.Load<Texture2D>("Buttons\\xboxControllerButtonBSmall");
            X_Button = game1.Content.Load<Texture2D>("Buttons\\xboxControllerButtonX");
            Y_Button = game1.Content.Load<Texture2D>("Buttons\\xboxControllerButtonY");

            DPad = game1.Content.Load<Texture2D>("Buttons\\xboxControllerDPad");

            LShoulder = game1.Content.Load<Texture2D>("Buttons\\xboxControllerLeftShoulder");
            RShoulder = game1.Content.Load<Texture2D>("Buttons\\xboxControllerRightShoulder");

            LTrigger = game1.Content.Load<Texture2D>("Buttons\\xboxControllerLeftTrigger");
            RTrigger = game1.Content.Load<Texture2D>("Buttons\\xboxControllerRightTrigger");

            Start_Big = game1.Content.Load<Texture2D>("Buttons\\xboxControllerStart");
            Start_small = game1.Content.Load<Texture2D>("Buttons\\xboxControllerStartSmall");

            R_ThumbStick = game1.Content.Load<Texture2D>("Buttons\\xboxControllerRightThumbstick");
            L_ThumbStick = game1.Content.Load<Texture2D>("Buttons\\xboxControllerLeftThumbstick");
        }

        /// <summary>
        /// Same textures as the Game1 constructor, but game1 stays null. Nothing in this class
        /// reads game1, so both constructors give the same drawing behaviour.
        /// </summary>
        public DrawButtons(ContentManager Content)
        {
            Back = Content.Load<Texture2D>("Buttons\\xboxControllerBack");
            A_Big = Content.Load<Texture2D>("Buttons\\xboxControllerButtonA");
            A_Small = Content.Load<Texture2D>("Buttons\\xboxControllerButtonASmall");
            B_Big = Content.Load<Texture2D>("Buttons\\xboxControllerButtonB");
            B_Small = Content.Load<Texture2D>("Buttons\\xboxControllerButtonBSmall");
            X_Button = Content.Load<Texture2D>("Buttons\\xboxControllerButtonX");
            Y_Button = Content.Load<Texture2D>("Buttons\\xboxControllerButtonY");

            DPad = Content.Load<Texture2D>("Buttons\\xboxControllerDPad");

            LShoulder = Content.Load<Texture2D>("Buttons\\xboxControllerLeftShoulder");
            RShoulder = Content.Load<Texture2D>("Buttons\\xboxControllerRightShoulder");

            LTrigger = Content.Load<Texture2D>("Buttons\\xboxControllerLeftTrigger");
            RTrigger = Content.Load<Texture2D>("Buttons\\xboxControllerRightTrigger");

            Start_Big = Content.Load<Texture2D>("Buttons\\xboxControllerStart");
            Start_small = Content.Load<Texture2D>("Buttons\\xboxControllerStartSmall");

            R_ThumbStick = Content.Load<Texture2D>("Buttons\\xboxControllerRightThumbstick");
            L_ThumbStick = Content.Load<Texture2D>("Buttons\\xboxControllerLeftThumbstick");
        }

        /// <summary>
        /// The textures come from a ContentManager, which caches assets by name. Other code that
        /// loaded the same names may hold these same instances, and they become unusable after this
        /// call. Call it once only.
        /// </summary>
        public void Unload()
        {
            Back.Dispose();
            A_Big.Dispose();
            A_Small.Dispose();
            B_Big.Dispose();
            B_Small.Dispose();
            X_Button.Dispose();
            Y_Button.Dispose();

            DPad.Dispose();

            LShoulder.Dispose();
            RShoulder.Dispose();

            LTrigger.Dispose();
            RTrigger.Dispose();

            Start_Big.Dispose();
            Start_small.Dispose();

            R_ThumbStick.Dispose();
            L_ThumbStick.Dispose();
        }

        /// <summary>
        /// The origin is the left edge at half height, so location marks the button's left-centre
        /// point. The origin is in source pixels, so it stays centred at any scale.
        /// </summary>
        public void Draw(Texture2D button, SpriteBatch spriteBatch, Vector2 location, Rectangle? texLoc, float scale)
        {
            Vector2 origin;
            // With a source rectangle, only its height counts. The full texture height would shift
            // sprite-sheet cells off centre.
            if (texLoc.HasValue)
                origin = new Vector2(0, texLoc.Value.Height * 0.5f);
            else
                origin = new Vector2(0, button.Height * 0.5f);

            spriteBatch.Draw(button, location, texLoc, Color.White, 0, origin, scale, SpriteEffects.None, 0);
        }

        /// <param name="button">Button to be drawn</param>
        /// <param name="spriteBatch">SpriteBatch to draw with</param>
        /// <param name="location">Location to draw the button</param>
        /// <param name="scale">Size of the texture</param>
        /// <param name="colorM">0.0f - will draw transparent, 1.0f - will draw with full coloring</param>
        public void Draw(Buttons button, SpriteBatch spriteBatch, Vector2 location, float scale, float colorM)
        {
            // Only these buttons have a case. DPad directions and any other value draw nothing,
            // and the small and DPad textures are never chosen here.
            switch (button)
            {
                case Buttons.A:
                    Draw(A_Big, spriteBatch, location, scale, colorM);
                    break;
                case Buttons.Back:
                    Draw(Back, spriteBatch, location, scale, colorM);
                    break;
                case Buttons.B:
                    Draw(B_Big, spriteBatch, location, scale, colorM);
                    break;
                case Buttons.LeftShoulder:
                    Draw(LShoulder, spriteBatch, location, scale, colorM);
                    break;
                case Buttons.LeftStick:
                    Draw(L_ThumbStick, spriteBatch, location, scale, colorM);
                    break;
                case Buttons.LeftTrigger:
                    Draw(LTrigger, spriteBatch, location, scale, colorM);
                    break;
                case Buttons.RightShoulder:
                    Draw(RShoulder, spriteBatch, location, scale, colorM);
                    break;
                case Buttons.RightStick:
                    Draw(R_ThumbStick, spriteBatch, location, scale, colorM);
                    break;
                case Buttons.RightTrigger:
                    Draw(RTrigger, spriteBatch, location, scale, colorM);
                    break;
                case Buttons.Start:
                    Draw(Start_Big, spriteBatch, location, scale, colorM);
                    break;
                case Buttons.X:
                    Draw(X_Button, spriteBatch, location, scale, colorM);
                    break;
                case Buttons.Y:
                    Draw(Y_Button, spriteBatch, location, scale, colorM);
                    break;
            }
        }

        /// <param name="button">Button to be drawn</param>
        /// <param name="spriteBatch">SpriteBatch to draw with</param>
        /// <param name="location">Location to draw the button</param>
        /// <param name="scale">Size of the texture</param>
        /// <param name="colorM">0.0f - will draw transparent, 1.0f - will draw with full coloring</param>
        public void Draw(Texture2D button, SpriteBatch spriteBatch, Vector2 location, float scale, float colorM)
        {
            // Color * float scales all four channels, alpha included, which gives a premultiplied
            // fade. For example, colorM 0.5 draws white at about half in every channel.
            spriteBatch.Draw(button, location, null, Color.White * colorM, 0, new Vector2(0, button.Height * 0.5f), scale, SpriteEffects.None, 0);
        }

        /// <summary>
        /// Draws Text1 -> Button -> Text2 next to an X and Y Position of a vector2
        /// The baseline of the vector will be used to keep all text perfectly aligned with the button!
        /// </summary>
        /// <param name="text1">Text to draw before the button</param>
        /// <param name="text2">Text to draw after the button</param>
        /// <param name="font">Font used to draw the text</param>
        /// <param name="color">Color of the text</param>
        /// <param name="button">NEW button label texture</param>
        /// <param name="imageColor">Color and opacity of the button label</param>
        /// <param name="spriteBatch">SpriteBatch to draw with</param>
        /// <param name="location">Location of where to start drawing the text+button+text</param>
        /// <param name="scaleText">Size of the text</param>
        /// <param name="scaleButton">Size of the texture</param>
        public void DrawInString(string text1, string text2, SpriteFont font, Color color, Texture2D button, Color imageColor, SpriteBatch spriteBatch, Vector2 location, float scaleText, float scaleButton)
        {
            // Text starts are found by adding scaled widths. For example, text1 100 wide at
            // scaleText 0.5 puts the button at x+50; a 64-wide button at scaleButton 0.5 then puts
            // text2 at x+82.
            Vector2 col2Spacing = new Vector2(scaleText * font.MeasureString(text1).X, 0);
            Vector2 col3Spacing = new Vector2(scaleText * font.MeasureString(text1).X + button.Width * scaleButton, 0);
            // The origin is half the line spacing, in unscaled font units, so the text is centred
            // on location.Y just as the button is.
            Vector2 baseLine = new Vector2(0, font.LineSpacing * 0.5f);

            spriteBatch.DrawString(font, text1, location, color, 0, baseLine, scaleText, SpriteEffects.None, 0);
            spriteBatch.Draw(button, location + col2Spacing, null, imageColor, 0, new Vector2(0, button.Height * 0.5f), scaleButton, SpriteEffects.None, 0);
            spriteBatch.DrawString(font, text2, location + col3Spacing, color, 0, baseLine, scaleText, SpriteEffects.None, 0);
        }

        /// <summary>
        /// Draws Text1 -> Button -> Text2 next to an X and Y Position of a vector2
        /// The baseline of the vector will be used to keep all text perfectly aligned with the button!
        /// </summary>
        /// <param name="text1">Text to draw before the button</param>
        /// <param name="text2">Text to draw after the button</param>
        /// <param name="font">Font used to draw the text</param>
        /// <param name="color">Color of the text</param>
        /// <param name="button">Texture of the button</param>
        /// <param name="spriteBatch">SpriteBatch to draw with</param>
        /// <param name="location">Location of where to start drawing the text+button+text</param>
        /// <param name="scaleText">Size of the text</param>
        /// <param name="scaleButton">Size of the texture</param>
        public void DrawInString(string text1, string text2, SpriteFont font, Color color, Texture2D button, SpriteBatch spriteBatch, Vector2 location, float scaleText, float scaleButton)
        {
            Vector2 col2Spacing = new Vector2(scaleText * font.MeasureString(text1).X, 0);
            Vector2 col3Spacing = new Vector2(scaleText * font.MeasureString(text1).X + button.Width * scaleButton, 0);
            Vector2 baseLine = new Vector2(0, font.LineSpacing * 0.5f);

            spriteBatch.DrawString(font, text1, location, color, 0, baseLine, scaleText, SpriteEffects.None, 0);
            // Goes through the source-rectangle overload with null, so the button is drawn
            // untinted in white.
            Draw(button, spriteBatch, location + col2Spacing, null, scaleButton);
            spriteBatch.DrawString(font, text2, location + col3Spacing, color, 0, baseLine, scaleText, SpriteEffects.None, 0);
        }

        /// <summary>
        /// Draws Text1 -> Button -> Text2 next to an X and Y Position of a vector2 with shadow
        /// The baseline of the vector will be used to keep all text perfectly aligned with the button!
        /// </summary>
        /// <param name="text1">Text to draw before the button</param>
        /// <param name="text2">Text to draw after the button</param>
        /// <param name="offset">How far the shadow is moved on each axis</param>
        /// <param name="font">Font used to draw the text</param>
        /// <param name="color">Color of the text</param>
        /// <param name="shadowColor">The color of the shadow of the text</param>
        /// <param name="button">Texture of the button</param>
        /// <param name="spriteBatch">SpriteBatch to draw with</param>
        /// <param name="location">Location of where to start drawing the text+button+text</param>
        /// <param name="scaleText">Size of the text</param>
        /// <param name="scaleButton">Size of the texture</param>
        public void DrawInStringShadow(string text1, string text2, float offset, SpriteFont font, Color color, Color shadowColor, Texture2D button, SpriteBatch spriteBatch, Vector2 location, float scaleText, float scaleButton)
        {
            Vector2 col2Spacing = new Vector2(scaleText * font.MeasureString(text1).X, 0);
            Vector2 col3Spacing = new Vector2(scaleText * font.MeasureString(text1).X + button.Width * scaleButton, 0);
            // Whole-pixel positions keep the text from being sampled between pixels. The Y value
            // is always 0, and the cast truncates toward zero.
            col3Spacing.X = (int)col3Spacing.X;
            col3Spacing.Y = (int)col3Spacing.Y;
            // The total width of text1, button and text2 is used only for centring.
            float WholeLength = scaleText * font.MeasureString(text1).X + button.Width * scaleButton + scaleText * font.MeasureString(text2).X;

            // location becomes the left end of a line centred on the caller's X. For example, a
            // width of 150 moves X from 400 to 325.
            location.X = location.X - (WholeLength) * 0.5f;
            location.X = (int)location.X;

            Vector2 baseLine = new Vector2(0, font.LineSpacing * 0.5f);
            baseLine.X = (int)baseLine.X;
            baseLine.Y = (int)baseLine.Y;

            // An empty text1 skips both of its draw calls. The button still goes at col2Spacing,
            // which is 0 wide then.
            if (text1 != "")
            {
                // Layer depth only takes effect if the batch sorts by depth. With BackToFront, the
                // shadow at the higher depth goes behind. In call order, the shadow is drawn first
                // anyway.
                spriteBatch.DrawString(font, text1, location + new Vector2(offset, offset), shadowColor, 0, baseLine, scaleText, SpriteEffects.None, 0.01f);
                spriteBatch.DrawString(font, text1, location, color, 0, baseLine, scaleText, SpriteEffects.None, 0.0f);
            }

            if (text2 != "")
            {
                spriteBatch.DrawString(font, text2, location + col3Spacing + new Vector2(offset, offset), shadowColor, 0, baseLine, scaleText, SpriteEffects.None, 0.1f);
                spriteBatch.DrawString(font, text2, location + col3Spacing, color, 0, baseLine, scaleText, SpriteEffects.None, 0.0f);
            }

            // The button is drawn after both texts, so in call order it sits on top of any text
            // shadow that overlaps it.
            Draw(button, spriteBatch, location + col2Spacing, null, scaleButton);
        }

        /// <summary>
        /// Here the button is a region of tex, and its width comes from texLoc. Centring is
        /// optional, there is no pixel rounding, and empty text is still drawn.
        /// </summary>
        public void DrawInStringShadow(string text1, string text2, float offset, SpriteFont font, Color color, Color shadowColor, Texture2D tex, Rectangle texLoc, SpriteBatch spriteBatch, Vector2 location, float scaleText, float scaleButton, bool centered)
        {
            Vector2 col2Spacing = new Vector2(scaleText * font.MeasureString(text1).X, 0);
            Vector2 col3Spacing = new Vector2(scaleText * font.MeasureString(text1).X + texLoc.Width * scaleButton, 0);
            float WholeLength = scaleText * font.MeasureString(text1).X + texLoc.Width * scaleButton + scaleText * font.MeasureString(text2).X;

            // When not centred, location is the left end, as in DrawInString.
            if (centered)
            {
                location.X = location.X - (WholeLength) / 2f;
            }

            Vector2 baseLine = new Vector2(0, font.LineSpacing * 0.5f);

            // The shadow depths are tiny but still above 0, so under depth sorting they stay
            // behind the main text.
            spriteBatch.DrawString(font, text1, location + new Vector2(offset, offset), shadowColor, 0, baseLine, scaleText, SpriteEffects.None, 0.0000001f);
            spriteBatch.DrawString(font, text1, location, color, 0, baseLine, scaleText, SpriteEffects.None, 0);

            Draw(tex, spriteBatch, location + col2Spacing, texLoc, scaleButton);

            spriteBatch.DrawString(font, text2, location + col3Spacing + new Vector2(offset, offset), shadowColor, 0, baseLine, scaleText, SpriteEffects.None, 0.00000001f);
            spriteBatch.DrawString(font, text2, location + col3Spacing, color, 0, baseLine, scaleText, SpriteEffects.None, 0);
        }
    }
}
