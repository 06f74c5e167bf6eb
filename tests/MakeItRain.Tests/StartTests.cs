/*
 * Follows the game from its start: the logo, then the main menu's four entries, each opened and
 * closed again, with the trial and the full game checked where they differ. Play.Exited reads and
 * clears the exit flag, so the shared game keeps running after a test makes it quit.
 */
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace MakeItRain.Tests
{
    [Collection("Game")]
    public class StartTests
    {
        GameFixture fixture;

        public StartTests(GameFixture fixture)
        {
            this.fixture = fixture;
        }

        [Fact]
        public void StartShowsTheLogoThenTheMainMenu()
        {
            // The fixture's first frame leaves the logo alone; real frames from RunOneFrame, up to
            // 300, let it give way to the menu.
            Assert.IsType<StateLogo>(Assert.Single(fixture.FirstStates));

            Play.Begin(fixture.FirstStates);
            for (int i = 0; i < 300 && Game1.gameStates[0] is StateLogo; i++)
                fixture.Game.RunOneFrame();

            Play.Only<StateMainMenu>();
        }

        [Fact]
        public void MainMenuSelectsTheInputAndMovesWithinItsFourEntries()
        {
            Play.Begin(new StateMainMenu());
            // With SelectedInput false, the first Enter only selects the input; Up at the top
            // entry stays there, so the next Enter opens the dancer choice.
            Game1.SelectedInput = false;
            Play.Press(Keys.Enter);
            Assert.True(Game1.SelectedInput);

            Play.Press(Keys.Up);
            Play.Press(Keys.Enter);
            Play.Only<StateSelectDancer>();

            Play.Begin(new StateMainMenu());
            // Five Downs stop at the last entry, and one frame with Enter down is enough for it to
            // empty the states.
            for (int i = 0; i < 5; i++)
                Play.Press(Keys.Down);
            Play.Frame(1 / 60f, new[] { Keys.Enter });
            Assert.Empty(Game1.gameStates);
        }

        [Fact]
        public void HowToPlayOpensFromTheMenuAndBClosesIt()
        {
            StateMainMenu menu = new StateMainMenu();
            Play.Begin(menu);
            // One Down reaches How to Play; the menu stops updating and drawing under it until B
            // closes it.
            Play.Press(Keys.Down);
            Play.Press(Keys.Enter);
            Assert.IsType<StateHowToPlay>(Game1.gameStates[1]);
            Assert.False(menu.doUpdate || menu.doDraw);

            Play.Press(Keys.B);
            Assert.Same(menu, Assert.Single(Game1.gameStates));
            Assert.True(menu.doUpdate && menu.doDraw);
        }

        [Fact]
        public void HighRollersShowsTheScoresAndStatsInTheFullGame()
        {
            using (Play.FullGame())
            {
                StateMainMenu menu = new StateMainMenu();
                Play.Begin(menu);
                Play.Frame(1 / 60f, new Keys[0]);
                Play.Press(Keys.Down);
                Play.Press(Keys.Down);
                Play.Press(Keys.Enter);
                StateHiScore hiScore = Assert.IsType<StateHiScore>(Game1.gameStates[1]);
                Assert.False(menu.doUpdate || menu.doDraw);

                // Y switches to the stats, and B gives the menu back.
                Play.Press(Keys.Y);
                Assert.True(Play.Get<bool>(hiScore, "viewingStats"));
                Play.Press(Keys.B);
                Assert.Same(menu, Assert.Single(Game1.gameStates));
                Assert.True(menu.doUpdate && menu.doDraw);
            }
        }

        [Fact]
        public void HighRollersInTheTrialShowsThePopupAndOkGivesTheMenuBack()
        {
            StateMainMenu menu = new StateMainMenu();
            Play.Begin(menu);
            // popupCount ends where it began once the popup closes.
            int popups = StatePopup.popupCount;
            Play.Press(Keys.Down);
            Play.Press(Keys.Down);
            Play.Press(Keys.Enter);
            Assert.IsType<StatePopup>(Game1.gameStates[1]);
            Assert.False(menu.doUpdate);

            Play.Press(Keys.Space);
            Assert.Same(menu, Assert.Single(Game1.gameStates));
            Assert.True(menu.doUpdate);
            Assert.Equal(popups, StatePopup.popupCount);
        }

        [Fact]
        public void QuittingTheTrialShowsTheUpsellOnceThenEndsTheGame()
        {
            Play.Begin(new StateMainMenu());
            for (int i = 0; i < 3; i++)
                Play.Press(Keys.Down);
            Play.Press(Keys.Enter);
            Play.Only<StateUpsell>();
            // The upsell marks itself shown without exiting; B then empties the states and calls
            // Exit.
            Assert.True(Game1.upSellShown);
            Assert.False(Play.Exited());

            Play.Press(Keys.B);
            Assert.Empty(Game1.gameStates);
            Assert.True(Play.Exited());
        }
    }
}
