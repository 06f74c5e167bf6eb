using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace MakeItRain
{
    class StateHiScore : GameState
    {
        string title = "High Rollers";
        bool viewingStats;
        GameState parentState;
        float statsTimer;
        int curStat;
        float statAlpha;
        bool statsAlphaDown;

        Texture2D[] dancerPortraits = new Texture2D[4];
        string[] statsStrings = new string[8];

        public StateHiScore(GameState state)
        {
            parentState = state;
            SetupContentManager();
            for (int i = 0; i < dancerPortraits.Length; i++)
            {
                dancerPortraits[i] = Content.Load<Texture2D>("DancerPorts\\" + CommonContent.dancerNames[i]);
            }
            //build the stats strings
            statsStrings[0] = "Total Dances: " + (Game1.saveData.dancerStats[0].views + Game1.saveData.dancerStats[1].views +
                Game1.saveData.dancerStats[2].views + Game1.saveData.dancerStats[3].views);
            statsStrings[1] = "Total Rained: " + (Game1.saveData.dancerStats[0].totalRained + Game1.saveData.dancerStats[1].totalRained +
                Game1.saveData.dancerStats[2].totalRained + Game1.saveData.dancerStats[3].totalRained);
            statsStrings[2] = "$1 Rained: " + Game1.saveData.billsRained[0];
            statsStrings[3] = "$5 Rained: " + Game1.saveData.billsRained[1];
            statsStrings[4] = "$10 Rained: " + Game1.saveData.billsRained[2];
            statsStrings[5] = "$20 Rained: " + Game1.saveData.billsRained[3];
            statsStrings[6] = "$50 Rained: " + Game1.saveData.billsRained[4];
            statsStrings[7] = "$100 Rained: " + Game1.saveData.billsRained[5];
        }

        public override void Update(GameTime gameTime)
        {
            if (Game1.xboxInput.wasButtonPressed(Buttons.B) || Game1.xboxInput.wasButtonPressed(Keys.B))
            { //exit the screen
                { //continue
                    GameStateManager.RemoveState(this);
                    GameStateManager.enableGameState(typeof(StateMainMenu));
                }
            }
            else if (Game1.xboxInput.wasButtonPressed(Buttons.Y) || Game1.xboxInput.wasButtonPressed(Keys.Y))
            {
                CommonContent.playClick();
                //flip view options
                viewingStats = !viewingStats;
            }

            if (viewingStats)
            { //fade in/ out the stat
                statAlpha = (float)(Math.Cos(gameTime.TotalGameTime.TotalMilliseconds * 0.004) + 1);
                if (statAlpha >= 0.99)
                {
                    statsAlphaDown = true;
                }
                if (statsAlphaDown && statAlpha <= 0.01)
                {
                    statsAlphaDown = false;
                    curStat++;
                    if (curStat >= statsStrings.Length)
                    {
                        curStat = 0;
                    }
                }
            }
        }

        public override void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend);
            int margin = 30;
            int menuWidth = Game1.screenRect.Width - margin * 2;

            spriteBatch.Draw(CommonContent.backGround, Game1.screenRect, null, Color.White, 0f, Vector2.Zero, SpriteEffects.None, 1f);
            CommonContent.DrawBox(spriteBatch, new Rectangle(190, 20, 885, 80), 0.80f, Color.White);
            spriteBatch.DrawString(CommonContent.largeFont, title, new Vector2(Game1.screenCenterVector.X, 60), Color.White,
                0f, CommonContent.largeFont.MeasureString(title) * 0.5f, 0.96f, SpriteEffects.None, 0.5f);
            spriteBatch.DrawString(CommonContent.largeFont, title, new Vector2(Game1.screenCenterVector.X + 3, 63), Color.DarkGray * 0.95f,
                0f, CommonContent.largeFont.MeasureString(title) * 0.5f, 0.96f, SpriteEffects.None, 0.51f);
            CommonContent.DrawBox(spriteBatch, new Rectangle(margin, 620, menuWidth, 60), 0.95f, Color.White);
            if (viewingStats)
            { //show the stats page
                CommonContent.DrawBox(spriteBatch, new Rectangle(margin, 110, menuWidth, 500), 0.95f, Color.White);
                for (int i = 0; i < dancerPortraits.Length; i++)
                {
                    spriteBatch.DrawString(CommonContent.largeFont, CommonContent.dancerNames[i], new Vector2(185 + i * 300, 145), Color.LightBlue,
                        0f, CommonContent.largeFont.MeasureString(CommonContent.dancerNames[i]) * 0.5f, 0.8f, SpriteEffects.None, 0.5f);
                    spriteBatch.DrawString(CommonContent.largeFont, CommonContent.dancerNames[i], new Vector2(187 + i * 300, 147), CommonContent.fontColorShadow,
                        0f, CommonContent.largeFont.MeasureString(CommonContent.dancerNames[i]) * 0.5f, 0.8f, SpriteEffects.None, 0.51f);
                    spriteBatch.Draw(dancerPortraits[i], new Vector2(185 + i * 300, 170), null, Color.White, 0f, new Vector2(dancerPortraits[i].Width, 0) * 0.5f,
                        0.75f, SpriteEffects.None, 0.2f);
                    CommonContent.DrawBox(spriteBatch, new Rectangle(50 + i * 300, 120, 270, 300), 0.85f, Color.Green);
                    CommonContent.DrawStringShadowed("Views", 1f, CommonContent.defaultFont, Color.LightGray, Color.Black, spriteBatch, new Vector2(125 + i * 300, 340),
                        1f, true);
                    CommonContent.DrawStringShadowed(Game1.saveData.dancerStats[i].views.ToString(), 1f, CommonContent.defaultFont, Color.LightGray, Color.Black, spriteBatch, new Vector2(125 + i * 300, 380),
                        1f, true);
                    CommonContent.DrawStringShadowed("Rain", 1f, CommonContent.defaultFont, Color.LightGray, Color.Black, spriteBatch, new Vector2(240 + i * 300, 340),
                        1f, true);
                    CommonContent.DrawStringShadowed(Game1.saveData.dancerStats[i].totalRained.ToString(), 1f, CommonContent.defaultFont, Color.LightGray, Color.Black, spriteBatch, new Vector2(240 + i * 300, 380),
                        1f, true);
                }
                CommonContent.DrawBox(spriteBatch, new Rectangle(margin + 20, 460, menuWidth - 45, 100), 0.85f, Color.Green);
                CommonContent.DrawStringShadowed(statsStrings[curStat], 1f, CommonContent.largeFont, Color.BlueViolet * statAlpha, Color.Black, spriteBatch, new Vector2(Game1.screenCenterVector.X, 510), 1f, true);

                CommonContent.drawButtons.DrawInStringShadow("", " SWITCH TO SCORES",1.25f, CommonContent.defaultFont, Color.White, new Color(.1f, .1f, .1f, .81f),
                    CommonContent.drawButtons.Y_Button, spriteBatch, new Vector2(250 + 0, 650), 1.2f, 0.5f);
                CommonContent.drawButtons.DrawInStringShadow("", " DONE", 1.25f, CommonContent.defaultFont, Color.White, new Color(.1f, .1f, .1f, .81f),
                    CommonContent.drawButtons.B_Big, spriteBatch, new Vector2(950 + 0, 650), 1.2f, 0.5f);
            }
            else
            //show the scores
            {
                CommonContent.DrawBox(spriteBatch, new Rectangle(margin, 110, menuWidth, 500), 0.95f, Color.White);
                int yMargin = 43;
                int x1 = 200; int x2 = 600; int x3 = 1000; //starting positions
                CommonContent.DrawStringShadowed("PLAYER", 3f, CommonContent.largeFont, Color.Yellow, CommonContent.fontColorShadow,
                    spriteBatch, new Vector2(x1 + 60, 145), 1f, true);
                CommonContent.DrawStringShadowed("DANCER", 3f, CommonContent.largeFont, Color.Yellow, CommonContent.fontColorShadow,
                    spriteBatch, new Vector2(x2 + 80, 145), 1f, true);
                CommonContent.DrawStringShadowed("SCORE", 3f, CommonContent.largeFont, Color.Yellow, CommonContent.fontColorShadow,
                    spriteBatch, new Vector2(x3 + 50, 145), 1f, true);
                for (int i = 0; i < Game1.saveData.highScores.Length; i++)
                {
                    CommonContent.DrawStringShadowed(Game1.saveData.highScores[i].playerName, 2f, CommonContent.largeFont, Color.White, CommonContent.fontColorShadow,
                        spriteBatch, new Vector2(x1, 175 + i * yMargin), 0.8f, false);
                    spriteBatch.Draw(dancerPortraits[Game1.saveData.highScores[i].highScoreDanerIndex], new Vector2(x2, 175 + i * yMargin), null, Color.White,
                        0f, Vector2.Zero, 0.2f, SpriteEffects.None, 0.1f);
                    CommonContent.DrawStringShadowed(CommonContent.dancerNames[Game1.saveData.highScores[i].highScoreDanerIndex], 2f, CommonContent.largeFont, Color.White, CommonContent.fontColorShadow,
                        spriteBatch, new Vector2(x2 + 50, 175 + i * yMargin), 0.8f, false);
                    CommonContent.DrawStringShadowed(Game1.saveData.highScores[i].highScore.ToString(), 2f, CommonContent.largeFont, Color.White, CommonContent.fontColorShadow,
                        spriteBatch, new Vector2(x3, 175 + i * yMargin), 0.8f, false);

                }
                CommonContent.drawButtons.DrawInStringShadow("", " SWITCH TO STATS", 1.25f, CommonContent.defaultFont, Color.White, new Color(.1f, .1f, .1f, .81f),
                    CommonContent.drawButtons.Y_Button, spriteBatch, new Vector2(250 + 0, 650), 1.2f, 0.5f);
                CommonContent.drawButtons.DrawInStringShadow("", " DONE", 1.25f, CommonContent.defaultFont, Color.White, new Color(.1f, .1f, .1f, .81f),
                    CommonContent.drawButtons.B_Big, spriteBatch, new Vector2(950 + 0, 650), 1.2f, 0.5f);
            }

            spriteBatch.End();
        }
    }
}
