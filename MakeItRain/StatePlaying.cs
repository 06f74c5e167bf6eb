/*
 * Runs one timed round. A dancer cycles through her animations while single bills appear at random
 * spots near the bottom of the screen, each tagged with one of four face buttons. Update counts a
 * 60-second timer down and spawns a bill after a delay whenever none is waiting or the last one
 * was missed. It then moves thrown bills and checks input. A correct press throws a copy of the
 * bill at the dancer, adds its value to the score and raises the next bill's denomination; a wrong
 * press drops the next one back to the first. When time runs out, the round's totals are added to
 * the save data and a high-score state is pushed.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using System;
using System.Collections.Generic;

namespace MakeItRain
{
    class StatePlaying : GameState
    {
        Animation[] dancerAnimation;
        /// <summary>
        /// Index of the dancer animation now playing; Update advances it whenever that animation
        /// raises nextAnimation.
        /// </summary>
        int animationIndex;

        Texture2D dividerTex;
        
        Vector2 drawLoc;
        Rectangle stageDrawRect;

        /// <summary>
        /// Seconds remaining in the round, counted down by the frame's elapsed time.
        /// </summary>
        float timeLeft;

        Texture2D headerTex;
        Texture2D redXTex;

        int score;

        /// <summary>
        /// Point that thrown bills fly toward: 50 pixels left of and 200 above the screen centre.
        /// Within 10 pixels of it, a bill switches to falling.
        /// </summary>
        Vector2 moneyDestination;

        /// <summary>
        /// Bills already thrown and still in flight or falling. currentMoney is the one bill
        /// waiting for a press, or null when none is shown.
        /// </summary>
        List<Money> ActiveMoney = new List<Money>();
        Money currentMoney;

        /// <summary>
        /// Spawn delay bounds in tenths of a second. Random.Next excludes its upper bound, so
        /// delays are 0.8, 0.9, 1.0 or 1.1 seconds.
        /// </summary>
        int spawnTimeMin = 8;
        int spawnTimeMax = 12;
        float spawnTimer;

        Buttons[] buttons;

        Random random = new Random();

        /// <summary>
        /// Parallel arrays indexed by denomination slot 0 to 5. currentValue picks the slot for the
        /// next spawned bill, and the same slot indexes billsRained.
        /// </summary>
        Texture2D[] moneyTexs;
        int[] moneyValues;
        int currentValue;

        /// <summary>
        /// Set once the five-second countdown sound has started, so it starts only once.
        /// </summary>
        bool startCoundDownSound;

        int dancerIndex;

        /// <summary>
        /// True after a wrong press. The missed bill stays on screen with a red X, input is
        /// ignored, and a replacement spawns once the new delay runs out.
        /// </summary>
        bool wrongButtonPressed;

        public int[] billsRained = new int[6];

        /// <summary>
        /// Next thousand mark the score must reach. It starts at 0, so the first successful throw
        /// (any score is at least 0) only moves it to 1, without a sound.
        /// </summary>
        int curThousands;

        public StatePlaying(int _dancerIndex)
        {
            // Must run before any Content.Load call below, since Content stays null until this
            // creates it.
            SetupContentManager();

            headerTex = Content.Load<Texture2D>("Screens\\header");
            redXTex = Content.Load<Texture2D>("redX");

            dividerTex = CommonContent.MakeTexture(Color.White, Game1.screenRect.Width, 4);
            
            // The stage covers all of the screen except the bottom 150 pixels, and the divider is
            // drawn along its bottom edge.
            stageDrawRect = new Rectangle(0, 0, Game1.screenRect.Width, Game1.screenRect.Height - 150);
            drawLoc = new Vector2(Game1.screenCenterVector.X, 490);

            moneyDestination = Game1.screenCenterVector - new Vector2(50, 200);

            // A bill's button is picked at random from this array. CheckInput also maps each entry
            // to the keyboard key with the same letter.
            buttons = new Buttons[4] { Buttons.A, Buttons.X, Buttons.Y, Buttons.B };

            moneyTexs = new Texture2D[6];
            moneyTexs[0] = Content.Load<Texture2D>("money\\dollar");
            moneyTexs[1] = Content.Load<Texture2D>("money\\5dollars");
            moneyTexs[2] = Content.Load<Texture2D>("money\\10dollars");
            moneyTexs[3] = Content.Load<Texture2D>("money\\20dollars");
            moneyTexs[4] = Content.Load<Texture2D>("money\\50dollars");
            moneyTexs[5] = Content.Load<Texture2D>("money\\100dollar");

            moneyValues = new int[6];
            moneyValues[0] = 1;
            moneyValues[1] = 5;
            moneyValues[2] = 10;
            moneyValues[3] = 20;
            moneyValues[4] = 50;
            moneyValues[5] = 100;
            
            timeLeft = 60;

            dancerIndex = _dancerIndex;

            AnimationData animData;
            // Indexes 0 to 3 choose a dancer's animation data. Any other value falls back to the
            // first dancer for the animation data and the texture names.
            if (_dancerIndex == 0)
            {
                animData = new JennyAnimationData();
            }
            else if (_dancerIndex == 1)
            {
                animData = new GiannaAnimationData();
            }
            else if (_dancerIndex == 2)
            {
                animData = new LucyAnimationData();
            }
            else if (_dancerIndex == 3)
            {
                animData = new KimiAnimationData();
            }
            else
            {
                _dancerIndex = 0;
                animData = new JennyAnimationData();
            }
            dancerAnimation = new Animation[animData.numberOfAnimations];
            for (int i = 0; i < animData.numberOfAnimations; i++)
            {
                // Each texture name is the dancer's name followed by the animation number. All the
                // animations play at 8 frames per second in ReverseLoop mode, so each one raises
                // nextAnimation after one forward-and-back pass.
                dancerAnimation[i] = new Animation("DancersAnimations\\" + CommonContent.dancerNames[_dancerIndex] + i, Content, animData.frames[i], animData.origins[i], 8, Animation.AnimationType.ReverseLoop);
                dancerAnimation[i].scale = 1.3f;
            }

            // First delay before the opening bill, drawn from the same 0.8 to 1.1 second range.
            spawnTimer = random.Next(spawnTimeMin, spawnTimeMax) / 10f;
            CommonContent.playPlaya();
        }
        
        public override void Update(GameTime gameTime)
        {
            float dt = (float)gameTime.ElapsedGameTime.TotalSeconds;

            // Start pauses this state's updating and subscribes the leave handler before the popup
            // is created, so the popup's answer reaches StatePlaying_popupAction. doDraw stays
            // true, so the round stays visible behind the popup.
            if (Game1.xboxInput.wasButtonPressed(Buttons.Start))
            {
                doUpdate = false;
                this.popupAction += StatePlaying_popupAction;

                CreatePopupMessage("Leave dance and return to the Main Menu?", true);
            }

            //update animation
            dancerAnimation[animationIndex].Update(dt);
            // The flag is cleared here so the switch happens once, wrapping to the first animation
            // after the last. The finished animation is left on frame 1, so when the cycle returns
            // to it, it resumes from there.
            if (dancerAnimation[animationIndex].nextAnimation)
            {
                dancerAnimation[animationIndex].nextAnimation = false;
                animationIndex++;
                if (animationIndex >= dancerAnimation.Length)
                {
                    animationIndex = 0;
                }
            }

            timeLeft -= dt;
            // With five seconds or less left, the countdown sound is started a single time.
            if (!startCoundDownSound && timeLeft <= 5)
            {
                startCoundDownSound = true;
                CommonContent.playClountDown();
            }

            // On the first frame the time is used up, the chosen dancer's view count and total are
            // updated and the per-denomination counts are added to the save data. currentMoney is
            // then cleared, updating is turned off and the high-score state is pushed.
            if (timeLeft <= 0)
            {
                Game1.saveData.dancerStats[dancerIndex].views++;
                Game1.saveData.dancerStats[dancerIndex].totalRained += score;
                for (int i = 0; i < billsRained.Length; i++)
                {
                    Game1.saveData.billsRained[i] += billsRained[i];
                }
                CommonContent.stopClountDown();
                CommonContent.playNinja();

                currentMoney = null;
                doUpdate = false;
                GameStateManager.AddState(new StateNewHiScore(score, dancerIndex));
            }
            else
            {
                // The delay is only run down while no usable bill is waiting. A successful throw
                // does not reset spawnTimer, which is already at or below zero, so its replacement
                // spawns on the very next frame. A wrong press sets a fresh 0.8 to 1.1 second
                // delay first.
                if (currentMoney == null || wrongButtonPressed)
                {
                    if (spawnTimer > 0)
                    {
                        spawnTimer -= dt;
                    }
                    else
                    {
                        // Clearing the flag at spawn lets the new bill accept input again.
                        wrongButtonPressed = false;
                        SpawnMoney();
                    }
                }

                // MoveMoney runs before CheckInput, so a bill thrown this frame starts moving on
                // the next frame.
                MoveMoney();
                CheckInput();
            }
            
        }
        private void StatePlaying_popupAction(object sender, EventArgs e)
        {
            // The popup's answer arrives as the sender. True clears every state and adds a new
            // main menu; false resumes this round. The handler unsubscribes first, so each Start
            // press gets exactly one answer.
            bool doRestart = (bool)sender;
            this.popupAction -= StatePlaying_popupAction;
            if (doRestart)
            {
                GameStateManager.RemoveAllStates();
                GameStateManager.AddState(new StateMainMenu());
            }
            else
            {
                doUpdate = true;
            }
        }

        void SpawnMoney()
        {
            // x is random from 50 to 1099 at a fixed y of 600. The denomination comes from
            // currentValue, and the button is picked uniformly from the four.
            currentMoney = new Money()
            {
                Location = new Vector2(random.Next(50, 1100), 600),
                index = currentValue,
                value = moneyValues[currentValue],
                texture = moneyTexs[currentValue],
                button = buttons[random.Next(buttons.Length)]
            };
        }
        void CheckInput()
        {
            if (currentMoney != null && !wrongButtonPressed)
            {
                // All four buttons are checked in order, and each also accepts the keyboard letter
                // of the same name. The break means only the first pressed button in this order
                // counts on a given frame.
                for (int i = 0; i < buttons.Length; i++)
                {
                    Keys key;
                    if (buttons[i] == Buttons.A)
                    {
                        key = Keys.A;
                    }
                    else if (buttons[i] == Buttons.B)
                    {
                        key = Keys.B;
                    }
                    else if (buttons[i] == Buttons.X)
                    {
                        key = Keys.X;
                    }
                    else
                    {
                        key = Keys.Y;
                    }

                    if (Game1.xboxInput.wasButtonPressed(buttons[i]) || Game1.xboxInput.wasButtonPressed(key))
                    {
                        // A wrong press sets a new spawn delay, marks the bill with the red X, and
                        // returns the next denomination to the first slot.
                        if (buttons[i] == currentMoney.button)
                        {
                            SuccessfullInput();
                        }
                        else
                        {
                            //wrong button pressed, reset currentValue to 0
                            spawnTimer = random.Next(spawnTimeMin, spawnTimeMax) / 10f;
                            wrongButtonPressed = true;
                            currentValue = 0;
                            CommonContent.playAww();
                        }
                        break;
                    }
                }
            }
        }
        void SuccessfullInput()
        {
            //add to score
            int dir = 1;
            // Next(100) gives 0 to 99. Values 46 to 99 (54 of 100) make the bill drift left once
            // it starts falling; values 0 to 45 make it drift right.
            if (random.Next(100) > 45)
            {
                dir = -1;
            }
            // A copy goes into ActiveMoney because currentMoney is cleared below. The copy starts
            // at the waiting bill's position and flies toward the dancer.
            ActiveMoney.Add(
                new Money()
                {
                    Location = currentMoney.Location,
                    index = currentMoney.index,
                    texture = currentMoney.texture,
                    value = currentMoney.value,
                    button = currentMoney.button,
                    dir = dir,
                });
            billsRained[currentMoney.index]++;

            score += currentMoney.value;
            // Example: with curThousands at 2, a throw taking the score from 1980 to 2030 reaches
            // 2000. The sigh plays and the next mark becomes 3000.
            if (score >= curThousands * 1000)
            {
                if(curThousands > 0)
                {
                    CommonContent.playSigh();
                }
                curThousands++;
            }

            //force spawn new money
            currentMoney = null;

            //increase money spawn size
            if (currentValue < 5)
            {
                currentValue++;
                if (currentValue == 5)
                {
                    CommonContent.playWhistle();
                }
            }
        }
        void MoveMoney()
        {
            int leftBoundry = 490;
            int rightBoundry = 690;

            // The loop runs backwards so that RemoveAt does not make it skip the bill after a
            // removed one.
            for (int i = ActiveMoney.Count - 1; i >= 0; i--)
            {
                if (!ActiveMoney[i].raining)
                {
                    //move money towards the dancer
                    ActiveMoney[i].Location = Vector2.Lerp(ActiveMoney[i].Location, moneyDestination, 0.2f);
                    if (Vector2.Distance(ActiveMoney[i].Location, moneyDestination) < 10)
                    {
                        ActiveMoney[i].raining = true;
                    }
                }
                else
                {
                    //move raining money
                    ActiveMoney[i].Location.Y += 3.25f;
                    // Falling bills move a fixed 3.25 pixels down and 2.6 sideways per update, not
                    // scaled by elapsed time. They reverse direction at x 490 and x 690 and are
                    // removed once y reaches 500.
                    ActiveMoney[i].Location.X += 2.6f * ActiveMoney[i].dir;

                    if (ActiveMoney[i].dir > 0 && ActiveMoney[i].Location.X >= rightBoundry)
                    {
                        ActiveMoney[i].dir *= -1;
                    }
                    else if (ActiveMoney[i].dir < 0 && ActiveMoney[i].Location.X <= leftBoundry)
                    {
                        ActiveMoney[i].dir *= -1;
                    }
                    if (ActiveMoney[i].Location.Y >= 500)
                    {
                        ActiveMoney.RemoveAt(i);
                    }
                }
            }
        }

        public override void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            // Under BackToFront sorting, higher depths draw first. The background (1), dancer
            // (0.6) and header (0.55) sit behind the text (0.5), the divider and waiting bill
            // (0.1), the red X (0.01) and the thrown bills (0).
            spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend);
            
            //draw header image
            spriteBatch.Draw(headerTex, new Vector2(0, 0), null, Color.White, 0, Vector2.Zero, 1f, SpriteEffects.None, 0.55f);
            
            //draw time left and score
            spriteBatch.DrawString(CommonContent.largeFont, ((int)timeLeft).ToString(), new Vector2(500, 38), Color.White, 0f, Vector2.Zero, 1.15f, SpriteEffects.None, 0.5f);
            // The black copy sits 2 pixels down and right at depth 0.51, so it sorts just behind
            // the white number as a shadow.
            spriteBatch.DrawString(CommonContent.largeFont, ((int)timeLeft).ToString(), new Vector2(502, 40), Color.Black * 0.8f, 0, Vector2.Zero, 1.15f, SpriteEffects.None, 0.51f);

            spriteBatch.DrawString(CommonContent.largeFont, score.ToString(), new Vector2(920, 38), Color.White, 0f, Vector2.Zero, 1.15f, SpriteEffects.None, 0.5f);
            spriteBatch.DrawString(CommonContent.largeFont, score.ToString(), new Vector2(922, 40), Color.Black * 0.8f, 0, Vector2.Zero, 1.15f, SpriteEffects.None, 0.51f);

            //draw stage image
            spriteBatch.Draw(CommonContent.backGround, stageDrawRect, null, Color.White, 0, Vector2.Zero, SpriteEffects.None, 1f);

            //draw dancer
            dancerAnimation[animationIndex].Draw(spriteBatch, drawLoc, SpriteEffects.None, 0.6f);
            
            //draw stage divider 
            spriteBatch.Draw(dividerTex, new Vector2(0, stageDrawRect.Bottom), null, Color.White, 0, Vector2.Zero, 1f, SpriteEffects.None, 0.1f);

            //draw money
            if (currentMoney != null)
            {
                // A missed bill shows the red X in place of its button prompt until the
                // replacement spawns.
                if (wrongButtonPressed)
                {
                    spriteBatch.Draw(redXTex, currentMoney.Location + new Vector2(15, -5), null, Color.White, 0, Vector2.Zero, 1f, SpriteEffects.None, 0.01f);
                }
                else
                {
                    CommonContent.drawButtons.Draw(currentMoney.button, spriteBatch, currentMoney.Location + new Vector2(0, 50), 0.5f, 1);
                }
                spriteBatch.Draw(currentMoney.texture, currentMoney.Location, null, Color.White, 0, Vector2.Zero, 1f, SpriteEffects.None, 0.1f);
            }

            for (int i = ActiveMoney.Count - 1; i >= 0; i--)
            {
                // Only the most recently thrown bill, the last in the list, has its value shown as
                // "+amount" under the score.
                if (i == ActiveMoney.Count - 1)
                {
                    spriteBatch.DrawString(CommonContent.largeFont, "+" + ActiveMoney[i].value.ToString(), new Vector2(920, 88), Color.White, 0f, Vector2.Zero, 0.95f, SpriteEffects.None, 0.5f);
                }
                // Position is rounded to whole pixels and the origin is the texture centre.
                // Rotation is -0.01 radians per pixel right of the destination, so a bill 100
                // pixels to the right is tilted by -1 radian.
                spriteBatch.Draw(ActiveMoney[i].texture
                                    , new Vector2((float)Convert.ToInt32(ActiveMoney[i].Location.X), (float)Convert.ToInt32(ActiveMoney[i].Location.Y))
                                    , null
                                    , Color.White
                                    , (ActiveMoney[i].Location.X - moneyDestination.X) * -0.01f
                                    , new Vector2((float)ActiveMoney[i].texture.Width, (float)ActiveMoney[i].texture.Height) * 0.5f 
                                    , 1f
                                    , SpriteEffects.None
                                    , 0f
                                    );
            }
            spriteBatch.End();
        }
    }
    /// <summary>
    /// Plain data for one bill. Location is a public field, so MoveMoney can change its X and Y in
    /// place. dir is the ±1 sideways drift used while the bill falls.
    /// </summary>
    class Money
    {
        public int index;
        public int value;
        public Texture2D texture;
        public Vector2 Location;
        public Buttons button;
        public bool raining;
        public int dir = 1;
    }
}
