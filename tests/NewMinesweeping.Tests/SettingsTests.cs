/*
 * Drives the settings and help screens by tapping the running game and reading its fields.
 * Settings and help pause the clock, and the tap at (700, 420) resumes it within half a second. OK
 * starts the chosen type, or in trial only prints a purchase prompt. Help's save and load go
 * through save.dat in isolated storage, and console messages are caught with GameDriver.Output.
 */
using System;
using System.IO;
using System.IO.IsolatedStorage;
using System.Linq;
using System.Threading;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Xunit;

namespace NewMinesweeping.Tests
{
    public class SettingsTests
    {
        /// <summary>
        /// xUnit makes a new instance for every test, so CleanStore runs before each one; the
        /// missing-save check relies on it.
        /// </summary>
        public SettingsTests()
        {
            GameDriver.CleanStore();
        }

        [Fact]
        public void SettingsStopTheClockMarkTheChoiceAndCancelGoesOnWhereItStopped()
        {
            GameDriver.Play(game =>
            {
                game.TapCell(4, 4);
                game.Tap(70, 40);
                Assert.True(game.Get<bool>("isSetting"));
                // The clock read on entering settings is the base for the resumed gameTimeShu
                // check.
                float stopped = game.Get<float>("gameTimeShu2");

                game.Tap(300, 420);
                game.Tap(700, 60);
                // These taps only mark a pending choice in zsGameType and zsGameViewType; gameType
                // stays 1 because cancel follows.
                Assert.Equal(6, game.Get<int>("zsGameType"));
                Assert.Equal(1, game.Get<int>("zsGameViewType"));
                // Sleeping 1.1 s exceeds the 0.5 s window below, so a clock that kept running
                // through settings would fail the range check.
                Thread.Sleep(1100);
                game.Tap(700, 420);

                Assert.True(game.Get<bool>("isInGame"));
                Assert.Equal(1, game.Get<int>("gameType"));
                Assert.True(game.Playing);
                Assert.InRange(game.Get<float>("gameTimeShu"), stopped, stopped + 0.5f);
            });
        }

        [Fact]
        public void OkInTrialPromptsThePurchaseAndKeepsTheGame()
        {
            GameDriver.Play(game =>
            {
                game.TapCell(4, 4);
                game.Tap(70, 40);
                game.Tap(100, 300);

                string output = GameDriver.Output(() => game.Tap(700, 300));

                Assert.Contains("Click OK to buy the game.", output);
                Assert.Contains("marketplace", output);
                Assert.Equal(1, game.Get<int>("gameType"));
                Assert.True(game.Get<bool>("isGameBegin"));
                // The game in progress is kept: type 1, begun, and Shown(4, 4) still 1.
                Assert.Equal(1, game.Shown(4, 4));
            });
        }

        [Fact]
        public void OkStartsEachTypeWithItsBoardAndAViewLoadsItsImages()
        {
            // Indexed by type minus one: columns, rows, mines, and 1 when the board wraps. Type 5,
            // for instance, is boards[4]: 13 x 13 with 49 mines, wrapping.
            int[][] boards =
            {
                new[] { 9, 9, 10, 0 }, new[] { 16, 16, 40, 0 }, new[] { 30, 16, 99, 0 },
                new[] { 30, 16, 99, 1 }, new[] { 13, 13, 49, 1 }, new[] { 22, 22, 135, 1 },
                new[] { 8, 8, 8, 0 }, new[] { 30, 16, 99, 1 }, new[] { 22, 22, 120, 1 }
            };
            GameDriver.Play(game =>
            {
                // Before the view changes, the mine0 field holds a texture named mine02.
                Assert.Equal("mine02", game.Get<Texture2D>("mine0").Name);
                // Counting down ends on type 1, and mineShowShu must equal the mine count as soon
                // as each board starts.
                for (int type = 9; type >= 1; type--)
                {
                    game.Choose(type);
                    Assert.Equal(type, game.Get<int>("gameType"));
                    Assert.Equal(boards[type - 1], new[] { game.Columns, game.Rows, game.Get<int>("mineShu"), game.Wraps ? 1 : 0 });
                    Assert.Equal(boards[type - 1][2], game.Get<int>("mineShowShu"));
                }

                game.Tap(70, 40);
                game.Tap(700, 60);
                // The same taps as in LifecycleTests switch to view 1, after which the textures
                // carry the new names.
                game.Tap(700, 300);
                Assert.Equal(1, game.Get<int>("gameViewType"));
                Assert.Equal("mine0", game.Get<Texture2D>("mine0").Name);
                Assert.Equal("mine8", game.Get<Texture2D>("mine8").Name);
            });
        }

