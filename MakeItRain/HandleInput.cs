using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace MakeItRain
{
    /// <summary>
    /// Base for input sources. Subclasses decide what counts as a press in wasButtonPressed; the
    /// shared fields hold timing and menu-direction state.
    /// </summary>
    public abstract class HandleInput
    {
        protected GameTime gameTime;         //Time of the game for calculating button hold speed    
        public bool isConnected = false;     //Display Control Message on Xbox 
        
        //Menu Timing Stuff?
        protected float buttonHeldTime;      //How long has the buttons been held?
        protected float menuInputTime;       //Time spent between each input

        protected Buttons lastButtonPressed = Buttons.BigButton;
        /// <summary>
        /// None is the resting value for both old and current menu input until a direction is read.
        /// </summary>
        protected menuSelectDirections oldMenuInput = menuSelectDirections.None;
        protected menuSelectDirections currentMenuInput = menuSelectDirections.None;

        public abstract bool wasButtonPressed(Buttons button);

        public enum menuSelectDirections
        {
            Up,
            Down,
            Left,
            Right,

            UpLeft,
            UpRight,
            DownLeft,
            DownRight,

            None
        }

        public virtual void update(GameTime _gameTime, bool IsConnected) {
            gameTime = _gameTime;
            isConnected = IsConnected;            
        }

        /// <summary>
        /// Leaves isConnected unchanged, so it keeps the value from the last two-argument call.
        /// </summary>
        public virtual void update(GameTime _gameTime)
        {
            gameTime = _gameTime;
        }


    }
}
