/*
 * Checks the first launch from a clean store: the game is in play on type 1, a 9 x 9 board with 10
 * mines and a zero clock, with its textures and fonts loaded.
 */
using Microsoft.Xna.Framework.Graphics;
using Xunit;

namespace NewMinesweeping.Tests
{
    public class StartTests
    {
        [Fact]
        public void StartsOnTheBeginnerBoardWithItsContent()
        {
            // Called inside the test, since this class has no constructor that cleans the store
            // first.
            GameDriver.CleanStore();
            GameDriver.Play(game =>
            {
                Assert.True(game.Get<bool>("isInGame"));
                Assert.Equal(1, game.Get<int>("gameType"));
                Assert.Equal(9, game.Get<int>("leiGeLieShu"));
                Assert.Equal(9, game.Get<int>("leiGeHanShu"));
                Assert.Equal(10, game.Get<int>("mineShu"));
                Assert.Equal(10, game.Get<int>("mineShowShu"));
                Assert.Equal(0f, game.Get<float>("gameTimeShu"));
                foreach (string texture in new[] { "geZi1", "backGround", "mine0", "mine8", "coverTu", "helpJieMingTu", "gameViewTypeTu2" })
                {
                    Assert.NotNull(game.Get<Texture2D>(texture));
                }
                Assert.NotNull(game.Get<SpriteFont>("gameFont"));
                Assert.NotNull(game.Get<SpriteFont>("settingFont"));
            });
        }
    }
}
