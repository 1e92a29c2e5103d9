/*
 * Plays arcade types 7, 8 and 9 and a New board of type 5 through GameDriver. Each test runs on a
 * fresh game from Play, and results are read back from Game1's private fields by name.
 * gameTimeShu2 is set directly so that a single frame reaches a time limit.
 */
using System;
using System.Diagnostics;
using System.Linq;
using Xunit;

namespace NewMinesweeping.Tests
{
    public class ArcadeTests
    {
        public ArcadeTests()
        {
            // xUnit builds a new instance for each test, so this runs before every test and no
            // setting.dat or save.dat carries records over.
            GameDriver.CleanStore();
        }

        [Fact]
        public void Arcade1WonMovesOnAndLostScoresTheLevelsAndTheFlaggedMines()
        {
            GameDriver.Play(game =>
            {
                // Type 7's tile is at (500, 180): column (7 − 1) / 3 = 2 gives 2 × 200 + 100, and
                // row (7 − 1) % 3 = 0 gives 180.
                game.Choose(7);
                game.TapCell(4, 4);
                // An empty left-out set opens every safe cell and wins the board; the asserts then
                // find a fresh, untouched board with guanShu at 1.
                game.OpenSafeCells(new int[0]);

                Assert.Equal(1, game.Get<int>("guanShu"));
                Assert.True(game.Get<bool>("isInGame"));
                Assert.False(game.Get<bool>("isGameBegin"));
                Assert.Equal(8, game.Get<int>("mineShowShu"));
                Assert.All(game.Cells(), c => Assert.Equal(0, game.Shown(c[0], c[1])));

                game.TapCell(4, 4);
                int[][] mines = game.Cells().Where(c => game.Mine(c[0], c[1])).ToArray();
                game.Flag(mines[0][0], mines[0][1]);
                game.TapCell(mines[1][0], mines[1][1]);

                Assert.False(game.Get<bool>("isInGame"));
                Assert.Equal(8 + 1, game.Get<int>("zongFeng"));
                Assert.Equal(9, game.Get<int>("modl1High"));
                Assert.Equal(DateTime.Now.Date, game.Get<DateTime>("modl1Time").Date);
                Assert.True(game.Get<bool>("isBest"));

                // (250, 390) on the delayed game over screen starts another board; it is won
                // again, and choosing type 8 afterwards leaves guanShu at 0.
                game.WaitForTheGameOverScreen();
                game.Tap(250, 390);
                game.TapCell(4, 4);
                game.OpenSafeCells(new int[0]);
                game.Choose(8);
                Assert.Equal(0, game.Get<int>("guanShu"));
            });
        }

        [Fact]
        public void Arcade1EndsAt300SecondsAndArcade2At999CountingItsLevels()
        {
            GameDriver.Play(game =>
            {
                game.Choose(7);
                game.TapCell(4, 4);
                // With gameTimeShu2 at 300, the next frame ends the game; no board was won, so
                // zongFeng stays 0.
                game.Set("gameTimeShu2", 300f);
                game.Frame();
                Assert.False(game.Get<bool>("isInGame"));
                Assert.Equal(0, game.Get<int>("zongFeng"));
                game.WaitForTheGameOverScreen();
                game.Tap(250, 390);

                game.Choose(8);
                game.TapCell(4, 4);
                // With guanShu forced to 2 and the clock at 998.99, one frame ends the game, and 2
                // × 99 = 198 is expected in both zongFeng and modl2High.
                game.Set("guanShu", 2);
                game.Set("gameTimeShu2", 998.99f);
                game.Frame();
                Assert.False(game.Get<bool>("isInGame"));
                Assert.Equal(2 * 99, game.Get<int>("zongFeng"));
                Assert.Equal(2 * 99, game.Get<int>("modl2High"));
            });
        }

        [Fact]
        public void Arcade3WonAddsTheSecondsLeftAndStartsTheClockAgain()
        {
            GameDriver.Play(game =>
            {
                game.Choose(9);
                game.TapCell(4, 4);
                game.Set("gameTimeShu2", 100f);
                // The stopwatch bounds the real seconds spent opening: at 3.4 s, zongFeng must lie
                // between 999 − 100 − 3 − 1 = 895 and 899.
                Stopwatch playing = Stopwatch.StartNew();
                game.OpenSafeCells(new int[0]);

                Assert.Equal(1, game.Get<int>("guanShu"));
                Assert.InRange(game.Get<int>("zongFeng"), 999 - 100 - (int)playing.Elapsed.TotalSeconds - 1, 999 - 100);
                Assert.Equal(0f, game.Get<float>("gameTimeShu"));
            });
        }

        [Fact]
        public void NewBoardsCountOpenAndChordAcrossTheirEdges()
        {
            GameDriver.Play(game =>
            {
                game.Choose(5);
                // Taps the corner of fresh boards until an opened number has a closed safe
                // neighbour more than one column away, one reached across the left or right edge.
                int[] edge = game.StartUntil(0, 0, c => game.Shown(c[0], c[1]) == 1 && game.MinesAround(c[0], c[1]) > 0
                    && game.Around(c[0], c[1]).Any(n => Math.Abs(n[0] - c[0]) > 1 && !game.Mine(n[0], n[1]) && game.Shown(n[0], n[1]) == 0));

                Assert.DoesNotContain(game.Around(0, 0), c => game.Mine(c[0], c[1]));
                // (12, 12) is a diagonal neighbour of (0, 0) across both edges when Around wraps
                // −1 to 12, so opening it shows the zero region wrapping.
                Assert.Equal(1, game.Shown(12, 12));
                foreach (int[] cell in game.Cells().Where(c => !game.Mine(c[0], c[1])))
                {
                    Assert.Equal(game.MinesAround(cell[0], cell[1]), game.Cell(cell[0], cell[1], "leiShu"));
                }

                foreach (int[] mine in game.Around(edge[0], edge[1]).Where(n => game.Mine(n[0], n[1])))
                {
                    game.Flag(mine[0], mine[1]);
                }
                // With every mine around it flagged, tapping the opened number chords and opens
                // each safe neighbour, the wrapped one included.
                game.TapCell(edge[0], edge[1]);
                Assert.All(game.Around(edge[0], edge[1]).Where(n => !game.Mine(n[0], n[1])), n => Assert.Equal(1, game.Shown(n[0], n[1])));
            });
        }
    }
}
