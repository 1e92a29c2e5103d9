/*
 * Checks what survives closing, relaunching and losing focus. Records, game type and view carry
 * over through setting.dat only outside trial mode, and an empty setting.dat falls back to the
 * beginner board. Regaining focus must bring back the board, counters, clock and help screen
 * unchanged.
 */
using System.IO.IsolatedStorage;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Xunit;

namespace NewMinesweeping.Tests
{
    public class LifecycleTests
    {
        /// <summary>
        /// xUnit makes a new instance for every test, so CleanStore runs before each one.
        /// </summary>
        public LifecycleTests()
        {
            GameDriver.CleanStore();
        }

        [Fact]
        public void RecordsTypeAndViewAreKeptBetweenRunsOnlyOutsideTheTrial()
        {
            GameDriver.Play(game =>
            {
                Guide.IsTrialMode = false;
                game.TapCell(4, 4);
                game.OpenSafeCells(new int[0]);
                float best = game.Get<float>("chuJiFast");
                game.Tap(250, 390);
                game.Choose(5);
                game.Tap(70, 40);
                game.Tap(700, 60);
                game.Tap(700, 300);
                // The game is in non-trial mode here, and closing it must leave setting.dat in the
                // store.
                game.Close();
                Assert.True(IsolatedStorageFile.GetUserStoreForApplication().FileExists("setting.dat"));

                game.Launch();
                Assert.Equal(new[] { 1, 1 }, new[] { game.Get<int>("chuJiPlayed"), game.Get<int>("chuJiWon") });
                Assert.Equal(best, game.Get<float>("chuJiFast"));
                // 13 columns is the type 5 board, as in the board table in SettingsTests.
                Assert.Equal(new[] { 5, 1, 13 }, new[] { game.Get<int>("gameType"), game.Get<int>("gameViewType"), game.Columns });

                Guide.IsTrialMode = true;
                game.Close();
                game.Launch();
                // In trial mode the stored choice and record are not used: the game starts on type
                // 1 with no win counted.
                Assert.Equal(new[] { 1, 0 }, new[] { game.Get<int>("gameType"), game.Get<int>("chuJiWon") });

                game.Close();
                Guide.IsTrialMode = false;
                game.Launch();
                // Outside trial the stored values return, so closing the trial run did not write
                // its defaults over them.
                Assert.Equal(new[] { 5, 1 }, new[] { game.Get<int>("gameType"), game.Get<int>("chuJiWon") });
            });
        }

        [Fact]
        public void AnEmptySettingFileSaysRecordLoadFailedAndStartsOnTheBeginnerBoard()
        {
            GameDriver.Play(game =>
            {
                game.Close();
                // The empty file is made only after the game is closed, so zero bytes are what the
                // next launch reads.
                IsolatedStorageFile.GetUserStoreForApplication().CreateFile("setting.dat").Dispose();
                Guide.IsTrialMode = false;

                Assert.Contains("Record load failed", GameDriver.Output(() => game.Launch()));
                Assert.Equal(new[] { 1, 9, 9 }, new[] { game.Get<int>("gameType"), game.Columns, game.Rows });
            });
        }

        [Fact]
        public void LeavingAndComingBackRestoresTheWholeGameEveryTime()
        {
            GameDriver.Play(game =>
            {
                game.Choose(9);
                game.TapCell(4, 4);
                game.OpenSafeCells(new int[0]);
                game.TapCell(4, 4);
                int[] mine = game.Cells().First(c => game.Mine(c[0], c[1]));
                // Flagging a mine means the restored state must include a flag, not only opened
                // cells.
                game.Flag(mine[0], mine[1]);
                game.Tap(70, 120);
                object[] before = Snapshot(game);
                Assert.True(game.Get<int>("zongFeng") > 0);

                // Two rounds show that a game which was itself restored restores again.
                for (int time = 0; time < 2; time++)
                {
                    game.Focus(false);
                    game.Again();
                    game.Focus(true);
                    // Assert.Equal compares the arrays item by item and the int[] board inside by
                    // content, so one changed cell fails.
                    Assert.Equal(before, Snapshot(game));
                    Assert.Equal(before[0], game.Board());
                }
                game.Tap(700, 420);
                Assert.True(game.Playing);
            });
        }

        /// <summary>
        /// Reads the values in a fixed order, because snapshots are compared position by position.
        /// </summary>
        private static object[] Snapshot(GameDriver game)
        {
            return new object[]
            {
                game.Board(), game.Get<int>("gameType"), game.Get<int>("mineShowShu"), game.Get<float>("gameTimeShu2"),
                game.Get<int>("guanShu"), game.Get<int>("zongFeng"), game.Get<bool>("isHelp"), game.Get<bool>("isInGame"),
                game.Get<Vector2>("mapZuoBiao")
            };
        }
    }
}
