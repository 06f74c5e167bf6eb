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
            Assert.IsType<StateLogo>(Assert.Single(fixture.FirstStates));

            Play.Begin(fixture.FirstStates);
            for (int i = 0; i < 300 && Game1.gameStates[0] is StateLogo; i++)
                fixture.Game.RunOneFrame();

            Play.Only<StateMainMenu>();
        }
    }
}
