/*
 * Fills a fixed table of two animations for one character, writing literal values into the
 * inherited numberOfAnimations, frames and origins fields inside the constructor and doing nothing
 * else. Each animation is a list of rectangles given as x, y, width and height. Each rectangle is
 * paired by index with the Vector2 at the same position in origins, giving 18 pairs in animation 0
 * and 30 in animation 1. Every frame of an animation has the same height and every origin of an
 * animation has the same y value.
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
    /// Subclass of AnimationData that adds no members; everything it holds is written by its
    /// constructor.
    /// </summary>
    class JennyAnimationData : AnimationData
    {
        /// <summary>
        /// numberOfAnimations must be set before either outer array is created, because it supplies
        /// their length.
        /// </summary>
        public JennyAnimationData()
        {
            // Only indices 0 and 1 are filled below, so raising this count alone leaves the extra
            // inner arrays null.
            numberOfAnimations = 2;
            frames = new Rectangle[numberOfAnimations][];
            // Animation 0 is one row at y = 0, 361 pixels high, with x growing with the index:
            // frame 0 covers x 63 to 166 (63 + 103), and frame 1 starts at 279.
            frames[0] = new Rectangle[18];
            frames[0][0] = new Rectangle(63, 0, 103, 361);
            frames[0][1] = new Rectangle(279, 0, 112, 361);
            frames[0][2] = new Rectangle(516, 0, 95, 361);
            frames[0][3] = new Rectangle(748, 0, 96, 361);
            frames[0][4] = new Rectangle(963, 0, 89, 361);
            frames[0][5] = new Rectangle(1182, 0, 94, 361);
            frames[0][6] = new Rectangle(1396, 0, 77, 361);
            frames[0][7] = new Rectangle(1615, 0, 90, 361);
            frames[0][8] = new Rectangle(1830, 0, 83, 361);
            frames[0][9] = new Rectangle(2066, 0, 83, 361);
            frames[0][10] = new Rectangle(2253, 0, 111, 361);
            frames[0][11] = new Rectangle(2410, 0, 197, 361);
            frames[0][12] = new Rectangle(2678, 0, 187, 361);
            frames[0][13] = new Rectangle(2958, 0, 109, 361);
            frames[0][14] = new Rectangle(3164, 0, 116, 361);
            frames[0][15] = new Rectangle(3345, 0, 214, 361);
            frames[0][16] = new Rectangle(3566, 0, 190, 361);
            frames[0][17] = new Rectangle(3763, 0, 210, 361);
            // Animation 1 holds 30 frames, 441 pixels high, spread over two rows; its first row
            // starts further left than animation 0, at x 10 instead of 63.
            frames[1] = new Rectangle[30];
            frames[1][0] = new Rectangle(10, 0, 103, 441);
            frames[1][1] = new Rectangle(227, 0, 113, 441);
            frames[1][2] = new Rectangle(465, 0, 95, 441);
            frames[1][3] = new Rectangle(698, 0, 96, 441);
            frames[1][4] = new Rectangle(914, 0, 90, 441);
            frames[1][5] = new Rectangle(1134, 0, 94, 441);
            frames[1][6] = new Rectangle(1356, 0, 77, 441);
            frames[1][7] = new Rectangle(1576, 0, 90, 441);
            frames[1][8] = new Rectangle(1792, 0, 83, 441);
            frames[1][9] = new Rectangle(2028, 0, 84, 441);
            frames[1][10] = new Rectangle(2250, 0, 85, 441);
            frames[1][11] = new Rectangle(2455, 0, 132, 441);
            frames[1][12] = new Rectangle(2667, 0, 183, 441);
            frames[1][13] = new Rectangle(2880, 0, 141, 441);
            frames[1][14] = new Rectangle(3108, 0, 142, 441);
            // Last frame of the first row, ending at x 3485 (3309 + 176).
            frames[1][15] = new Rectangle(3309, 0, 176, 441);
            // From index 16, frames wrap to a second row at y = 442, one pixel below the first
            // row's bottom edge (0 + 441).
            frames[1][16] = new Rectangle(30, 442, 178, 441);
            frames[1][17] = new Rectangle(276, 442, 144, 441);
            frames[1][18] = new Rectangle(478, 442, 149, 441);
            frames[1][19] = new Rectangle(673, 442, 206, 441);
            frames[1][20] = new Rectangle(920, 442, 148, 441);
            frames[1][21] = new Rectangle(1125, 442, 194, 441);
            frames[1][22] = new Rectangle(1380, 442, 220, 441);
            frames[1][23] = new Rectangle(1589, 442, 167, 441);
            frames[1][24] = new Rectangle(1844, 442, 92, 441);
            frames[1][25] = new Rectangle(2069, 442, 91, 441);
            frames[1][26] = new Rectangle(2267, 442, 127, 441);
            frames[1][27] = new Rectangle(2486, 442, 131, 441);
            frames[1][28] = new Rectangle(2735, 442, 96, 441);
            frames[1][29] = new Rectangle(2957, 442, 99, 441);

            // Here the origins outer array is created only after all frames are set; the same
            // ordering rule still applies, and it must exist before the inner arrays below are
            // stored in it.
            origins = new Vector2[numberOfAnimations][];
            // Its length matches frames[0], 18, because entry i belongs to frame i.
            origins[0] = new Vector2[18];
            // Origin y stays 318 throughout animation 0, which is 43 less than the frame height of
            // 361.
            origins[0][0] = new Vector2(46, 318);
            origins[0][1] = new Vector2(55, 318);
            origins[0][2] = new Vector2(38, 318);
            origins[0][3] = new Vector2(36, 318);
            origins[0][4] = new Vector2(35, 318);
            origins[0][5] = new Vector2(36, 318);
            origins[0][6] = new Vector2(34, 318);
            origins[0][7] = new Vector2(43, 318);
            origins[0][8] = new Vector2(47, 318);
            origins[0][9] = new Vector2(39, 318);
            origins[0][10] = new Vector2(66, 318);
            origins[0][11] = new Vector2(129, 318);
            origins[0][12] = new Vector2(92, 318);
            origins[0][13] = new Vector2(40, 318);
            origins[0][14] = new Vector2(53, 318);
            origins[0][15] = new Vector2(100, 318);
            origins[0][16] = new Vector2(93, 318);
            origins[0][17] = new Vector2(115, 318);
            // Matches the 30 entries of frames[1]. The first six x values equal those of animation
            // 0, later ones differ (35 against 34 at index 6), and y is 400 for the 441-pixel
            // frames.
            origins[1] = new Vector2[30];
            origins[1][0] = new Vector2(46, 400);
            origins[1][1] = new Vector2(55, 400);
            origins[1][2] = new Vector2(38, 400);
            origins[1][3] = new Vector2(36, 400);
            origins[1][4] = new Vector2(35, 400);
            origins[1][5] = new Vector2(36, 400);
            origins[1][6] = new Vector2(35, 400);
            origins[1][7] = new Vector2(43, 400);
            origins[1][8] = new Vector2(48, 400);
            origins[1][9] = new Vector2(40, 400);
            origins[1][10] = new Vector2(36, 400);
            origins[1][11] = new Vector2(50, 400);
            origins[1][12] = new Vector2(62, 400);
            origins[1][13] = new Vector2(79, 400);
            origins[1][14] = new Vector2(77, 400);
            origins[1][15] = new Vector2(94, 400);
            origins[1][16] = new Vector2(74, 400);
            origins[1][17] = new Vector2(57, 400);
            origins[1][18] = new Vector2(74, 400);
            origins[1][19] = new Vector2(102, 400);
            origins[1][20] = new Vector2(71, 400);
            origins[1][21] = new Vector2(91, 400);
            origins[1][22] = new Vector2(62, 400);
            origins[1][23] = new Vector2(80, 400);
            origins[1][24] = new Vector2(39, 400);
            origins[1][25] = new Vector2(47, 400);
            origins[1][26] = new Vector2(68, 400);
            origins[1][27] = new Vector2(64, 400);
            origins[1][28] = new Vector2(46, 400);
            origins[1][29] = new Vector2(46, 400);
        }
    }
}
