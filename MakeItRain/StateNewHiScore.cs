using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.GamerServices;
using DataTypes;

namespace MakeItRain
{
    /// <summary>
    /// Shown after a dance. It asks for a name when the score qualifies, then replaces itself with
    /// StateEndDance.
    /// </summary>
    class StateNewHiScore : GameState
    {
        int dancerIndex;
        int score;
        bool hasHiScore;
        bool finished;

        public StateNewHiScore(int _score,int _dancerIndex)
        {
            score = _score;
            dancerIndex = _dancerIndex;

            keyCallBack = new AsyncCallback(TextEntryComplete);
        }

        bool openedKeyboard;
        string playerName = "Player";
        AsyncCallback keyCallBack;

        public override void Update(GameTime gameTime)
        {
            // Re-evaluated every frame against slot 9, so the table needs at least ten entries
            // with the lowest last. A tie with the tenth score qualifies. Trial mode never
            // qualifies.
            if (score >= Game1.saveData.highScores[9].highScore && !Guide.IsTrialMode)
            {
                hasHiScore = true;
            }
            else
            {
                finished = true;
            }
            if (hasHiScore && !openedKeyboard && !Guide.IsVisible)
            { //ask for name
                openedKeyboard = true; //we've opened once to enter the name. 
                Guide.BeginShowKeyboardInput(Game1.xboxInput.playerIndex, "New High Score!", "Enter a name for your high score.", "Player", keyCallBack, null);
            }
            if (finished)
            {
                GameStateManager.RemoveState(this);
                GameStateManager.AddState(new StateEndDance(score,dancerIndex));
            }
        }

        void TextEntryComplete(IAsyncResult result)
        {
            // This local shadows the field. The field is only assigned once the name passes the
            // checks below.
            string playerName = Guide.EndShowKeyboardInput(result);
            while (Guide.IsVisible)
            { } //wait until guide has finished closing to post the message box.
            if (playerName != null && playerName != "")
            {
                //check for invalid characters
                List<char> badChars = new List<char>();
                bool badString = false;
                for (int i = 0; i < playerName.Length; i++)
                {
                    if (!CommonContent.defaultFont.Characters.Contains(playerName[i]))
                    {
                        badString = true;
                        if(!badChars.Contains(playerName[i]))
                            badChars.Add(playerName[i]);
                    }
                }
                // A name may have at most 12 characters, and every character must exist in
                // CommonContent.defaultFont.
                if (badString || playerName.Length > 12)
                { //exit early if there is a bad character.  We don't want to save it.
                    string msg = "";
                    if(playerName.Length > 12)
                        msg = "Please pick a name that is shorter than 12 characters";
                    else
                    {
                        msg = "The following characters are invalid for use in a name: ";
                        for (int i = 0; i < badChars.Count; i++)
                        {
                            // No separator after the last character, so '#' and '~' are listed as
                            // "#, ~".
                            if (i + 1 >= badChars.Count)
                                msg += badChars[i];
                            else
                            msg += badChars[i] + ", ";
                        }
                        msg += "\n\n Try again with a name that does not contain any of these characters";
                    }
                    Guide.BeginShowMessageBox("Invalid Name", msg, new string[] { "Ok" }, 0, MessageBoxIcon.Error, new AsyncCallback(DoneNotAvailable), null);
                    return;
                }
                this.playerName = playerName;
                UpdateScores();
                finished = true;
            }
            else
            {
                // A cancelled keyboard (null) or an empty name reopens the keyboard on the next
                // frame, so a qualifying score cannot skip naming.
                DoneNotAvailable(null);
            }
        }
        void DoneNotAvailable(IAsyncResult result)
        {
            openedKeyboard = false; //open the keyboard again
        }

        /// <summary>
        /// Inserts at the first slot whose score is less than or equal to the new one, shifts the
        /// rest down one, and drops the last. For [900, 500, 300, ...], a new 500 lands at index 1
        /// and the old 500 moves to 2.
        /// </summary>
        void UpdateScores()
        {
            for (int i = 0; i < Game1.saveData.highScores.Length; i++)
            {
                if (score >= Game1.saveData.highScores[i].highScore)
                { //must be the highest score.  Replace it and we don't need to do any more comparison,
                    for (int j = Game1.saveData.highScores.Length-1; j >= i; j--)
                    { //bump all scores down a slot, leaving 1 behind so the array doesn't lose it's scores.
                        if (i < j)
                        { //j can't be 0, so this covers bumping everything from the bottom to the highest insert
                            Game1.saveData.highScores[j] = new HighScore()
                            {
                                highScore = Game1.saveData.highScores[j - 1].highScore,
                                highScoreDanerIndex = Game1.saveData.highScores[j - 1].highScoreDanerIndex,
                                playerName = Game1.saveData.highScores[j - 1].playerName
                            };
                        }
                        else if (j ==  i)
                        { //insert the score here.  we will be overwriting the last score if it is all the way at the bottom.
                            Game1.saveData.highScores[j] = new HighScore()
                            {
                                highScore = score,
                                highScoreDanerIndex = dancerIndex,
                                playerName = playerName
                            };
                            return;
                        }
                    }
                    break; //end the check for a high score
                }
            }
        }

        public override void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend);
            spriteBatch.DrawString(CommonContent.defaultFont, "New High Score", Game1.screenCenterVector, Color.Black);
            spriteBatch.End();
        }
    }
}
