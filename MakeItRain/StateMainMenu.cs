/*
 * Runs the title menu in two phases. Until an input is claimed, Update polls for Start, A or
 * Enter, and Draw shows a pulsing press-start prompt. After that, when not in trial mode, Update
 * first gets storage and then loads high scores, one step per frame, and only then handles menu
 * navigation; Draw shows the four options with the selected one pulsing. selectedOption's integer
 * value indexes menuImages directly, so the MenuOptions order must match the image order loaded in
 * the constructor.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using System.Resources;
using System.IO.IsolatedStorage;
using System.Xml.Serialization;



namespace MakeItRain
{
    class StateMainMenu : GameState
    {

        Texture2D pressStart;
        Vector2 pressStartOrigin;
        Texture2D background;

        Texture2D[] menuImages;
        Vector2[] menuImagesOrigins;

        int selectedItem = 0;

        /// <summary>
        /// Update keeps this between Start and Exit, and its integer value picks which image Draw
        /// highlights.
        /// </summary>
        MenuOptions selectedOption = MenuOptions.Start;

        /// <summary>
        /// Set when input is claimed in full mode while storage is not ready. It makes later frames
        /// keep calling StartGetStorageDevice until storage is ready.
        /// </summary>
        bool startStorage = false;
        /// <summary>
        /// Guards LoadHighScore so it runs once per menu instance.
        /// </summary>
        bool dataLoaded = false;

        public StateMainMenu() : base()
        {
            SetupContentManager();

            background = Content.Load<Texture2D>(@"Screens\introscreen");

            // Press Start Button
            pressStart = Content.Load<Texture2D>(@"options\pressstart");
            pressStartOrigin = new Vector2(pressStart.Width * 0.5f, pressStart.Height * 0.5f);

            // Menu Options
            menuImages = new Texture2D[4];
            menuImages[0] = Content.Load<Texture2D>(@"options\start");
            menuImages[1] = Content.Load<Texture2D>(@"options\howtoplay");
            menuImages[2] = Content.Load<Texture2D>(@"options\highrollersbutton");
            menuImages[3] = Content.Load<Texture2D>(@"options\Exit");

            
            // Each origin is its image's center, so the positions used in Draw are the centers of
            // the options.
            menuImagesOrigins = new Vector2[4];
            menuImagesOrigins[0] = new Vector2(menuImages[0].Width * 0.5f, menuImages[0].Height * 0.5f);
            menuImagesOrigins[1] = new Vector2(menuImages[1].Width * 0.5f, menuImages[1].Height * 0.5f);
            menuImagesOrigins[2] = new Vector2(menuImages[2].Width * 0.5f, menuImages[2].Height * 0.5f);
            menuImagesOrigins[3] = new Vector2(menuImages[3].Width * 0.5f, menuImages[3].Height * 0.5f);

        }

        public override void Update(GameTime gameTime)
        {

            if (!Game1.SelectedInput)
            {
                for (int i = 0; i < 4; i++)
                {

                    // && binds tighter than ||, so Enter on the keyboard matches on its own, and
                    // does so at i = 0, claiming PlayerIndex.One. A gamepad matches only when it
                    // is connected and holding Start or A.
                    if (GamePad.GetState((PlayerIndex)i).IsConnected && 
                        (GamePad.GetState((PlayerIndex)i).IsButtonDown(Buttons.Start) || GamePad.GetState((PlayerIndex)i).IsButtonDown(Buttons.A)) ||
                        Game1.xboxInput.keyState.IsKeyDown(Keys.Enter))
                    {
                        Game1.xboxInput.playerIndex = (PlayerIndex)i;
                        Game1.SelectedInput = true;

                        if (!Guide.IsTrialMode && !Saving.storageReady && !startStorage)
                        {
                            startStorage = true;
                        }
                        // Returning stops the loop at the first match, so lower player indexes
                        // take priority.
                        return;
                    }
                }
            }
            else
            {
                // if leader board not loaded, start the storage and read the data.
                if (!Guide.IsTrialMode && startStorage && !Saving.storageReady)
                {
                    // Called every frame until Saving.storageReady becomes true; menu input is
                    // ignored meanwhile.
                    Saving.StartGetStorageDevice(false);
                }
                else if (!Guide.IsTrialMode && !dataLoaded)
                {
                    // Reached once storage is ready, or when startStorage was never set.
                    // dataLoaded limits this to one call, and the menu responds to input from the
                    // next frame.
                    Saving.LoadHighScore();
                    dataLoaded = true;
                }
                else
                {
                    // Up and Down move one step within Start to Exit; menuImages.Length - 1 is 3,
                    // the value of Exit. A click plays only when the selection actually moves.
                    HandleInput.menuSelectDirections direction = Game1.xboxInput.menuSelections();
                    if (direction == HandleInput.menuSelectDirections.Up && selectedOption > MenuOptions.Start)
                    {
                        CommonContent.playClick();
                        selectedOption--;
                    }
                    else if (direction == HandleInput.menuSelectDirections.Down && selectedOption < (MenuOptions)menuImages.Length - 1)
                    {
                        CommonContent.playClick();
                        selectedOption++;
                    }
                    else if (Game1.xboxInput.wasButtonPressed(Buttons.A) || Game1.xboxInput.wasButtonPressed(Keys.Enter))
                    {
                        switch (selectedOption)
                        {
                            case MenuOptions.Start:
                                GameStateManager.RemoveAllStates();
                                GameStateManager.AddState(new StateSelectDancer());
                                break;
                            case MenuOptions.HowToPlay:
                                // HowToPlay and HighRollers keep this state on the stack, stop its
                                // drawing and updating, and pass it to the new state.
                                doDraw = false;
                                doUpdate = false;
                                GameStateManager.AddState(new StateHowToPlay(this));
                                break;
                            case MenuOptions.HighRollers:
                                if (Guide.IsTrialMode)
                                {
                                    // In trial mode only updating stops while the popup shows, and
                                    // EnableState is added to popupAction before the popup is
                                    // created.
                                    doUpdate = false;
                                    popupAction += EnableState;
                                    CreatePopupMessage("This feature is only available in the full game.", false);
                                }
                                else
                                {
                                    doDraw = false;
                                    doUpdate = false;
                                    GameStateManager.AddState(new StateHiScore(this));
                                }
                                break;
                            case MenuOptions.Exit:
                                GameStateManager.RemoveAllStates();
                                break;
                        }
                    }
                }
            }

        }

        public override void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            float colourmodifier;

            int spacing = 70;

            spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend);

            spriteBatch.Draw(background, Game1.screenRect, null, Color.White, 0f, Vector2.Zero, SpriteEffects.None, 1f);

            Color flashColour;

            //When not in the game, draw the flashing "Press start" message
            if (!Game1.SelectedInput)
            {
                
                // colourmodifier = 1 - (cos(t * 0.006) + 1) * 0.1 swings between 0.8 and 1.0 with
                // a period of about 1047 ms; at t = 0 it is 1 - 2 * 0.1 = 0.8. Alpha is reset to
                // 255 because multiplying a Color scales its alpha too.
                colourmodifier = 1 - (float)((Math.Cos(gameTime.TotalGameTime.TotalMilliseconds * 0.006) + 1) * 0.1f);
                flashColour = Color.White * colourmodifier;
                flashColour.A = 255;
                spriteBatch.Draw(pressStart, new Vector2(Game1.screenCenterVector.X, 650), null, flashColour, 0, pressStartOrigin, 0.8f, SpriteEffects.None, 0.2f);

            }
            else
            {
                // Flash Selection
                colourmodifier = 1 - (float)((Math.Cos(gameTime.TotalGameTime.TotalMilliseconds * 0.006) + 1) * 0.1f);

                // Display
                for (int i = 0; i < menuImages.Length; i++)
                {

                    // Unselected items are dark grey at 0.9 alpha.
                    Color menuItemColour = new Color(0.2f, 0.2f, 0.2f, 0.9f);
                    if (i == (int)selectedOption)
                    {
                        menuItemColour = Color.White * colourmodifier;
                        menuItemColour.A = 255;
                    }
                    // Items sit at x 1020 and y 280, 350, 420 and 490, spaced by 70, in front of
                    // the background at depth 1.
                    spriteBatch.Draw(menuImages[i], new Vector2(1020, 280 + (i * spacing)), null, menuItemColour, 0, menuImagesOrigins[i], 0.8f, SpriteEffects.None, 0.2f);
                }
            }

            spriteBatch.End();
        }

        private enum MenuOptions
        {
            Start,
            HowToPlay,
            HighRollers,
            Exit
        }
    }
}
