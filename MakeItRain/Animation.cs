using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;


namespace MakeItRain
{
    /// <summary>
    /// Plays frames from one texture in order, moving on by at most one frame per Update call once
    /// TimePerFrame has built up.
    /// </summary>
    class Animation
    {
        Texture2D texture;

        int frames; // how many frames we have 
        float TimePerFrame;// how long each frame is
        int frameWidth; // how wide each frame is
        public int currentFrame;//which frame we are on
        float currentTime;//current time
        
        AnimationType animationType;
        public bool reverse;

        bool paused;
        public float scale = 1;

        Rectangle[] frameLocs;
        Vector2[] origins;

        public bool nextAnimation;

        public enum AnimationType
        {
            Looping,
            SingleCyle,
            ReverseLoop
        }

        /// <summary>
        /// Makes an animation based on a sprite sheet's image.
        /// </summary>
        /// <param name="textureName">path to sprite sheet image</param>
        /// <param name="content"></param>
        /// <param name="_frames">how many frames are in the animation</param>
        /// <param name="FPS">How many frames (images) are shown in one seconds time</param>
        /// <param name="animType">if animation is to Loop or stop after one cycle</param>
        public Animation(string textureName, ContentManager content, int _frames, float FPS, AnimationType animType)
        {
            this.animationType = animType;
            texture = content.Load<Texture2D>(textureName);

            frames = _frames;
            // Integer division, so leftover pixels on the right are never drawn: a 1000 px sheet
            // with 3 frames gives 333 px frames. Zero frames throws.
            frameWidth = texture.Width / frames;
            // For example, 12 FPS gives about 0.083 s per frame. With an FPS of 0 this is
            // infinity, so the frame never changes.
            TimePerFrame = 1f / FPS;

            frameLocs = new Rectangle[_frames];
            origins = new Vector2[_frames];
            for (int i = 0; i < _frames; i++)
            {
                // The origin is the frame centre, so the draw location is where the frame's centre
                // lands, and scale and flip pivot around it.
                origins[i] = new Vector2(frameWidth * 0.5f, texture.Height * 0.5f);
                frameLocs[i] = new Rectangle(i * frameWidth, 0, frameWidth, texture.Height);
            }
        }
        public Animation(string textureName, ContentManager content, Rectangle[] fLocs, Vector2[] orgs, float FPS, AnimationType animType)
        {
            this.animationType = animType;
            texture = content.Load<Texture2D>(textureName);

            // orgs must have at least as many entries as fLocs, because Draw reads both at
            // currentFrame.
            frames = fLocs.Length;
            frameWidth = texture.Width / frames;
            TimePerFrame = 1f / FPS;

            frameLocs = fLocs;
            origins = orgs;
        }

        /// <summary>
        /// Update aniamtion
        /// </summary>
        /// <param name="elapsed">time since last update</param>
        public void Update(float elapsed)
        {
            if (!paused)
            {
                currentTime += elapsed;
                if (currentTime >= TimePerFrame)
                {
                    // Looping and SingleCyle play forward only; ReverseLoop runs back and forth.
                    if (this.animationType != AnimationType.ReverseLoop)
                    {
                        currentFrame++;
                        if (currentFrame == frames)
                        {
                            if (this.animationType == AnimationType.Looping)
                            {
                                currentFrame = 0;
                            }
                            else if (this.animationType == AnimationType.SingleCyle)
                            {
                                // Pause sets currentFrame back to 0, so the index never stays at
                                // frames and Draw stays in range. A finished single cycle rests on
                                // frame 0.
                                Pause();
                            }
                        }
                    }
                    else
                    {
                        // With 4 frames the order is 0,1,2,3,2,1,0,1,2... Each end frame is shown
                        // only once. This needs at least two frames, or frames - 2 is out of
                        // range.
                        if (reverse)
                        {
                            currentFrame--;
                            if (currentFrame < 0)
                            {
                                currentFrame = 1;
                                reverse = false;
                                // Set once per full back-and-forth cycle. This class never clears
                                // it, so the caller must reset it.
                                nextAnimation = true;
                            }
                        }
                        else
                        {
                            currentFrame++;
                            if (currentFrame == frames)
                            {
                                currentFrame = frames - 2;
                                reverse = true;
                            }
                        }
                    }
                    // The surplus time is dropped rather than carried over. With 0.1 s per frame,
                    // an elapsed of 0.25 advances one frame and loses 0.15 s.
                    currentTime = 0;
                }
            }
        }
        /// <summary>
        /// Resets animation to frame 0
        /// </summary>
        public void Reset()
        {
            currentFrame = 0;
            currentTime = 0;
            paused = false;
        }
        /// <summary>
        /// Pauses animation and resets to frame zero
        /// </summary>
        public void Pause()
        {
            currentFrame = 0;
            currentTime = 0;
            paused = true;
        }
        /// <summary>
        /// Starts or returns an animation from a paused state
        /// </summary>
        public void Play()
        {
            paused = false;
        }
        /// <summary>
        /// Draws the animation at it's current frame with no color
        /// </summary>
        /// <param name="spriteBatch">The spritebatch the animation is being drawn in</param>
        /// <param name="location">the drawing location</param>
        /// <param name="spriteEffect">flips the image if desired</param>
        /// <param name="depth">depth is which (drawn) layer object is on: 0-1</param>
        public void Draw(SpriteBatch spriteBatch, Vector2 location, SpriteEffects spriteEffect, float depth)
        {
            // currentFrame is public; it must stay between 0 and frames - 1, or both array lookups
            // throw.
            spriteBatch.Draw(texture, location, new Rectangle?(frameLocs[currentFrame]), Color.White, 0, origins[currentFrame] , scale, spriteEffect, depth);
        }
        /// <summary>
        /// Draws the animation at it's current frame with specified color
        /// </summary>
        /// <param name="spriteBatch">The spritebatch the animation is being drawn in</param>
        /// <param name="location">the drawing location</param>
        /// <param name="spriteEffect">flips the image if desired</param>
        /// <param name="depth">depth is which (drawn) layer object is on: 0-1</param>
        public void Draw(SpriteBatch spriteBatch, Vector2 location, Color color, SpriteEffects spriteEffect, float depth)
        {
            spriteBatch.Draw(texture, location, new Rectangle?(frameLocs[currentFrame]), color, 0, origins[currentFrame], scale, spriteEffect, depth);
        }
    }
}
