using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Storage;
using DataTypes;


namespace MakeItRain
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public class Game1 : Microsoft.Xna.Framework.Game
    {
        public static GraphicsDeviceManager graphics;
        public SpriteBatch spriteBatch;
        public static List<GameState> gameStates = new List<GameState>();
        public static bool gameStateAdded = false;
        public static List<GameState> gameStatesToAdd = new List<GameState>();
        public static bool gameStateRemoved = false;
        public static List<GameState> gameStatesToRemove = new List<GameState>();
        public static IServiceProvider services;
        public static GraphicsDevice GDevice; //Used for accessing backbuffer for screenshots
        public static HandleInputOne xboxInput; //Keyboard, mouse and XBOX 360 input handle.
        public static bool SelectedInput = false; //press a to start
        public static bool asyncWait; //used to pause the game if a menu is waiting for a response
        public static bool upSellShown; //used only in demo mode to show upsell once. 

        private static bool deviceChangedPrompted = false; //used to display StorageDeviceMessage once

        public static Rectangle screenRect;
        public static Point screenCenterPoint;
        public static Vector2 screenCenterVector;
        public static SaveData saveData = new SaveData();


        public Game1()
        {
            graphics = new GraphicsDeviceManager(this);
            Content.RootDirectory = "Content";

            graphics.PreferredBackBufferWidth = 1280;
            graphics.PreferredBackBufferHeight = 720;

            screenRect = new Rectangle(0, 0, graphics.PreferredBackBufferWidth, graphics.PreferredBackBufferHeight);
            screenCenterPoint = new Point(graphics.PreferredBackBufferWidth / 2, graphics.PreferredBackBufferHeight / 2);
            screenCenterVector = new Vector2(screenCenterPoint.X, screenCenterPoint.Y);
        }

        /// <summary>
        /// Allows the game to perform any initialization it needs to before starting to run.
        /// This is where it can query for any required services and load any non-graphic
        /// related content.  Calling base.Initialize will enumerate through any components
        /// and initialize them as well.
        /// </summary>
        protected override void Initialize()
        {
            CommonContent.Content = Content;
            services = Services;
            xboxInput = new HandleInputOne(PlayerIndex.One);
            Components.Add(new GamerServicesComponent(this));
            base.Initialize();
        }


        /// <summary>
        /// LoadContent will be called once per game and is the place to load
        /// all of your content.
        /// </summary>
        protected override void LoadContent()
        {
            // Create a new SpriteBatch, which can be used to draw textures.

            //The attempt to get the backbuffer.
            this.spriteBatch = new SpriteBatch(GraphicsDevice);
            GDevice = GraphicsDevice;

            StorageDevice.DeviceChanged += new EventHandler<EventArgs>(StorageDevice_DeviceChanged);

            spriteBatch = new SpriteBatch(GraphicsDevice);

            CommonContent.LoadContent();
            GameStateManager.AddState(new StateLogo());
        }



        /// <summary>
        /// UnloadContent will be called once per game and is the place to unload
        /// all content.
        /// </summary>
        protected override void UnloadContent()
        {
        }

        static bool[] doUpdates;
        void StorageDevice_DeviceChanged(object sender, EventArgs e)
        {
            if (Saving.storageDevice != null && !Saving.storageDevice.IsConnected && !Saving.storageRemoved && !deviceChangedPrompted)
            { //storage device has disconnected while not already poping a dialog box.
                deviceChangedPrompted = true;
                doUpdates = new bool[gameStates.Count]; //store the updates and flips the flags to work with the menu
                for (int i = 0; i < gameStates.Count; i++)
                {
                    doUpdates[i] = gameStates[i].doUpdate;
                    gameStates[i].doUpdate = false;
                }
                Saving.storageRemoved = true;
                GameStateManager.AddState(new StatePopup("The selected storage device is unavailable. Unable to save progress going forward. \n\nOK - Continue playing WITHOUT saving  \n\nCANCEL - Exit Game", 35, true));
            }
        }

        public static void StorageDevice_DeviceChanged_Action(bool selection)
        {
            Saving.storageDevice = null;
            Saving.savesContainer = null; //clear the storage device so the next saving will have to attempt to find it.
            //true means to just continue on, false means exit the game.
            if (selection)
            {
                for (int i = 0; i < gameStates.Count - 1; i++)
                {
                    gameStates[i].doUpdate = doUpdates[i];
                }
            }
            else
                GameStateManager.RemoveAllStates();
            deviceChangedPrompted = false;
        }

        /// <summary>
        /// Allows the game to run logic such as updating the world,
        /// checking for collisions, gathering input, and playing audio.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        protected override void Update(GameTime gameTime)
        {
            if (xboxInput.getCurrentState() || !SelectedInput)
            {
                if (!Guide.IsVisible) //only update the game if we don't see the tray
                {
                    for (int i = gameStates.Count - 1; i >= 0; i--)
                    {
                        if (gameStates[i].doUpdate)
                        {
                            if (!Guide.IsVisible && !asyncWait)
                                gameStates[i].Update(gameTime); //update biggest number first
                        }
                    }
                                        
                }
            }

            #region Add and remove game states
            if (gameStateRemoved) //remove states from the list.  WE CAN'T REMOVE IF  DURING THE UPDATE CYCLE!
            {
                for (int i = gameStatesToRemove.Count - 1; i >= 0; i--)
                {
                    gameStates.Remove(gameStatesToRemove[i]);
                    gameStatesToRemove.RemoveAt(i);
                }
                GC.Collect();
                gameStateRemoved = false;
            }

            if (gameStateAdded) //add states to the list.
            {
                for (int i = gameStatesToAdd.Count - 1; i >= 0; i--)
                {
                    gameStates.Add(gameStatesToAdd[i]);
                    gameStatesToAdd.RemoveAt(i);
                }
                gameStateAdded = false;
            }
            #endregion

            if (gameStates.Count == 0)
            {
                if (Guide.IsTrialMode && !upSellShown)
                { //show upsell screen if Trial Mode
                    upSellShown = true;
                    GameStateManager.AddState(new StateUpsell(null));
                }
                else
                    this.Exit();
            }

            //Update the device state.  Has to be done before any input stuff so that we don't have to have a frame delay.
            xboxInput.update(gameTime);
            base.Update(gameTime);
        }

        /// <summary>
        /// This is called when the game should draw itself.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        protected override void Draw(GameTime gameTime)
        {
            GraphicsDevice.Clear(Color.Black);

            foreach (GameState state in gameStates)
            {
                if (state.doDraw)
                {
                    state.Draw(gameTime, spriteBatch);
                }
            }
            
            base.Draw(gameTime);
        }
    }
}
