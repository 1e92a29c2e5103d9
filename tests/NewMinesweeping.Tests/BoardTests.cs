/*
 * Checks the default type 1 board through GameDriver: mines laid at the first tap, zero regions,
 * losing, winning and its statistics, chords, flags by the mode panel, and scrolling by the
 * minimap. Each test gets a fresh game and an emptied store, so played and won counts start from
 * nothing. Answers come from Game1's private fields, compared with the board the driver
 * recomputes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Microsoft.Xna.Framework;
using Xunit;

namespace NewMinesweeping.Tests
{
    public class BoardTests
    {
        public BoardTests()
        {
            GameDriver.CleanStore();
        }

        [Fact]
        public void FirstTapLaysTheMinesAwayFromItOpensItsZeroRegionAndStartsTheClock()
        {
            GameDriver.Play(game =>
            {
                game.TapCell(4, 4);

                Assert.True(game.Playing);
                // Expects ten mines, none in the 3 × 3 block around the first tap, and each safe
                // cell's leiShu equal to the driver's own count of mine neighbours.
                Assert.Equal(10, game.Cells().Count(c => game.Mine(c[0], c[1])));
                Assert.DoesNotContain(game.Around(4, 4).Concat(new[] { new[] { 4, 4 } }), c => game.Mine(c[0], c[1]));
                foreach (int[] cell in game.Cells().Where(c => !game.Mine(c[0], c[1])))
                {
                    Assert.Equal(game.MinesAround(cell[0], cell[1]), game.Cell(cell[0], cell[1], "leiShu"));
                }
                HashSet<int> region = game.Region(4, 4);
                // Cells are keyed column × 9 + row, which matches Region's key only while the
                // board has 9 rows; (2, 5) is 23. Exactly the region is open and the rest closed.
                Assert.All(game.Cells(), c => Assert.Equal(region.Contains(c[0] * 9 + c[1]) ? 1 : 0, game.Shown(c[0], c[1])));
                // Sleeping 1.1 s before a frame lets the clock pass a whole second.
                Thread.Sleep(1100);
                game.Frame();
                Assert.True(game.Get<float>("gameTimeShu") >= 1);
            });
        }

        [Fact]
        public void TappingAMineLosesAndTheGameOverScreenCountsItOffersAgainAndExits()
        {
            GameDriver.Play(game =>
            {
                bool exited = false;
                // Records the exit that (550, 390) on the second game over screen triggers.
                game.Game.Exiting += (sender, e) => exited = true;
                game.TapCell(4, 4);
                int[] mine = game.Cells().First(c => game.Mine(c[0], c[1]));
                game.TapCell(mine[0], mine[1]);

                Assert.All(game.Cells().Where(c => game.Mine(c[0], c[1])), c => Assert.Equal(1, game.Shown(c[0], c[1])));
                Assert.False(game.Get<bool>("isInGame"));
                // Right after the loss isGameOver is still false; only a frame after the
                // half-second wait shows the screen, with one game played, none won and chuJiFast
                // at 999.
                Assert.False(game.Get<bool>("isGameOver"));
                game.WaitForTheGameOverScreen();
                Assert.True(game.Get<bool>("isGameOver"));
                Assert.False(game.Get<bool>("isWinTrue"));
                Assert.Equal(1, game.Get<int>("chuJiPlayed"));
                Assert.Equal(0, game.Get<int>("chuJiWon"));
                Assert.Equal(999f, game.Get<float>("chuJiFast"));

                // (250, 390) starts a new board of the same type, with every cell closed and the
                // counter back at 10.
                game.Tap(250, 390);
                Assert.True(game.Get<bool>("isInGame"));
                Assert.False(game.Get<bool>("isGameBegin"));
                Assert.Equal(1, game.Get<int>("gameType"));
                Assert.Equal(10, game.Get<int>("mineShowShu"));
                Assert.All(game.Cells(), c => Assert.Equal(0, game.Shown(c[0], c[1])));

                game.TapCell(4, 4);
                mine = game.Cells().First(c => game.Mine(c[0], c[1]));
                game.TapCell(mine[0], mine[1]);
                game.WaitForTheGameOverScreen();
                game.Tap(550, 390);
                Assert.True(exited);
            });
        }

        [Fact]
        public void OpeningTheLastSafeCellsThroughAZeroRegionWinsOnceWithTheBestTime()
        {
            GameDriver.Play(game =>
            {
                // Finds a closed safe zero cell with a closed zero neighbour, a zero region the
                // first tap left shut; opening everything but that region keeps play going.
                int[] zero = game.StartUntil(4, 4, c => game.Shown(c[0], c[1]) == 0 && !game.Mine(c[0], c[1])
                    && game.MinesAround(c[0], c[1]) == 0 && game.Around(c[0], c[1]).Any(n => game.Shown(n[0], n[1]) == 0 && game.MinesAround(n[0], n[1]) == 0));
                game.OpenSafeCells(game.Region(zero[0], zero[1]));
                Assert.True(game.Playing);

                // This one tap opens the region and, with it, the last safe cells, so the win is
                // recorded once and chuJiFast takes the game's time.
                game.TapCell(zero[0], zero[1]);

                Assert.True(game.Get<bool>("isGameOver"));
                Assert.True(game.Get<bool>("isWinTrue"));
                Assert.Equal(1, game.Get<int>("chuJiPlayed"));
                Assert.Equal(1, game.Get<int>("chuJiWon"));
                Assert.Equal(game.Get<float>("gameTimeShu"), game.Get<float>("chuJiFast"));
                Assert.True(game.Get<bool>("isBest"));
            });
        }

        [Fact]
        public void ChordOpensTheNeighboursOnlyWhenTheFlagsMatchItsNumber()
        {
            GameDriver.Play(game =>
            {
                int[] number = game.StartUntil(4, 4, c => Chordable(game, c));
                List<int[]> mines = game.Around(number[0], number[1]).Where(n => game.Mine(n[0], n[1])).ToList();
                List<int[]> closed = game.Around(number[0], number[1]).Where(n => !game.Mine(n[0], n[1]) && game.Shown(n[0], n[1]) == 0).ToList();
                // All mines but the first are flagged, one flag short of the number, so the chord
                // must open nothing; with a single mine, no flag is placed.
                foreach (int[] mine in mines.Skip(1))
                {
                    game.Flag(mine[0], mine[1]);
                }

                game.TapCell(number[0], number[1]);
                Assert.All(closed, n => Assert.Equal(0, game.Shown(n[0], n[1])));

                game.Flag(mines[0][0], mines[0][1]);
                game.TapCell(number[0], number[1]);
                Assert.All(closed, n => Assert.Equal(1, game.Shown(n[0], n[1])));
                Assert.True(game.Playing || game.Get<bool>("isWinTrue"));
            });
        }

        [Fact]
        public void ChordWithAFlagOnASafeCellOpensTheMineAndLoses()
        {
            GameDriver.Play(game =>
            {
                int[] number = game.StartUntil(4, 4, c => Chordable(game, c));
                List<int[]> mines = game.Around(number[0], number[1]).Where(n => game.Mine(n[0], n[1])).ToList();
                int[] safe = game.Around(number[0], number[1]).First(n => !game.Mine(n[0], n[1]) && game.Shown(n[0], n[1]) == 0);
                foreach (int[] mine in mines.Skip(1))
                {
                    game.Flag(mine[0], mine[1]);
                }
                // The flag count now matches the number, but one flag sits on a safe cell, leaving
                // mines[0] unflagged for the chord to open.
                game.Flag(safe[0], safe[1]);

                game.TapCell(number[0], number[1]);

                Assert.Equal(1, game.Shown(mines[0][0], mines[0][1]));
                Assert.False(game.Get<bool>("isInGame"));
                Assert.False(game.Get<bool>("isWinTrue"));
            });
        }

        [Fact]
        public void ModePanelHeldAndACellTappedTogglesItsFlagAndTheCounter()
        {
            GameDriver.Play(game =>
            {
                // Before the first tap, a flag does nothing: the cell stays closed and the counter
                // stays at 10.
                game.Flag(0, 0);
                Assert.Equal(0, game.Shown(0, 0));
                Assert.Equal(10, game.Get<int>("mineShowShu"));

                game.TapCell(4, 4);
                int[] cell = game.Cells().First(c => game.Shown(c[0], c[1]) == 0);
                game.Flag(cell[0], cell[1]);
                Assert.Equal(2, game.Shown(cell[0], cell[1]));
                Assert.Equal(9, game.Get<int>("mineShowShu"));

                // A tap on a flagged cell leaves it flagged and play running, whether or not it
                // hides a mine.
                game.TapCell(cell[0], cell[1]);
                Assert.Equal(2, game.Shown(cell[0], cell[1]));
                Assert.True(game.Playing);

                game.Flag(cell[0], cell[1]);
                Assert.Equal(0, game.Shown(cell[0], cell[1]));
                Assert.Equal(10, game.Get<int>("mineShowShu"));
            });
        }

        [Fact]
        public void MinimapTapMovesTheViewWithinAClassicBoardAndAroundANewOne()
        {
            GameDriver.Play(game =>
            {
                // A tap at the far corner of a classic minimap stops the view at (18, 18), and a
                // tap at the near corner brings it back to (0, 0).
                game.TapMinimap(9 * 18 - 1, 9 * 18 - 1);
                Assert.Equal(new Vector2(18, 18), game.Get<Vector2>("mapZuoBiao"));
                game.TapMinimap(1, 1);
                Assert.Equal(new Vector2(0, 0), game.Get<Vector2>("mapZuoBiao"));

                game.Choose(5);
                game.TapMinimap(1, 1);
                // On the New board the expected 1 − 4 × 12 + 13 × 12 = 109 for both coordinates
                // goes below zero and comes back around, where a classic board stops at 0.
                Assert.Equal(new Vector2(1 - 4 * 12 + 13 * 12), game.Get<Vector2>("mapZuoBiao"));

                // With the view 109 / 12 ≈ 9.08 cells in, (770, 30) is 7 columns right in the top
                // row: column 16 wraps to 3, row 9, and as the first tap it opens (3, 9).
                game.Tap(770, 30);
                Assert.Equal(1, game.Shown(3, 9));
            });
        }

        private static bool Chordable(GameDriver game, int[] c)
        {
            // A chord needs an opened number with at least one closed safe neighbour, so that it
            // has something to open.
            return game.Shown(c[0], c[1]) == 1 && game.MinesAround(c[0], c[1]) > 0
                && game.Around(c[0], c[1]).Any(n => !game.Mine(n[0], n[1]) && game.Shown(n[0], n[1]) == 0);
        }
    }
}
