/*
 * Turns one player's gamepad and the keyboard into menu directions by keeping a current and a
 * previous snapshot of each device, so a fresh press can be told from a hold. Each frame
 * getCurrentState polls the devices, a menuSelections method is asked for a direction, and update
 * then adds the frame time to menuInputTime and copies the current snapshots into the old ones.
 * Every selection method tries directions in a fixed order and returns the first match. It records
 * that match in oldMenuInput and zeroes menuInputTime, which the check helpers use as a repeat
 * delay for held input.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;

namespace MakeItRain
{
    /// <summary>
    /// Reads the gamepad at playerIndex plus the shared keyboard; oldMenuInput, menuInputTime and
    /// gameTime come from HandleInput and carry the repeat-delay state between calls.
    /// </summary>
    public class HandleInputOne : HandleInput
    {
        /// <summary>
        /// Previous-frame snapshot; comparing it with curState is what lets wasButtonPressed report
        /// a button only on the frame it goes down.
        /// </summary>
        public GamePadState oldState;
        public GamePadState curState;
        /// <summary>
        /// Keyboard.GetState is not tied to playerIndex, so every instance reads the same keyboard.
        /// </summary>
        public KeyboardState keyState;
        public KeyboardState oldKeyState;
        public PlayerIndex playerIndex;
        public bool disconnected;
        /// <summary>
        /// Signed-in gamer whose PlayerIndex matches playerIndex, kept by getGamerInfo; null when
        /// no signed-in gamer has that index.
        /// </summary>
        public SignedInGamer gamer;
        /// <summary>
        /// Seconds menuInputTime must exceed before a held input repeats or a stick or diagonal
        /// selection fires; at 60 frames per second (about 0.0167 s each) roughly ten frames pass
        /// after a selection before the next.
        /// </summary>
        public float waitTime = .15f;
        /// <summary>
        /// Set true by getGamerInfo when it assigns a new or different gamer; nothing here clears
        /// it, so whoever reads it must reset it.
        /// </summary>
        public bool gamerUpdated;
        /// <summary>
        /// Stick deflection needed for a cardinal direction: above .65 for up or right, below -.65
        /// for down or left.
        /// </summary>
        float thumbValue = .65f;
        /// <summary>
        /// Both axes must pass this lower threshold for a diagonal; a stick at X 0.3, Y 0.7 clears
        /// it on both axes and reads as UpRight before the cardinal checks run.
        /// </summary>
        float diagonalThumbValue = .2f;
        bool gamePadSeen;   //has a gamepad been connected? Until then the keyboard keeps the game going

        /// <summary>
        /// Polls once and copies the fresh states into the old ones, so a button or key already
        /// held at construction is not reported as a new press on the first query.
        /// </summary>
        public HandleInputOne(PlayerIndex _playerIndex)
        {
            playerIndex = _playerIndex;
            getGamerInfo();
            getCurrentState();
            oldState = curState;
            oldKeyState = keyState;

        }
        /// <summary>
        /// Leaves playerIndex at its enum default and the snapshots at their defaults; nothing is
        /// polled until getCurrentState is called.
        /// </summary>
        public HandleInputOne()
        { }

        /// <summary>
        /// Scans the signed-in gamers for the one at playerIndex, replacing gamer only when none
        /// was held or the gamertag differs.
        /// </summary>
        public void getGamerInfo()
        {
            if (Gamer.SignedInGamers.Count > 0)
            {
                bool found = false;
                foreach (SignedInGamer g in Gamer.SignedInGamers)
                {
                    if (g.PlayerIndex == playerIndex)
                    {
                        found = true;
                        // A first match raises gamerUpdated; a match with the same gamertag leaves
                        // gamer and the flag as they were.
                        if (gamer == null)
                        {
                            gamer = g;
                            gamerUpdated = true;
                            break;
                        }
                        else
                        {
                            if (g.Gamertag != gamer.Gamertag)
                            {
                                gamer = g;
                                gamerUpdated = true;
                                break;
                            }
                            else if (g.Gamertag == gamer.Gamertag) break;
                        }
                    }
                }
                // No gamer at this index clears gamer without touching gamerUpdated.
                if (!found)
                    gamer = null;
            }
            else
                gamer = null;
        }

        /// <summary>
        /// Compares the held gamer with the one at playerIndex using ==; any exception from the
        /// lookup is treated as a mismatch and returns false.
        /// </summary>
        public bool CompareGamerInfo()
        {
            try
            {
                if (gamer == Gamer.SignedInGamers[playerIndex])
                    return true;
                else
                    return false;
            }
            catch (Exception) { return false; }
        }


        /// <summary>
        /// True only on the frame the button goes from up in oldState to down in curState; after
        /// update copies the states, the same hold returns false.
        /// </summary>
        public override bool wasButtonPressed(Buttons button)
        {
            return (curState.IsButtonDown(button) && oldState.IsButtonUp(button));

        }

        /// <summary>
        /// Keyboard form of the same edge test, using the two keyboard snapshots.
        /// </summary>
        public bool wasButtonPressed(Keys button)
        {
            return (keyState.IsKeyDown(button) && oldKeyState.IsKeyUp(button));

        }

        /// <summary>
        /// D-pad only: passing 0 for both stick values makes the stick branches of the helpers
        /// false, since 0 is neither above .65 nor below -.65, leaving d-pad presses and held
        /// repeats. Every call passes Keys.BrowserFavorites as the key, so that key also counts.
        /// </summary>
        public menuSelectDirections menuSelectionsDPad()
        {
            if (checkMenuDirection(0, 0, Buttons.DPadUp, Keys.BrowserFavorites, menuSelectDirections.Up))
            {
                oldMenuInput = menuSelectDirections.Up;
                menuInputTime = 0;
                return menuSelectDirections.Up;
            }

            if (checkMenuDirectionNegative(0, 0, Buttons.DPadDown, Keys.BrowserFavorites, menuSelectDirections.Down))
            {
                oldMenuInput = menuSelectDirections.Down;
                menuInputTime = 0;
                return menuSelectDirections.Down;
            }

            if (checkMenuDirection(0, 0, Buttons.DPadRight, Keys.BrowserFavorites, menuSelectDirections.Right))
            {
                oldMenuInput = menuSelectDirections.Right;
                menuInputTime = 0;
                return menuSelectDirections.Right;
            }

            if (checkMenuDirectionNegative(0, 0, Buttons.DPadLeft, Keys.BrowserFavorites, menuSelectDirections.Left))
            {
                oldMenuInput = menuSelectDirections.Left;
                menuInputTime = 0;
                return menuSelectDirections.Left;
            }
            return menuSelectDirections.None;
        }

        /// <summary>
        /// Left stick, d-pad and arrow keys together; vertical is tested before horizontal, so a
        /// stick at X 0.9, Y 0.8 returns Up.
        /// </summary>
        public menuSelectDirections menuSelections()
        {

            // Saving the direction and zeroing the timer is what lets the helper's held-repeat
            // branch fire for this direction again once waitTime has passed.
            if (checkMenuDirection(curState.ThumbSticks.Left.Y, oldState.ThumbSticks.Left.Y, Buttons.DPadUp, Keys.Up, menuSelectDirections.Up))
            {
                oldMenuInput = menuSelectDirections.Up;
                menuInputTime = 0;
                return menuSelectDirections.Up;
            }

            if (checkMenuDirectionNegative(curState.ThumbSticks.Left.Y, oldState.ThumbSticks.Left.Y, Buttons.DPadDown, Keys.Down, menuSelectDirections.Down))
            {
                oldMenuInput = menuSelectDirections.Down;
                menuInputTime = 0;
                return menuSelectDirections.Down;
            }


            if (checkMenuDirection(curState.ThumbSticks.Left.X, oldState.ThumbSticks.Left.X, Buttons.DPadRight, Keys.Right, menuSelectDirections.Right))
            {
                oldMenuInput = menuSelectDirections.Right;
                menuInputTime = 0;
                return menuSelectDirections.Right;
            }

            if (checkMenuDirectionNegative(curState.ThumbSticks.Left.X, oldState.ThumbSticks.Left.X, Buttons.DPadLeft, Keys.Left, menuSelectDirections.Left))
            {
                oldMenuInput = menuSelectDirections.Left;
                menuInputTime = 0;
                return menuSelectDirections.Left;
            }
            return menuSelectDirections.None;

        }

        /// <summary>
        /// Left stick with diagonals: the four diagonals are tried first with the low .2 threshold,
        /// then the cardinals through the key-only helpers, so the d-pad plays no part here.
        /// </summary>
        public menuSelectDirections menuSelectionsLeft()
        {

            // First clause: both axes past .2 and not easing back toward centre (old Y at most
            // current Y, old X at least current X). Second clause: an UpLeft hold keeps repeating.
            // Both need the timer past waitTime, so a diagonal never fires on the same frame as
            // the previous selection. Example: X -0.3, Y 0.7, steady and with the timer at .2
            // returns UpLeft.
            if (curState.ThumbSticks.Left.Y > diagonalThumbValue && oldState.ThumbSticks.Left.Y <= curState.ThumbSticks.Left.Y && curState.ThumbSticks.Left.X < -diagonalThumbValue && oldState.ThumbSticks.Left.X >= curState.ThumbSticks.Left.X  && menuInputTime > waitTime
            || curState.ThumbSticks.Left.Y > diagonalThumbValue && curState.ThumbSticks.Left.X < -diagonalThumbValue && oldMenuInput == menuSelectDirections.UpLeft && menuInputTime > waitTime)
            {
                oldMenuInput = menuSelectDirections.UpLeft;
                menuInputTime = 0;
                return menuSelectDirections.UpLeft;
            }

            if (curState.ThumbSticks.Left.Y > diagonalThumbValue && oldState.ThumbSticks.Left.Y <= curState.ThumbSticks.Left.Y && curState.ThumbSticks.Left.X > diagonalThumbValue && oldState.ThumbSticks.Left.X <= curState.ThumbSticks.Left.X && menuInputTime > waitTime
                || curState.ThumbSticks.Left.Y > diagonalThumbValue && curState.ThumbSticks.Left.X > diagonalThumbValue && oldMenuInput == menuSelectDirections.UpRight && menuInputTime > waitTime)
            {
                oldMenuInput = menuSelectDirections.UpRight;
                menuInputTime = 0;
                return menuSelectDirections.UpRight;
            }

            if (curState.ThumbSticks.Left.Y < -diagonalThumbValue && oldState.ThumbSticks.Left.Y >= curState.ThumbSticks.Left.Y && curState.ThumbSticks.Left.X < -diagonalThumbValue && oldState.ThumbSticks.Left.X >= curState.ThumbSticks.Left.X && menuInputTime > waitTime
            || curState.ThumbSticks.Left.Y < -diagonalThumbValue && curState.ThumbSticks.Left.X < -diagonalThumbValue && oldMenuInput == menuSelectDirections.DownLeft && menuInputTime > waitTime)
            {
                oldMenuInput = menuSelectDirections.DownLeft;
                menuInputTime = 0;
                return menuSelectDirections.DownLeft;
            }

            if (curState.ThumbSticks.Left.Y < -diagonalThumbValue && oldState.ThumbSticks.Left.Y >= curState.ThumbSticks.Left.Y && curState.ThumbSticks.Left.X > diagonalThumbValue && oldState.ThumbSticks.Left.X <= curState.ThumbSticks.Left.X && menuInputTime > waitTime
                || curState.ThumbSticks.Left.Y < -diagonalThumbValue && curState.ThumbSticks.Left.X > diagonalThumbValue && oldMenuInput == menuSelectDirections.DownRight && menuInputTime > waitTime)
            {
                oldMenuInput = menuSelectDirections.DownRight;
                menuInputTime = 0;
                return menuSelectDirections.DownRight;
            }

            // Reached only when no diagonal matched. With X 0.1 and Y 0.8, X fails the .2 test, so
            // Up is chosen here if the timer has passed.
            if (checkMenuDirection(curState.ThumbSticks.Left.Y, oldState.ThumbSticks.Left.Y, Keys.Up, menuSelectDirections.Up))
            {
                oldMenuInput = menuSelectDirections.Up;
                menuInputTime = 0;
                return menuSelectDirections.Up;
            }

            if (checkMenuDirectionNegative(curState.ThumbSticks.Left.Y, oldState.ThumbSticks.Left.Y, Keys.Down, menuSelectDirections.Down))
            {
                oldMenuInput = menuSelectDirections.Down;
                menuInputTime = 0;
                return menuSelectDirections.Down;
            }


            if (checkMenuDirection(curState.ThumbSticks.Left.X, oldState.ThumbSticks.Left.X, Keys.Right, menuSelectDirections.Right))
            {
                oldMenuInput = menuSelectDirections.Right;
                menuInputTime = 0;
                return menuSelectDirections.Right;
            }

            if (checkMenuDirectionNegative(curState.ThumbSticks.Left.X, oldState.ThumbSticks.Left.X, Keys.Left, menuSelectDirections.Left))
            {
                oldMenuInput = menuSelectDirections.Left;
                menuInputTime = 0;
                return menuSelectDirections.Left;
            }
            return menuSelectDirections.None;

        }

        /// <summary>
        /// Same order as menuSelectionsLeft, but for a given direction vector with no previous
        /// value. Each diagonal fires whenever both components pass .2 and the timer has passed
        /// waitTime, whatever oldMenuInput holds.
        /// </summary>
        public menuSelectDirections menuSelectionsMouse(Vector2 dir)
        {

            if (dir.Y > diagonalThumbValue && dir.X < -diagonalThumbValue && menuInputTime > waitTime
                || dir.Y > diagonalThumbValue && dir.X < -diagonalThumbValue && oldMenuInput == menuSelectDirections.UpLeft && menuInputTime > waitTime)
            {
                oldMenuInput = menuSelectDirections.UpLeft;
                menuInputTime = 0;
                return menuSelectDirections.UpLeft;
            }

            if (dir.Y > diagonalThumbValue  && dir.X > diagonalThumbValue && menuInputTime > waitTime
                || dir.Y > diagonalThumbValue && dir.X > diagonalThumbValue && oldMenuInput == menuSelectDirections.UpRight && menuInputTime > waitTime)
            {
                oldMenuInput = menuSelectDirections.UpRight;
                menuInputTime = 0;
                return menuSelectDirections.UpRight;
            }

            if (dir.Y < -diagonalThumbValue   && dir.X < -diagonalThumbValue && menuInputTime > waitTime
                || dir.Y < -diagonalThumbValue && dir.X < -diagonalThumbValue && oldMenuInput == menuSelectDirections.DownLeft && menuInputTime > waitTime)
            {
                oldMenuInput = menuSelectDirections.DownLeft;
                menuInputTime = 0;
                return menuSelectDirections.DownLeft;
            }

            if (dir.Y < -diagonalThumbValue && dir.X > diagonalThumbValue && menuInputTime > waitTime
                || dir.Y < -diagonalThumbValue && dir.X > diagonalThumbValue && oldMenuInput == menuSelectDirections.DownRight && menuInputTime > waitTime)
            {
                oldMenuInput = menuSelectDirections.DownRight;
                menuInputTime = 0;
                return menuSelectDirections.DownRight;
            }


            // With 0 as the old value, old <= current holds whenever the component is above .65
            // (and old >= current whenever it is below -.65), so a component past the threshold
            // selects as soon as the timer allows. The arrow keys are still read through the key
            // overloads.
            if (checkMenuDirection(dir.Y, 0, Keys.Up, menuSelectDirections.Up))
            {
                oldMenuInput = menuSelectDirections.Up;
                menuInputTime = 0;
                return menuSelectDirections.Up;
            }

            if (checkMenuDirectionNegative(dir.Y, 0, Keys.Down, menuSelectDirections.Down))
            {
                oldMenuInput = menuSelectDirections.Down;
                menuInputTime = 0;
                return menuSelectDirections.Down;
            }

            if (checkMenuDirection(dir.X, 0, Keys.Right, menuSelectDirections.Right))
            {
                oldMenuInput = menuSelectDirections.Right;
                menuInputTime = 0;
                return menuSelectDirections.Right;
            }

            if (checkMenuDirectionNegative(dir.X, 0, Keys.Left, menuSelectDirections.Left))
            {
                oldMenuInput = menuSelectDirections.Left;
                menuInputTime = 0;
                return menuSelectDirections.Left;
            }
            return menuSelectDirections.None;

        }



        /// <summary>
        /// Right stick only: diagonals as in menuSelectionsLeft, then cardinals through the helpers
        /// that read no buttons or keys.
        /// </summary>
        public menuSelectDirections menuSelectionsRight()
        {

            if (curState.ThumbSticks.Right.Y > diagonalThumbValue && oldState.ThumbSticks.Right.Y <= curState.ThumbSticks.Right.Y && curState.ThumbSticks.Right.X < -diagonalThumbValue && oldState.ThumbSticks.Right.X >= curState.ThumbSticks.Right.X && menuInputTime > waitTime
            || curState.ThumbSticks.Right.Y > diagonalThumbValue && curState.ThumbSticks.Right.X < -diagonalThumbValue && oldMenuInput == menuSelectDirections.UpLeft && menuInputTime > waitTime)
            {
                oldMenuInput = menuSelectDirections.UpLeft;
                menuInputTime = 0;
                return menuSelectDirections.UpLeft;
            }

            if (curState.ThumbSticks.Right.Y > diagonalThumbValue && oldState.ThumbSticks.Right.Y <= curState.ThumbSticks.Right.Y && curState.ThumbSticks.Right.X > diagonalThumbValue && oldState.ThumbSticks.Right.X <= curState.ThumbSticks.Right.X && menuInputTime > waitTime
                || curState.ThumbSticks.Right.Y > diagonalThumbValue && curState.ThumbSticks.Right.X > diagonalThumbValue && oldMenuInput == menuSelectDirections.UpRight && menuInputTime > waitTime)
            {
                oldMenuInput = menuSelectDirections.UpRight;
                menuInputTime = 0;
                return menuSelectDirections.UpRight;
            }

            if (curState.ThumbSticks.Right.Y < -diagonalThumbValue && oldState.ThumbSticks.Right.Y >= curState.ThumbSticks.Right.Y && curState.ThumbSticks.Right.X < -diagonalThumbValue && oldState.ThumbSticks.Right.X >= curState.ThumbSticks.Right.X && menuInputTime > waitTime
            || curState.ThumbSticks.Right.Y < -diagonalThumbValue && curState.ThumbSticks.Right.X < -diagonalThumbValue && oldMenuInput == menuSelectDirections.DownLeft && menuInputTime > waitTime)
            {
                oldMenuInput = menuSelectDirections.DownLeft;
                menuInputTime = 0;
                return menuSelectDirections.DownLeft;
            }

            if (curState.ThumbSticks.Right.Y < -diagonalThumbValue && oldState.ThumbSticks.Right.Y >= curState.ThumbSticks.Right.Y && curState.ThumbSticks.Right.X > diagonalThumbValue && oldState.ThumbSticks.Right.X <= curState.ThumbSticks.Right.X && menuInputTime > waitTime
                || curState.ThumbSticks.Right.Y < -diagonalThumbValue && curState.ThumbSticks.Right.X > diagonalThumbValue && oldMenuInput == menuSelectDirections.DownRight && menuInputTime > waitTime)
            {
                oldMenuInput = menuSelectDirections.DownRight;
                menuInputTime = 0;
                return menuSelectDirections.DownRight;
            }


            // Cardinal tests need .65 on one axis; a stick at X 0.5, Y 0.7 already matched UpRight
            // above.
            if (checkMenuDirectionRight(curState.ThumbSticks.Right.Y, oldState.ThumbSticks.Right.Y, menuSelectDirections.Up))
            {
                oldMenuInput = menuSelectDirections.Up;
                menuInputTime = 0;
                return menuSelectDirections.Up;
            }

            if (checkMenuDirectionNegativeRight(curState.ThumbSticks.Right.Y, oldState.ThumbSticks.Right.Y, menuSelectDirections.Down))
            {
                oldMenuInput = menuSelectDirections.Down;
                menuInputTime = 0;
                return menuSelectDirections.Down;
            }


            if (checkMenuDirectionRight(curState.ThumbSticks.Right.X, oldState.ThumbSticks.Right.X, menuSelectDirections.Right))
            {
                oldMenuInput = menuSelectDirections.Right;
                menuInputTime = 0;
                return menuSelectDirections.Right;
            }

            if (checkMenuDirectionNegativeRight(curState.ThumbSticks.Right.X, oldState.ThumbSticks.Right.X, menuSelectDirections.Left))
            {
                oldMenuInput = menuSelectDirections.Left;
                menuInputTime = 0;
                return menuSelectDirections.Left;
            }
            return menuSelectDirections.None;

        }

        /// <summary>
        /// Three ways to accept a positive direction. First, the stick is past .65 and not easing
        /// back, once the timer has passed. Second, the button or key has a fresh edge, which
        /// ignores the timer. Third, stick, button or key is held, this direction was the last one
        /// chosen, and the timer has passed. The third is what makes a held d-pad repeat every
        /// waitTime.
        /// </summary>
        bool checkMenuDirection(float curTSValue, float oldTSValue, Buttons button, Keys key, menuSelectDirections menuDir)
        {
            if (curTSValue > thumbValue && oldTSValue <= curTSValue && menuInputTime > waitTime)
                return true;
            else if (wasButtonPressed(button) || wasButtonPressed(key))
                return true;
            else if ((curTSValue > thumbValue || curState.IsButtonDown(button) ||
                         keyState.IsKeyDown(key)) && oldMenuInput == menuDir && menuInputTime > waitTime)
                return true;
            return false;

        }
        /// <summary>
        /// Same rules as the five-argument form without a gamepad button.
        /// </summary>
        bool checkMenuDirection(float curTSValue, float oldTSValue, Keys key, menuSelectDirections menuDir)
        {
            if (curTSValue > thumbValue && oldTSValue <= curTSValue && menuInputTime > waitTime)
                return true;
            else if (wasButtonPressed(key))
                return true;
            else if ((curTSValue > thumbValue ||
                         keyState.IsKeyDown(key)) && oldMenuInput == menuDir && menuInputTime > waitTime)
                return true;
            return false;

        }


        /// <summary>
        /// Both values must be above .65 together. Either both are still rising or steady, or the
        /// direction was already chosen; the timer must have passed in either case.
        /// </summary>
        bool checkMenuDirectionRightDiagonal(float curTSValue, float curTSValue2, float oldTSValue, float oldTSValue2, menuSelectDirections menuDir)
        {
            if (curTSValue > thumbValue && oldTSValue <= curTSValue && curTSValue2 > thumbValue && oldTSValue2 <= curTSValue2 && menuInputTime > waitTime)
                return true;
            else if (curTSValue > thumbValue && curTSValue2 > thumbValue &&
                          oldMenuInput == menuDir && menuInputTime > waitTime)
                return true;
            return false;

        }

        /// <summary>
        /// Right-stick cardinal test: the stick branch and the held-repeat branch only, with no
        /// edge case, so even a first flick waits for the timer.
        /// </summary>
        bool checkMenuDirectionRight(float curTSValue, float oldTSValue, menuSelectDirections menuDir)
        {
            if (curTSValue > thumbValue && oldTSValue <= curTSValue && menuInputTime > waitTime)
                return true;
            else if (curTSValue > thumbValue &&
                                  oldMenuInput == menuDir && menuInputTime > waitTime)
                return true;

            return false;

        }

        /// <summary>
        /// Mirror of checkMenuDirection for down and left: the stick must be below -.65 and not
        /// rising back toward centre.
        /// </summary>
        bool checkMenuDirectionNegative(float curTSValue, float oldTSValue, Buttons button, Keys key, menuSelectDirections menuDir)
        {
            if (curTSValue < -thumbValue && oldTSValue >= curTSValue && menuInputTime > waitTime)
                return true;
            else if (wasButtonPressed(button) || wasButtonPressed(key))
                return true;
            else if ((curTSValue < -thumbValue ||
                                  curState.IsButtonDown(button) ||
                                  keyState.IsKeyDown(key)) && oldMenuInput == menuDir && menuInputTime > waitTime)
                return true;

            return false;


        }

        /// <summary>
        /// Negative test without a gamepad button, used by the left-stick, key and mouse paths.
        /// </summary>
        bool checkMenuDirectionNegative(float curTSValue, float oldTSValue, Keys key, menuSelectDirections menuDir)
        {
            if (curTSValue < -thumbValue && oldTSValue >= curTSValue && menuInputTime > waitTime)
                return true;
            else if (wasButtonPressed(key))
                return true;
            else if ((curTSValue < -thumbValue ||
                                 keyState.IsKeyDown(key)) && oldMenuInput == menuDir && menuInputTime > waitTime)
                return true;

            return false;


        }



        /// <summary>
        /// Mirror of checkMenuDirectionRight for negative values.
        /// </summary>
        bool checkMenuDirectionNegativeRight(float curTSValue, float oldTSValue, menuSelectDirections menuDir)
        {
            if (curTSValue < -thumbValue && oldTSValue >= curTSValue && menuInputTime > waitTime)
                return true;
            else if (curTSValue < -thumbValue &&
                    oldMenuInput == menuDir && menuInputTime > waitTime)
                return true;

            return false;


        }

        /// <summary>
        /// Argument order here is current, old, current, old, unlike
        /// checkMenuDirectionRightDiagonal, which takes both current values first. Both values must
        /// be below -.65.
        /// </summary>
        bool checkMenuDirectionNegativeRightDiagonal(float curTSValue, float oldTSValue, float curTSValue2, float oldTSValue2, menuSelectDirections menuDir)
        {
            if (curTSValue < -thumbValue && oldTSValue >= curTSValue && curTSValue2 < -thumbValue && oldTSValue2 >= curTSValue2 && menuInputTime > waitTime)
                return true;
            else if (curTSValue < -thumbValue && curTSValue2 < -thumbValue &&
                    oldMenuInput == menuDir && menuInputTime > waitTime)
                return true;

            return false;


        }


        /// <summary>
        /// Polls the gamepad for playerIndex and the keyboard. Returns false only once a gamepad
        /// has been connected and is now missing; before any pad appears it returns true.
        /// </summary>
        public bool getCurrentState()
        {
            curState = GamePad.GetState(playerIndex);
            keyState = Keyboard.GetState();

            // Once set, gamePadSeen stays true, so a later disconnect is reported.
            gamePadSeen |= curState.IsConnected;
            return curState.IsConnected || !gamePadSeen;

        }

        /// <summary>
        /// Must come after this frame's queries: it copies current into old, so any query made
        /// after it, before the next poll, sees no edges. It also adds the frame time to the repeat
        /// timer.
        /// </summary>
        public override void update(GameTime _gameTime)
        {
            gameTime = _gameTime;
            menuInputTime += (float)gameTime.ElapsedGameTime.TotalSeconds;
            oldState = curState;
            oldKeyState = keyState;
        }

        /// <summary>
        /// Drops any pending edges without advancing menuInputTime, so input held now is not
        /// reported as a new press on the next query.
        /// </summary>
        public void Reset()
        {

            oldState = curState;
            oldKeyState = keyState;

        }
    }
}
