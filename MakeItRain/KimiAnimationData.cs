/*
 * Fills one character's sprite tables: a jagged array of source rectangles and a parallel jagged
 * array of origin points, both indexed as [animation][frame]. Animation 0 has 18 frames cut from a
 * single strip 355 pixels tall, and animation 1 has 30 frames spread over two rows 417 pixels
 * tall. Each frame rectangle has an origin at the same indices, so a frame added to one table
 * needs a matching entry in the other. The arrays come from AnimationData and are all filled in
 * the constructor.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace MakeItRain
{
    //*****************************************************************
    // Kimi test data.  Data is written this way just so it is easy to
    // change coordinates if ever I get an improved SpriteSheet
    //*****************************************************************
    class KimiAnimationData : AnimationData
    {
        /// <summary>
        /// Sets numberOfAnimations before allocating anything, because both outer arrays are sized
        /// from it; raising the count without filling the new slots leaves them null.
        /// </summary>
        public KimiAnimationData()
        {
            //Remember to change how many animations for this character in the constructor!!!
            numberOfAnimations = 2;

            // Only the outer arrays are sized here; each inner array is created below with its own
            // frame count.
            frames = new Rectangle[numberOfAnimations][];
            origins = new Vector2[numberOfAnimations][];

            //
            //Stationary Animation
            //
            frames[0] = new Rectangle[18];
            // Each X is written as a base column plus an offset, and C# reads integer literals
            // with leading zeros as plain decimal. So 0010 + 51 gives X = 61, and this first
            // rectangle is X 61, Y 0, 100 wide and 355 tall.
            frames[0][0] = new Rectangle(0010 + 51, 0000, 100, 355);
            frames[0][1] = new Rectangle(0211 + 60, 0000, 109, 355);
            frames[0][2] = new Rectangle(0449 + 52, 0000, 093, 355);
            frames[0][3] = new Rectangle(0676 + 51, 0000, 093, 355);
            frames[0][4] = new Rectangle(0886 + 50, 0000, 087, 355);
            frames[0][5] = new Rectangle(1102 + 47, 0000, 091, 355);
            frames[0][6] = new Rectangle(1314 + 51, 0000, 074, 355);
            frames[0][7] = new Rectangle(1512 + 66, 0000, 087, 355);
            frames[0][8] = new Rectangle(1706 + 81, 0000, 081, 355);
            frames[0][9] = new Rectangle(1935 + 81, 0000, 081, 355);
            frames[0][10] = new Rectangle(2134 + 64, 0000, 108, 355);
            frames[0][11] = new Rectangle(2285 + 66, 0000, 191, 355);
            frames[0][12] = new Rectangle(2495 + 88, 0000, 164, 355);
            frames[0][13] = new Rectangle(2815 + 39, 0000, 107, 355);
            frames[0][14] = new Rectangle(3013 + 47, 0000, 107, 355);
            frames[0][15] = new Rectangle(3182 + 74, 0000, 183, 355);
            frames[0][16] = new Rectangle(3374 + 80, 0000, 176, 355);
            frames[0][17] = new Rectangle(3557 + 92, 0000, 192, 355);  
          
            //
            //MOVE Animation!!!
            
            frames[1] = new Rectangle[30];
            // Y is written as 417 times a row number so the row can be changed directly; frames 0
            // to 15 use row 0, which gives Y = 0.
            frames[1][0] = new Rectangle(0013 + 02, 417 * 0, 100, 417);
            frames[1][1] = new Rectangle(0194 + 31, 417 * 0, 109, 417);
            frames[1][2] = new Rectangle(0449 + 06, 417 * 0, 093, 417);
            frames[1][3] = new Rectangle(0668 + 13, 417 * 0, 093, 417);
            frames[1][4] = new Rectangle(0889 + 01, 417 * 0, 087, 417);
            frames[1][5] = new Rectangle(1079 + 24, 417 * 0, 091, 417);
            frames[1][6] = new Rectangle(1300 + 18, 417 * 0, 075, 417);
            frames[1][7] = new Rectangle(1500 + 31, 417 * 0, 087, 417);
            frames[1][8] = new Rectangle(1705 + 35, 417 * 0, 081, 417);
            frames[1][9] = new Rectangle(1941 + 28, 417 * 0, 081, 417);
            frames[1][10] = new Rectangle(2182 + 02, 417 * 0, 082, 417);
            frames[1][11] = new Rectangle(2367 + 14, 417 * 0, 129, 417);
            frames[1][12] = new Rectangle(2538 + 49, 417 * 0, 178, 417);
            frames[1][13] = new Rectangle(2761 + 21, 417 * 0, 138, 417);
            frames[1][14] = new Rectangle(2984 + 19, 417 * 0, 138, 417);
            frames[1][15] = new Rectangle(3159 + 39, 417 * 0, 170, 417);
            // From frame 16 the rectangles move to row 1 (Y = 417), and X restarts near the left
            // edge: 0029 + 21 = 50.
            frames[1][16] = new Rectangle(0029 + 21, 417 * 1, 173, 417);
            frames[1][17] = new Rectangle(0262 + 26, 417 * 1, 139, 417);
            frames[1][18] = new Rectangle(0458 + 26, 417 * 1, 144, 417);
            frames[1][19] = new Rectangle(0649 + 23, 417 * 1, 200, 417);
            frames[1][20] = new Rectangle(0893 + 30, 417 * 1, 143, 417);
            frames[1][21] = new Rectangle(1084 + 37, 417 * 1, 186, 417);
            frames[1][22] = new Rectangle(1316 + 52, 417 * 1, 188, 417);
            frames[1][23] = new Rectangle(1504 + 60, 417 * 1, 162, 417);
            frames[1][24] = new Rectangle(1736 + 82, 417 * 1, 089, 417);
            frames[1][25] = new Rectangle(1948 + 88, 417 * 1, 088, 417);
            frames[1][26] = new Rectangle(2153 + 82, 417 * 1, 116, 417);
            frames[1][27] = new Rectangle(2367 + 77, 417 * 1, 122, 417);
            frames[1][28] = new Rectangle(2596 + 84, 417 * 1, 094, 417);
            frames[1][29] = new Rectangle(2806 + 89, 417 * 1, 096, 417);


            // The stationary origins all share Y = 309, which lies inside the 355-pixel frame
            // height. Only X changes per frame: for example 45 for the 100-wide frame 0 and 125
            // for the 191-wide frame 11.
            origins[0] = new Vector2[18];
            origins[0][0] = new Vector2(45, 309);
            origins[0][1] = new Vector2(54, 309);
            origins[0][2] = new Vector2(37, 309);
            origins[0][3] = new Vector2(35, 309);
            origins[0][4] = new Vector2(34, 309);
            origins[0][5] = new Vector2(35, 309);
            origins[0][6] = new Vector2(33, 309);
            origins[0][7] = new Vector2(42, 309);
            origins[0][8] = new Vector2(46, 309);
            origins[0][9] = new Vector2(39, 309);
            origins[0][10] = new Vector2(64, 309); //Idle
            origins[0][11] = new Vector2(125, 309);
            origins[0][12] = new Vector2(89, 309);
            origins[0][13] = new Vector2(39, 309); //idle
            origins[0][14] = new Vector2(47, 309);
            origins[0][15] = new Vector2(72, 309);
            origins[0][16] = new Vector2(82, 309);
            origins[0][17] = new Vector2(100, 309);

            // The move origins all use Y = 388 within the 417-pixel height. This array must keep
            // 30 entries to line up index for index with frames[1].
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
            origins[1][11] = new Vector2(50, 388); //Move
            origins[1][12] = new Vector2(61, 388);
            origins[1][13] = new Vector2(77, 388);
            origins[1][14] = new Vector2(75, 388);
            origins[1][15] = new Vector2(91, 388);
            origins[1][16] = new Vector2(72, 388);
            origins[1][17] = new Vector2(56, 388);
            origins[1][18] = new Vector2(71, 388);
            origins[1][19] = new Vector2(99, 388);
            origins[1][20] = new Vector2(69, 388);
            origins[1][21] = new Vector2(89, 388);
            origins[1][22] = new Vector2(61, 388);
            origins[1][23] = new Vector2(78, 388);
            origins[1][24] = new Vector2(37, 388);
            origins[1][25] = new Vector2(45, 388);
            origins[1][26] = new Vector2(58, 388);
            origins[1][27] = new Vector2(57, 388);
            origins[1][28] = new Vector2(45, 388);
            origins[1][29] = new Vector2(44, 388);
        }
    }
}
