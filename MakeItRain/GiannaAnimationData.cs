/*
 * Fills a fixed table of two animations for one character, putting literal values into the
 * inherited numberOfAnimations, frames and origins fields inside the constructor and doing no
 * other work. Each animation is a list of rectangles given as x, y, width and height. Each
 * rectangle is paired by index with the Vector2 at the same position in origins, so animation 0
 * has 18 of each and animation 1 has 30. Within one animation every frame has the same height and
 * every origin has the same y value, while widths and origin x values change from frame to frame.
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
    /// Subclass of AnimationData that adds no members of its own; all of its content is the data
    /// written by its constructor.
    /// </summary>
    class GiannaAnimationData : AnimationData
    {
        /// <summary>
        /// Order matters here. numberOfAnimations is set first because it sizes both outer arrays,
        /// and each inner array is created before its elements are assigned, since an indexed write
        /// into an unallocated inner array would hit null.
        /// </summary>
        public GiannaAnimationData()
        {
            // Only indices 0 and 1 are filled below, so raising this count alone would leave
            // frames[2] and origins[2] null.
            numberOfAnimations = 2;
            frames = new Rectangle[numberOfAnimations][];
            origins = new Vector2[numberOfAnimations][];

            // Animation 0 lies in one row at y = 0, with x growing with the index: frame 0 spans x
            // 61 to 161 (61 + 100), and frame 1 starts after it at 271.
            frames[0] = new Rectangle[18];
            frames[0][0] = new Rectangle(61, 0, 100, 360);
            frames[0][1] = new Rectangle(271, 0, 109, 360);
            frames[0][2] = new Rectangle(501, 0, 93, 360);
            frames[0][3] = new Rectangle(727, 0, 93, 360);
            frames[0][4] = new Rectangle(936, 0, 87, 360);
            frames[0][5] = new Rectangle(1149, 0, 91, 360);
            frames[0][6] = new Rectangle(1353, 0, 75, 360);
            frames[0][7] = new Rectangle(1566, 0, 87, 360);
            frames[0][8] = new Rectangle(1775, 0, 81, 360);
            frames[0][9] = new Rectangle(2004, 0, 81, 360);
            frames[0][10] = new Rectangle(2186, 0, 108, 360);
            // Widths vary widely, 191 here against 75 at frame 6, so the paired origin x varies
            // too (125 here, 34 at frame 6) rather than sitting at a fixed offset.
            frames[0][11] = new Rectangle(2339, 0, 191, 360);
            frames[0][12] = new Rectangle(2585, 0, 164, 360);
            frames[0][13] = new Rectangle(2857, 0, 106, 360);
            frames[0][14] = new Rectangle(3063, 0, 107, 360);
            frames[0][15] = new Rectangle(3259, 0, 183, 360);
            frames[0][16] = new Rectangle(3457, 0, 176, 360);
            frames[0][17] = new Rectangle(3652, 0, 192, 360);
            
            // Animation 1 has 30 frames, each 415 high, and they run across two rows.
            frames[1] = new Rectangle[30];
            frames[1][0] = new Rectangle(60, 0, 100, 415);
            frames[1][1] = new Rectangle(270, 0, 109, 415);
            frames[1][2] = new Rectangle(500, 0, 93, 415);
            frames[1][3] = new Rectangle(726, 0, 93, 415);
            frames[1][4] = new Rectangle(935, 0, 87, 415);
            frames[1][5] = new Rectangle(1148, 0, 91, 415);
            frames[1][6] = new Rectangle(1363, 0, 75, 415);
            frames[1][7] = new Rectangle(1576, 0, 87, 415);
            frames[1][8] = new Rectangle(1785, 0, 81, 415);
            frames[1][9] = new Rectangle(2014, 0, 81, 415);
            frames[1][10] = new Rectangle(2229, 0, 82, 415);
            frames[1][11] = new Rectangle(2426, 0, 129, 415);
            frames[1][12] = new Rectangle(2632, 0, 178, 415);
            frames[1][13] = new Rectangle(2824, 0, 138, 415);
            frames[1][14] = new Rectangle(3046, 0, 137, 415);
            frames[1][15] = new Rectangle(3240, 0, 171, 415);
            frames[1][16] = new Rectangle(3474, 0, 173, 415);
            frames[1][17] = new Rectangle(3712, 0, 140, 415);
            // From index 18 on, frames wrap to a second row at y = 417, two pixels below the first
            // row's bottom edge (0 + 415), and x restarts near the left at 29.
            frames[1][18] = new Rectangle(29, 417, 144, 415);
            frames[1][19] = new Rectangle(217, 417, 201, 415);
            frames[1][20] = new Rectangle(457, 417, 143, 415);
            frames[1][21] = new Rectangle(655, 417, 188, 415);
            frames[1][22] = new Rectangle(902, 417, 188, 415);
            frames[1][23] = new Rectangle(1098, 417, 162, 415);
            frames[1][24] = new Rectangle(1352, 417, 89, 415);
            frames[1][25] = new Rectangle(1569, 417, 89, 415);
            frames[1][26] = new Rectangle(1769, 417, 116, 415);
            frames[1][27] = new Rectangle(1978, 417, 122, 415);
            frames[1][28] = new Rectangle(2214, 417, 93, 415);
            frames[1][29] = new Rectangle(2429, 417, 96, 415);
            
            // Must have the same length as frames[0], 18, because entry i belongs to frame i of
            // the same animation.
            origins[0] = new Vector2[18];
            // Origin y is 308 for every frame of animation 0, which is 52 less than the frame
            // height of 360.
            origins[0][0] = new Vector2(45, 308);
            origins[0][1] = new Vector2(54, 308);
            origins[0][2] = new Vector2(37, 308);
            origins[0][3] = new Vector2(35, 308);
            origins[0][4] = new Vector2(34, 308);
            origins[0][5] = new Vector2(35, 308);
            origins[0][6] = new Vector2(34, 308);
            origins[0][7] = new Vector2(42, 308);
            origins[0][8] = new Vector2(46, 308);
            origins[0][9] = new Vector2(39, 308);
            origins[0][10] = new Vector2(65, 308);
            origins[0][11] = new Vector2(125, 308);
            origins[0][12] = new Vector2(89, 308);
            origins[0][13] = new Vector2(39, 308);
            origins[0][14] = new Vector2(46, 308);
            origins[0][15] = new Vector2(72, 308);
            origins[0][16] = new Vector2(81, 308);
            origins[0][17] = new Vector2(100, 308);
            
            // Same length as frames[1], 30. The first ten x values repeat those of animation 0,
            // while y changes to 388 to match the taller 415-pixel frames.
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
            origins[1][13] = new Vector2(77, 388);
            origins[1][14] = new Vector2(74, 388);
            origins[1][15] = new Vector2(91, 388);
            origins[1][16] = new Vector2(72, 388);
            origins[1][17] = new Vector2(56, 388);
            origins[1][18] = new Vector2(72, 388);
            origins[1][19] = new Vector2(99, 388);
            origins[1][20] = new Vector2(69, 388);
            origins[1][21] = new Vector2(89, 388);
            origins[1][22] = new Vector2(60, 388);
            origins[1][23] = new Vector2(78, 388);
            origins[1][24] = new Vector2(37, 388);
            origins[1][25] = new Vector2(46, 388);
            origins[1][26] = new Vector2(57, 388);
            origins[1][27] = new Vector2(57, 388);
            origins[1][28] = new Vector2(44, 388);
            origins[1][29] = new Vector2(44, 388);
        }
    }
}
