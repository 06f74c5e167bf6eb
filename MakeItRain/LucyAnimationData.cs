/*
 * Fills a fixed table of two animations for one character, assigning literal values to the
 * inherited numberOfAnimations, frames and origins fields inside the constructor and doing nothing
 * more. Each animation is a list of rectangles given as x, y, width and height. Each rectangle is
 * paired by index with the Vector2 at the same position in origins, so animation 0 has 18 pairs
 * and animation 1 has 30. All frames of an animation share one height and all its origins share
 * one y value, while widths and origin x values change per frame.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;


namespace MakeItRain
{
    /// <summary>
    /// Subclass of AnimationData that declares no members itself; its content comes entirely from
    /// the constructor below.
    /// </summary>
    class LucyAnimationData : AnimationData
    {
        /// <summary>
        /// numberOfAnimations is assigned first because both outer arrays take their length from
        /// it, and each inner array is created before its elements are written so that the indexed
        /// writes have an array to land in.
        /// </summary>
        public LucyAnimationData()
        {
            // Only indices 0 and 1 are assigned below, so raising this count alone leaves the
            // extra inner arrays null.
            numberOfAnimations = 2;
            frames = new Rectangle[numberOfAnimations][];
            origins = new Vector2[numberOfAnimations][];

            // Animation 0 is one row at y = 0, 355 pixels high, with x rising with the index:
            // frame 0 covers x 61 to 161 (61 + 100), and frame 1 starts at 271.
            frames[0] = new Rectangle[18];
            frames[0][0] = new Rectangle(61, 0, 100, 355);
            frames[0][1] = new Rectangle(271, 0, 109, 355);
            frames[0][2] = new Rectangle(501, 0, 93, 355);
            frames[0][3] = new Rectangle(727, 0, 93, 355);
            frames[0][4] = new Rectangle(936, 0, 87, 355);
            frames[0][5] = new Rectangle(1149, 0, 91, 355);
            frames[0][6] = new Rectangle(1391, 0, 74, 355);
            frames[0][7] = new Rectangle(1603, 0, 88, 355);
            frames[0][8] = new Rectangle(1812, 0, 82, 355);
            frames[0][9] = new Rectangle(2041, 0, 82, 355);
            frames[0][10] = new Rectangle(2224, 0, 108, 355);
            // The widest frame of this animation, 192, pairs with origin x 125, whereas the
            // 74-wide frame 6 pairs with 33, so origin x follows each frame rather than a fixed
            // offset.
            frames[0][11] = new Rectangle(2376, 0, 192, 355);
            frames[0][12] = new Rectangle(2621, 0, 165, 355);
            frames[0][13] = new Rectangle(2893, 0, 106, 355);
            frames[0][14] = new Rectangle(3099, 0, 107, 355);
            frames[0][15] = new Rectangle(3295, 0, 183, 355);
            frames[0][16] = new Rectangle(3493, 0, 176, 355);
            frames[0][17] = new Rectangle(3688, 0, 192, 355);
            
            // Animation 1 has 30 frames, each 421 pixels high, laid over two rows.
            frames[1] = new Rectangle[30];
            frames[1][0] = new Rectangle(34, 0, 100, 421);
            frames[1][1] = new Rectangle(244, 0, 109, 421);
            frames[1][2] = new Rectangle(474, 0, 93, 421);
            frames[1][3] = new Rectangle(700, 0, 93, 421);
            frames[1][4] = new Rectangle(909, 0, 87, 421);
            frames[1][5] = new Rectangle(1122, 0, 91, 421);
            frames[1][6] = new Rectangle(1337, 0, 75, 421);
            frames[1][7] = new Rectangle(1550, 0, 87, 421);
            frames[1][8] = new Rectangle(1759, 0, 81, 421);
            frames[1][9] = new Rectangle(1988, 0, 81, 421);
            frames[1][10] = new Rectangle(2203, 0, 82, 421);
            frames[1][11] = new Rectangle(2400, 0, 129, 421);
            frames[1][12] = new Rectangle(2606, 0, 178, 421);
            frames[1][13] = new Rectangle(2805, 0, 137, 421);
            frames[1][14] = new Rectangle(3026, 0, 138, 421);
            // From index 15, frames move to a second row at y = 421, exactly where the first row
            // ends (0 + 421), and x restarts at 13.
            frames[1][15] = new Rectangle(13, 421, 170, 421);
            frames[1][16] = new Rectangle(246, 421, 173, 421);
            frames[1][17] = new Rectangle(485, 421, 139, 421);
            frames[1][18] = new Rectangle(680, 421, 145, 421);
            frames[1][19] = new Rectangle(869, 421, 200, 421);
            frames[1][20] = new Rectangle(1121, 421, 143, 421);
            frames[1][21] = new Rectangle(1318, 421, 189, 421);
            frames[1][22] = new Rectangle(1566, 421, 187, 421);
            frames[1][23] = new Rectangle(1761, 421, 162, 421);
            frames[1][24] = new Rectangle(2015, 421, 90, 421);
            frames[1][25] = new Rectangle(2233, 421, 88, 421);
            frames[1][26] = new Rectangle(2432, 421, 116, 421);
            frames[1][27] = new Rectangle(2641, 421, 123, 421);
            frames[1][28] = new Rectangle(2877, 421, 94, 421);
            frames[1][29] = new Rectangle(3092, 421, 96, 421);
            
            // Same length as frames[0], 18, since entry i belongs to frame i.
            origins[0] = new Vector2[18];
            // Origin y is 309 across animation 0, which is 46 less than the frame height of 355.
            origins[0][0] = new Vector2(45, 309);
            origins[0][1] = new Vector2(54, 309);
            origins[0][2] = new Vector2(37, 309);
            origins[0][3] = new Vector2(35, 309);
            origins[0][4] = new Vector2(34, 309);
            origins[0][5] = new Vector2(35, 309);
            origins[0][6] = new Vector2(33, 309);
            origins[0][7] = new Vector2(42, 309);
            origins[0][8] = new Vector2(47, 309);
            origins[0][9] = new Vector2(39, 309);
            origins[0][10] = new Vector2(64, 309);
            origins[0][11] = new Vector2(125, 309);
            origins[0][12] = new Vector2(90, 309);
            origins[0][13] = new Vector2(39, 309);
            origins[0][14] = new Vector2(47, 309);
            origins[0][15] = new Vector2(72, 309);
            origins[0][16] = new Vector2(81, 309);
            origins[0][17] = new Vector2(100, 309);
            
            // Matches the 30 entries of frames[1]. The first six x values equal animation 0's
            // (index 6 has 34 against 33), and y is 388 for the 421-pixel frames.
            origins[1] = new Vector2[30];
            origins[1][0] = new Vector2(45, 388);
            origins[1][1] = new Vector2(54, 388);
            origins[1][2] = new Vector2(37, 388);
            origins[1][3] = new Vector2(35, 388);
            origins[1][4] = new Vector2(34, 388);
            origins[1][5] = new Vector2(35, 388);
            origins[1][6] = new Vector2(34, 388);
            origins[1][7] = new Vector2(42, 388);
            origins[1][8] = new Vector2(46, 388);
            origins[1][9] = new Vector2(39, 388);
            origins[1][10] = new Vector2(34, 388);
            origins[1][11] = new Vector2(50, 388);
            origins[1][12] = new Vector2(61, 388);
            origins[1][13] = new Vector2(76, 388);
            origins[1][14] = new Vector2(75, 388);
            origins[1][15] = new Vector2(91, 388);
            origins[1][16] = new Vector2(72, 388);
            origins[1][17] = new Vector2(56, 388);
            origins[1][18] = new Vector2(72, 388);
            origins[1][19] = new Vector2(99, 388);
            origins[1][20] = new Vector2(68, 388);
            origins[1][21] = new Vector2(89, 388);
            origins[1][22] = new Vector2(60, 388);
            origins[1][23] = new Vector2(78, 388);
            origins[1][24] = new Vector2(38, 388);
            origins[1][25] = new Vector2(46, 388);
            origins[1][26] = new Vector2(58, 388);
            origins[1][27] = new Vector2(58, 388);
            origins[1][28] = new Vector2(45, 388);
            origins[1][29] = new Vector2(45, 388);
        }
    }
}
