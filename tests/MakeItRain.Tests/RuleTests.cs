/*
 * Checks smaller rules directly on their classes: line wrapping, the back-and-forth animation,
 * repeating menu directions and the keyboard fallback. Joining the Game collection builds the
 * shared Game1 first, and the animation's ContentManager takes Game1.services.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace MakeItRain.Tests
{
    [Collection("Game")]
    public class RuleTests
    {
        public RuleTests(GameFixture fixture)
        {
        }

        [Fact]
        public void SplitTextBreaksAfterTheWordThatPassesTheLineAndCountsAgainAfterANewLine()
        {
            // The break follows the word that passes the width: with 8, "three" takes the line to
            // 13 characters, so the newline comes after it; a newline in the text restarts the
            // count, so "ghi" passes 6.
            Assert.Equal("one two three \nfour", TextSplilter.SplitText("one two three four", 8));
            Assert.Equal("ab\ncd ef ghi \njk", TextSplilter.SplitText("ab\ncd ef ghi jk", 6));
        }

        [Fact]
        public void ReverseLoopGoesForwardThenBackThenAsksForTheNextAnimation()
        {
            ContentManager content = new ContentManager(Game1.services, "Content");
            Animation animation = new Animation("DancersAnimations\\Jenny0", content, new Rectangle[3], new Vector2[3], 1, Animation.AnimationType.ReverseLoop);
            int[] frames = new int[5];
            for (int i = 0; i < frames.Length; i++)
            {
                Assert.False(animation.nextAnimation);
                // Each Update(1) steps one frame here: up to 1 and 2, back to 1 and 0, then on to
                // 1, when nextAnimation is set and reverse is off.
                animation.Update(1);
                frames[i] = animation.currentFrame;
            }
            Assert.Equal(new[] { 1, 2, 1, 0, 1 }, frames);
            Assert.True(animation.nextAnimation);
            Assert.False(animation.reverse);
        }

        [Fact]
        public void MenuDirectionComesOnThePressThenRepeatsWhileHeld()
        {
            HandleInputOne input = new HandleInputOne(PlayerIndex.One);
            input.keyState = new KeyboardState(Keys.Down);
            Assert.Equal(HandleInput.menuSelectDirections.Down, input.menuSelections());

            // Down counts on its press, not 0.1 s later, and again once held 0.2 s; a stick pushed
            // 0.9 up counts as Up.
            input.update(new GameTime(TimeSpan.Zero, TimeSpan.FromSeconds(0.1)));
            Assert.Equal(HandleInput.menuSelectDirections.None, input.menuSelections());
            input.update(new GameTime(TimeSpan.Zero, TimeSpan.FromSeconds(0.1)));
            Assert.Equal(HandleInput.menuSelectDirections.Down, input.menuSelections());

            input.keyState = new KeyboardState();
            input.curState = new GamePadState(new GamePadThumbSticks(new Vector2(0, 0.9f), Vector2.Zero), new GamePadTriggers(), new GamePadButtons(), new GamePadDPad());
            input.update(new GameTime(TimeSpan.Zero, TimeSpan.FromSeconds(0.2)));
            Assert.Equal(HandleInput.menuSelectDirections.Up, input.menuSelections());
        }

        [Fact]
        public void TheKeyboardKeepsTheGameGoingWithNoGamepad()
        {
            Assert.True(new HandleInputOne(PlayerIndex.One).getCurrentState());
        }
    }
}
