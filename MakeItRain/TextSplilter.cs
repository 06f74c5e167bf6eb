/*
 * Wraps text by a rough character count and draws it centred with a drop shadow, plus optional
 * controller-button icons at offsets stored in TextData. SplitText inserts line breaks only;
 * DrawText measures the wrapped result with the font to centre it and places each icon relative to
 * the text block.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MakeItRain
{
    class TextData
    {
        public string text;
        /// <summary>
        /// Maps an icon's offset within the text, in unscaled font pixels, to the button drawn
        /// there. Because the Vector2 is the key, two icons cannot share one offset.
        /// </summary>
        public Dictionary<Vector2, Buttons> buttonInfo = new Dictionary<Vector2, Buttons>();
    }
    class TextSplilter
    {
        public static string SplitText(string input, int lineLength)
        {
            string retString = "";
            // Splitting on single spaces with RemoveEmptyEntries collapses runs of spaces into
            // one. Line breaks already in the text are not split out and stay inside their word.
            string[] splitString = input.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
            int lineCharCount = 0;

            for (int i = 0; i < splitString.Length; i++)
            {
                //add string and space back in
                if (i != splitString.Length - 1)
                {
                    retString += splitString[i] + " ";
                }
                else//keeps from space being added after last word
                {
                    retString += splitString[i];
                }

                //count line length
                int length;
                // A word containing either marker counts as 3 characters, whatever its real
                // length.
                if (splitString[i].Contains("Value>") || splitString[i].Contains("duration>"))//for dealing with image IDs
                {
                    length = 3;
                }
                else
                {
                    // Other words count their length plus one for the space after them.
                    length = splitString[i].Length + 1;
                }

                // A word containing a line break restarts the count at zero, and its own length is
                // not added.
                if (splitString[i].Contains("\n"))
                {
                    //start on next line
                    lineCharCount = 0;
                }
                else
                {
                    lineCharCount += length;
                    // The newline is appended after the word, and its space, that crossed the
                    // limit, so a line can exceed it. Example: with a limit of 80, a count of 76
                    // plus a 9-character word gives 86, and the break follows that word.
                    if (lineCharCount > lineLength)
                    {
                        retString += "\n";
                        lineCharCount = 0;
                    }
                }
            }
            return retString;
        }
        public static TextData GetTextData(string input, int lineLength, SpriteFont font)
        {
            return new TextData { text = SplitText(input, lineLength) };
        }
        public static void DrawText(SpriteBatch spriteBatch, SpriteFont font, float scale, Vector2 location, TextData textData, Color foreTextColor, Color backTextColor, float buttonColorM)
        {
            // Half the measured size of the whole block is the origin, so location marks the
            // block's centre. The shadow copy is offset by (1.25, 1.5) at a slightly greater
            // depth, which puts it behind under back-to-front sorting.
            Vector2 originText = font.MeasureString(textData.text) * 0.5f;

            spriteBatch.DrawString(font, textData.text, location, foreTextColor, 0f, originText, scale, SpriteEffects.None, 0f);
            spriteBatch.DrawString(font, textData.text, location + new Vector2(1.25f, 1.5f), backTextColor * 0.8f, 0f, originText, scale, SpriteEffects.None, 0.00000000001f);

            // Each icon is then drawn at location minus half the unscaled block size, plus its
            // stored offset times scale. With scale 1 this lands the offset relative to the text's
            // top-left corner.
            location -= originText;

            foreach (KeyValuePair<Vector2, Buttons> pair in textData.buttonInfo)
            {
                // Face and shoulder icons draw at 0.35 times scale; triggers, Start and Back at
                // 0.4; sticks at 0.25. A button with no case here is skipped.
                switch (pair.Value)
                {
                    case Buttons.A:
                        CommonContent.drawButtons.Draw(CommonContent.drawButtons.A_Big, spriteBatch, location + pair.Key * scale, 0.35f * scale, buttonColorM); ///0.5 is about as big as 1 row
                        break;
                    case Buttons.B:
                        CommonContent.drawButtons.Draw(CommonContent.drawButtons.B_Big, spriteBatch, location + pair.Key * scale, 0.35f * scale, buttonColorM);
                        break;
                    case Buttons.X:
                        CommonContent.drawButtons.Draw(CommonContent.drawButtons.X_Button, spriteBatch, location + pair.Key * scale, 0.35f * scale, buttonColorM);
                        break;
                    case Buttons.Y:
                        CommonContent.drawButtons.Draw(CommonContent.drawButtons.Y_Button, spriteBatch, location + pair.Key * scale, 0.35f * scale, buttonColorM);
                        break;
                                        
                    case Buttons.RightShoulder:
                        CommonContent.drawButtons.Draw(CommonContent.drawButtons.RShoulder, spriteBatch, location + pair.Key * scale, 0.35f * scale, buttonColorM);
                        break;
                    case Buttons.LeftShoulder:
                        CommonContent.drawButtons.Draw(CommonContent.drawButtons.LShoulder, spriteBatch, location + pair.Key * scale, 0.35f * scale, buttonColorM);
                        break;

                    case Buttons.RightTrigger:
                        CommonContent.drawButtons.Draw(CommonContent.drawButtons.RTrigger, spriteBatch, location + pair.Key * scale, 0.4f * scale, buttonColorM);
                        break;
                    case Buttons.LeftTrigger:
                        CommonContent.drawButtons.Draw(CommonContent.drawButtons.LTrigger, spriteBatch, location + pair.Key * scale, 0.4f * scale, buttonColorM);
                        break;

                    case Buttons.Start:
                        CommonContent.drawButtons.Draw(CommonContent.drawButtons.Start_Big, spriteBatch, location + pair.Key * scale, 0.4f * scale, buttonColorM);
                        break;
                    case Buttons.Back:
                        CommonContent.drawButtons.Draw(CommonContent.drawButtons.Back, spriteBatch, location + pair.Key * scale, 0.4f * scale, buttonColorM);
                        break;

                    case Buttons.RightStick:
                        CommonContent.drawButtons.Draw(CommonContent.drawButtons.R_ThumbStick, spriteBatch, location + pair.Key * scale, 0.25f * scale, buttonColorM);
                        break;
                    case Buttons.LeftStick:
                        CommonContent.drawButtons.Draw(CommonContent.drawButtons.L_ThumbStick, spriteBatch, location + pair.Key * scale, 0.25f * scale, buttonColorM);
                        break;
                }
            }
        }
    }
}