        [Fact]
        public void HelpStopsTheClockRecordShowsAndHidesAndCancelReturns()
        {
            GameDriver.Play(game =>
            {
                game.TapCell(4, 4);
                game.Tap(70, 120);
                Assert.True(game.Get<bool>("isHelp"));
                Assert.False(game.Get<bool>("isInGame"));
                float stopped = game.Get<float>("gameTimeShu2");
                Thread.Sleep(1100);

                // The same spot toggles isRecordShow, so two taps bring it back to false.
                game.Tap(100, 420);
                Assert.True(game.Get<bool>("isRecordShow"));
                game.Tap(100, 420);
                Assert.False(game.Get<bool>("isRecordShow"));

                game.Tap(700, 420);
                Assert.False(game.Get<bool>("isHelp"));
                Assert.True(game.Playing);
                Assert.InRange(game.Get<float>("gameTimeShu"), stopped, stopped + 0.5f);

                game.Choose(8);
                game.TapCell(4, 4);
                // newGameTime is moved 500 s back, so opening help must give an elapsed
                // gameTimeShu between 500 and 501.
                game.Set("newGameTime", DateTime.Now.AddSeconds(-500));
                game.Tap(70, 120);
                Assert.True(game.Get<bool>("isGameBegin"));
                Assert.InRange(game.Get<float>("gameTimeShu"), 500f, 501f);
            });
        }

        [Fact]
        public void SaveAndLoadDoNothingInTrial()
        {
            GameDriver.Play(game =>
            {
                game.TapCell(4, 4);
                game.Tap(70, 120);
                // Both the save and load taps must print nothing and create no save.dat, and help
                // stays open.
                string output = GameDriver.Output(() =>
                {
                    game.Tap(300, 420);
                    game.Tap(500, 420);
                });

                Assert.Equal("", output);
                Assert.False(Store().FileExists("save.dat"));
                Assert.True(game.Get<bool>("isHelp"));
            });
        }

        [Fact]
        public void LoadBringsBackTheSavedGame()
        {
            GameDriver.Play(game =>
            {
                game.Choose(7);
                game.TapCell(4, 4);
                game.OpenSafeCells(new int[0]);
                game.TapCell(4, 4);
                int[] mine = game.Cells().First(c => game.Mine(c[0], c[1]));
                // Type 7 has 8 mines, so this flag brings mineShowShu to 7, which the load must
                // restore.
                game.Flag(mine[0], mine[1]);
                int[] board = game.Board();
                game.Tap(70, 120);
                float time = game.Get<float>("gameTimeShu2");

                // After saving, the test leaves help and starts a type 2 game, so the load has a
                // different game to replace.
                Assert.Contains("The save is complete", GameDriver.Output(() => game.Tap(300, 420)));
                game.Tap(700, 420);
                game.Choose(2);
                game.TapCell(4, 4);
                game.Tap(70, 120);
                game.Tap(500, 420);
                game.Frame();

                Assert.Equal(7, game.Get<int>("gameType"));
                Assert.Equal(1, game.Get<int>("guanShu"));
                Assert.Equal(7, game.Get<int>("mineShowShu"));
                // The loaded board must equal the one taken before saving, cell for cell.
                Assert.Equal(board, game.Board());
                Assert.True(game.Playing);
                Assert.InRange(game.Get<float>("gameTimeShu"), time, time + 0.5f);

                // More cells are opened and the save is loaded again; tapping a mine whose Shown
                // is 0 must then end the game.
                game.OpenSafeCells(new int[0]);
                game.Tap(70, 120);
                game.Tap(500, 420);
                game.Frame();
                int[] other = game.Cells().First(c => game.Mine(c[0], c[1]) && game.Shown(c[0], c[1]) == 0);
                game.TapCell(other[0], other[1]);
                Assert.False(game.Get<bool>("isInGame"));
            });
        }

        [Fact]
        public void LoadWithoutASaveOrFromAnEmptyOneSaysSoAndTheGameGoesOn()
        {
            GameDriver.Play(game =>
            {
                Guide.IsTrialMode = false;
                game.TapCell(4, 4);
                game.Tap(70, 120);
                // The store was cleaned before the test, so no save.dat exists yet.
                Assert.Contains("The archive does not exist", GameDriver.Output(() => game.Tap(500, 420)));

                Store().CreateFile("save.dat").Dispose();
                // A zero-byte save.dat gives a different message from a missing one.
                Assert.Contains("Failed to load", GameDriver.Output(() => game.Tap(500, 420)));
                game.Tap(700, 420);
                Assert.Equal(1, game.Get<int>("gameType"));
                Assert.True(game.Playing);
            });
        }

        private static IsolatedStorageFile Store()
        {
            return IsolatedStorageFile.GetUserStoreForApplication();
        }
    }
}
