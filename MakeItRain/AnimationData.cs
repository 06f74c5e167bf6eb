using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace MakeItRain
{
    class AnimationData
    {
        public int numberOfAnimations;
        public Rectangle[][] frames;
        public Vector2[][] origins;
    }
}
