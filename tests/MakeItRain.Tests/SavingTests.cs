/*
 * Follows the save file through the full game. The first input at the main menu opens storage
 * under the fixture's data folder. The end of a dance writes the save and going back to the menu
 * reads it, and deleting the folder shows how losing storage is handled.
 */
using System.IO;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace MakeItRain.Tests
{
    [Collection("Game")]
    public class SavingTests
    {
        GameFixture fixture;

        public SavingTests(GameFixture fixture)
        {
            this.fixture = fixture;
        }

        /// <summary>
        /// The full game's first input at the main menu selects the storage.
        /// </summary>
        static StateMainMenu SelectStorage()
        {
            StateMainMenu menu = new StateMainMenu();
            Play.Begin(menu);
            // With SelectedInput false, the next Enter counts as the first input and starts
            // storage selection; Until waits out the work on other threads.
            Game1.SelectedInput = false;
            Play.Press(Keys.Enter);
            Assert.True(Play.Until(() => Saving.storageReady && !Game1.asyncWait));
            return menu;
        }

        [Fact]
        public void SaveDataIsWrittenAfterADanceAndReadBack()
        {
            using (Play.FullGame())
            {
                SelectStorage();
                Game1.saveData.totalRained = 1234;
                // The manager's own calls replace Play.Begin here, because Play.Begin would drop
                // the storage just selected.
                GameStateManager.RemoveAllStates();
                GameStateManager.AddState(new StateEndDance(1234, 2));
                Play.Frame(1 / 60f, new Keys[0]);
                Assert.True(File.Exists(Path.Combine(fixture.DataFolder, "MakeItRain", "Make It Rain Save Data", "MIR MakeHighScores.xml")));

                // The save is emptied so that 1234 coming back after B shows it was read from the
                // file.
                Game1.saveData = new DataTypes.SaveData();
                Play.Press(Keys.B);
                Play.Only<StateMainMenu>();
                Assert.Equal(1234, Game1.saveData.totalRained);

                // With the file deleted, loading gives a new save: 0 rained and 5000 on top.
                Saving.DeleteHighScore();
                Game1.saveData.totalRained = 1;
                Saving.LoadHighScore();
                Assert.Equal(0, Game1.saveData.totalRained);
                Assert.Equal(5000, Game1.saveData.highScores[0].highScore);
            }
        }

        [Fact]
        public void RemovedStorageAsksToGoOnWithoutSavingOrToExit()
        {
            using (Play.FullGame())
            {
                StateMainMenu menu = SelectStorage();
                // Within two frames of the folder's loss, a popup pauses the menu; Space goes on
                // with no storage, while Escape empties the states and calls Exit.
                Directory.Delete(Path.Combine(fixture.DataFolder, "MakeItRain"), true);
                Play.Frame(1 / 60f, new Keys[0]);
                Play.Frame(1 / 60f, new Keys[0]);
                Assert.IsType<StatePopup>(Game1.gameStates[1]);
                Assert.False(menu.doUpdate);

                Play.Press(Keys.Space);
                Assert.Same(menu, Assert.Single(Game1.gameStates));
                Assert.True(menu.doUpdate);
                Assert.Null(Saving.storageDevice);

                SelectStorage();
                Directory.Delete(Path.Combine(fixture.DataFolder, "MakeItRain"), true);
                Play.Frame(1 / 60f, new Keys[0]);
                Play.Frame(1 / 60f, new Keys[0]);
                Play.Press(Keys.Escape);
                Assert.Empty(Game1.gameStates);
                Assert.True(Play.Exited());
            }
        }
    }
}
