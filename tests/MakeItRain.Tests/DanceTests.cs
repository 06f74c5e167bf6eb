/*
 * Drives the dancer choice, the dance, the high-score entry, the end-of-dance choices and the
 * upsell through Play, checking which states Game1.gameStates holds after each input. Each test
 * starts from Play.Begin, which clears the state lists and the save. Full-game tests wrap their
 * steps in Play.FullGame, so the trial comes back on even when an assertion throws.
 */
using System;
using System.IO;
using System.Linq;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace MakeItRain.Tests
{
    [Collection("Game")]
    public class DanceTests
    {
        public DanceTests(GameFixture fixture)
        {
        }

        [Fact]
        public void SelectDancerStaysWithinTheFourAndLocksThreeInTheTrial()
        {
            StateSelectDancer select = new StateSelectDancer();
            Play.Begin(select);
            string[] descriptions = Play.Get<string[]>(select, "dancerDescriptions");
            Assert.NotEqual("Unlocked in full version!", descriptions[0]);
            Assert.All(descriptions.Skip(1), d => Assert.Equal("Unlocked in full version!", d));

            // Left at the first dancer stays at 0, and five Rights stop at 3, so the index keeps
            // to the four dancers.
            Play.Press(Keys.Left);
            Assert.Equal(0, Play.Get<int>(select, "selectedDancerIndex"));
            for (int i = 0; i < 5; i++)
                Play.Press(Keys.Right);
            Assert.Equal(3, Play.Get<int>(select, "selectedDancerIndex"));

            // A on locked dancer 3 opens the upsell above the selection and stops the selection
            // from updating and drawing.
            Play.Press(Keys.A);
            Assert.IsType<StateUpsell>(Game1.gameStates[1]);
            Assert.False(select.doUpdate || select.doDraw);
        }

        [Fact]
        public void SelectDancerDancesWithTheChosenOneOrGoesBack()
        {
            using (Play.FullGame())
            {
                Play.Begin(new StateSelectDancer());
                // Right then A starts a dance with dancer 1; B instead leaves the main menu as the
                // only state.
                Play.Press(Keys.Right);
                Play.Press(Keys.A);
                Assert.Equal(1, Play.Get<int>(Play.Only<StatePlaying>(), "dancerIndex"));

                Play.Begin(new StateSelectDancer());
                Play.Press(Keys.B);
                Play.Only<StateMainMenu>();
            }
        }

        /// <summary>
        /// The tests expect currentMoney to hold the next bill after a 1.5-second frame and one
        /// short frame.
        /// </summary>
        static Money NextBill(StatePlaying playing)
        {
            Play.Frame(1.5f, new Keys[0]);
            Play.Frame(1 / 60f, new Keys[0]);
            return Play.Get<Money>(playing, "currentMoney");
        }

        /// <summary>
        /// Maps a pad button to the key of the same name, as Buttons.X to Keys.X; Enum.Parse throws
        /// when no such key exists.
        /// </summary>
        static Keys KeyOf(Buttons button)
        {
            return (Keys)Enum.Parse(typeof(Keys), button.ToString());
        }

        [Fact]
        public void DanceRainsTheRightBillsAndAddsTheDanceToTheSave()
        {
            StatePlaying playing = new StatePlaying(0);
            Play.Begin(playing);
            int score = 0;
            // Bills come in this order, and each right press adds its value: 1+5+10+20+50+100+100
            // = 286.
            foreach (int value in new[] { 1, 5, 10, 20, 50, 100, 100 })
            {
                Money bill = NextBill(playing);
                Assert.Equal(value, bill.value);
                Play.Press(KeyOf(bill.button));
                score += value;
                Assert.Equal(score, Play.Get<int>(playing, "score"));
            }

            Money missed = NextBill(playing);
            // The first of A, B, X and Y that is not the bill's key is sure to be wrong; the right
            // key after it scores nothing, and the bills start again from 1.
            Play.Press(new[] { Keys.A, Keys.B, Keys.X, Keys.Y }.First(k => k != KeyOf(missed.button)));
            Assert.True(Play.Get<bool>(playing, "wrongButtonPressed"));
            Play.Press(KeyOf(missed.button));
            Assert.Equal(score, Play.Get<int>(playing, "score"));
            Assert.Equal(1, NextBill(playing).value);

            // A 60-second frame ends the dance: dancer 0 gets one view and 286 rained, billsRained
            // counts one each of 1 to 50 and two 100s, and the high-score entry opens.
            Play.Frame(60, new Keys[0]);
            Assert.Equal(1, Game1.saveData.dancerStats[0].views);
            Assert.Equal(score, Game1.saveData.dancerStats[0].totalRained);
            Assert.Equal(new[] { 1, 1, 1, 1, 1, 2 }, Game1.saveData.billsRained);
            Assert.IsType<StateNewHiScore>(Game1.gameStates[1]);
            Assert.False(playing.doUpdate);
        }

        [Fact]
        public void StartInADanceAsksToLeave()
        {
            StatePlaying playing = new StatePlaying(0);
            Play.Begin(playing);
            // Start pauses the dance under a popup; Escape closes it and the dance runs on, while
            // Start then Space leaves for the main menu.
            Play.Press(Buttons.Start);
            Assert.IsType<StatePopup>(Game1.gameStates[1]);
            Assert.False(playing.doUpdate);

            Play.Press(Keys.Escape);
            Assert.Same(playing, Assert.Single(Game1.gameStates));
            Assert.True(playing.doUpdate);

            Play.Press(Buttons.Start);
            Play.Press(Keys.Space);
            Play.Only<StateMainMenu>();
        }

        [Fact]
        public void NewHighScoreAsksForAValidNameAndPutsItInAtItsRank()
        {
            using (Play.FullGame())
            {
                Play.Begin(new StateNewHiScore(3000, 2));
                Console.SetIn(new StringReader("Bad\u00e9\nABCDEFGHIJKLM\nAce\n"));
                Assert.True(Play.Until(() => Game1.gameStates.Count == 1 && Game1.gameStates[0] is StateEndDance));

                int[] scores = Game1.saveData.highScores.Select(h => h.highScore).ToArray();
                // The new 3000 goes in at index 5, ahead of the equal 3000, and the table still
                // holds ten.
                Assert.Equal(new[] { 5000, 4600, 4200, 3800, 3400, 3000, 3000, 2600, 2200, 1800 }, scores);
                Assert.Equal("Ace", Game1.saveData.highScores[5].playerName);
                Assert.Equal(2, Game1.saveData.highScores[5].highScoreDanerIndex);
                Assert.Equal(1, Game1.saveData.highScores.Count(h => h.playerName != "CPU"));

                // 1000 moves on to the end of the dance within one frame, with the keyboard not
                // visible.
                Play.Begin(new StateNewHiScore(1000, 0));
                Play.Frame(1 / 60f, new Keys[0]);
                Play.Only<StateEndDance>();
                Assert.False(Guide.IsVisible);
            }
        }

        [Fact]
        public void NewHighScoreAsksNoNameInTheTrial()
        {
            Play.Begin(new StateNewHiScore(9000, 0));
            Play.Frame(1 / 60f, new Keys[0]);
            Play.Only<StateEndDance>();
            Assert.Equal(5000, Game1.saveData.highScores[0].highScore);
        }

        [Fact]
        public void EndOfDanceLeadsOnInTheFullGame()
        {
            using (Play.FullGame())
            {
                Play.Begin(new StateEndDance(100, 1));
                Play.Press(Keys.Y);
                Assert.Equal(1, Play.Get<int>(Play.Only<StatePlaying>(), "dancerIndex"));

                Play.Begin(new StateEndDance(100, 1));
                Play.Press(Keys.X);
                Play.Only<StateSelectDancer>();

                Play.Begin(new StateEndDance(100, 1));
                Play.Press(Keys.B);
                Play.Only<StateMainMenu>();
            }
        }

        [Fact]
        public void EndOfDanceLeadsToTheUpsellInTheTrial()
        {
            foreach (Keys key in new[] { Keys.Y, Keys.X, Keys.B })
            {
                Play.Begin(new StateEndDance(100, 0));
                Play.Press(key);
                Play.Only<StateUpsell>();
            }
        }

        [Fact]
        public void UpsellWithNobodySignedInSaysSoAndBGoesBack()
        {
            StateSelectDancer select = new StateSelectDancer();
            StateUpsell upsell = new StateUpsell(select);
            // The selection is paused as it would be under an upsell, so the last assertion shows
            // B turning it back on.
            select.doUpdate = select.doDraw = false;
            Play.Begin(select, upsell);

            // With Gamer.SignedInGamers empty, A opens a popup starting "Not signed in" that runs
            // over more than one line, and it pauses the upsell.
            Play.Press(Keys.A);
            StatePopup popup = Assert.IsType<StatePopup>(Game1.gameStates[2]);
            string text = Play.Get<TextData>(popup, "textData").text;
            Assert.StartsWith("Not signed in", text);
            Assert.Contains("\n", text);
            Assert.False(upsell.doUpdate);

            Play.Press(Keys.Space);
            Assert.Equal(2, Game1.gameStates.Count);
            Assert.True(upsell.doUpdate);

            Play.Press(Keys.B);
            Assert.Same(select, Assert.Single(Game1.gameStates));
            Assert.True(select.doUpdate && select.doDraw);
        }
    }
}
