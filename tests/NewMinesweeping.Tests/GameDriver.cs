using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.IO.IsolatedStorage;
using System.Reflection;
using System.Threading;
using Microsoft.Phone.Shell;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input.Touch;
using NewMinesweeping;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace NewMinesweeping.Tests
{
    /// <summary>
    /// Starts Game1 as Program does and drives it by touches and frames. MonoGame keeps the thread
    /// that first touched it as its own, so every game of the test run lives on one thread.
    /// </summary>
    internal sealed class GameDriver : IDisposable
    {
        /// <summary>
        /// Every Play body is queued here and run by the one worker thread, so all games share the
        /// thread MonoGame bound itself to. The queue is never completed, so that thread lives for
        /// the whole run.
        /// </summary>
        private static readonly BlockingCollection<Action> work = new BlockingCollection<Action>();

        static GameDriver()
        {
            Thread thread = new Thread(() =>
            {
                foreach (Action action in work.GetConsumingEnumerable())
                {
                    action();
                }
            });
            // A background thread, so the test host can exit while the worker still blocks on the
            // empty queue.
            thread.IsBackground = true;
            thread.Start();
        }

        public Game1 Game { get; private set; }

        public GameDriver()
        {
            Launch();
        }

        /// <summary>Starts a PhoneApplicationService and a Game1 as Program does, and runs a frame.</summary>
        public void Launch()
        {
            PhoneApplicationService phone = new PhoneApplicationService();
            Game = new Game1();
            phone.Run(Game);
            Game.Components.Add(new TouchScreen(Game));
            Game.RunOneFrame();
        }

        /// <summary>Exits the game as its Exit button does.</summary>
        public void Close()
        {
            Game.Exit();
            // The frame lets the exit run before disposal; LifecycleTests expects setting.dat to
            // exist after it.
            Frame();
            Game.Dispose();
        }

        /// <summary>The window loses the focus or gets it back.</summary>
        public void Focus(bool active)
        {
            // Game keeps its platform in a non-public field. IsActive is set on it by reflection
            // to fake a focus change.
            object platform = typeof(Microsoft.Xna.Framework.Game).GetField("Platform", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Game);
            platform.GetType().GetProperty("IsActive").SetValue(platform, active);
        }

        /// <summary>Runs a test body on the games' thread.</summary>
        public static void Play(Action<GameDriver> body)
        {
            // An exception thrown on the worker would never reach xUnit's thread, so it is kept
            // here and rethrown after the wait, with the original as its inner exception.
            Exception failure = null;
            using (ManualResetEventSlim done = new ManualResetEventSlim())
            {
                work.Add(() =>
                {
                    try
                    {
                        using (GameDriver driver = new GameDriver())
                        {
                            body(driver);
                        }
                    }
                    catch (Exception e)
                    {
                        failure = e;
                    }
                    // Set after the catch, so Wait returns whether the body passed or threw.
                    done.Set();
                });
                done.Wait();
            }
            if (failure != null)
            {
                throw new Exception(failure.Message, failure);
            }
        }

        public static void CleanStore()
        {
            using (IsolatedStorageFile store = IsolatedStorageFile.GetUserStoreForApplication())
            {
                foreach (string file in new[] { "setting.dat", "save.dat" })
                {
                    if (store.FileExists(file))
                    {
                        store.DeleteFile(file);
                    }
                }
            }
        }

        public T Get<T>(string field)
        {
            return (T)Field(field).GetValue(Game);
        }

        public void Set(string field, object value)
        {
            Field(field).SetValue(Game, value);
        }

        public int Cell(int column, int row, string property)
        {
            object cell = Get<Array>("leiGes").GetValue(column, row);
            return Convert.ToInt32(cell.GetType().GetProperty(property).GetValue(cell));
        }

        public void Frame()
        {
            Game.RunOneFrame();
        }

        public void Press(int finger, float x, float y)
        {
            TouchScreen.Touch(finger, TouchLocationState.Pressed, new Vector2(x, y));
            Frame();
        }

        public void Release(int finger, float x, float y)
        {
            TouchScreen.Touch(finger, TouchLocationState.Released, new Vector2(x, y));
            Frame();
        }

        public void Tap(float x, float y)
        {
            Press(0, x, y);
            Release(0, x, y);
        }

        public int Columns
        {
            get { return Get<int>("leiGeLieShu"); }
        }

        public int Rows
        {
            get { return Get<int>("leiGeHanShu"); }
        }

        public bool Wraps
        {
            get { return Get<bool>("isNewGameType"); }
        }

        public bool Mine(int column, int row)
        {
            return Cell(column, row, "leiShu") == 9;
        }

        /// <summary>0 closed, 1 opened, 2 flagged.</summary>
        public int Shown(int column, int row)
        {
            return Cell(column, row, "isBeiFang");
        }

        public IEnumerable<int[]> Cells()
        {
            for (int column = 0; column < Columns; column++)
            {
                for (int row = 0; row < Rows; row++)
                {
                    yield return new[] { column, row };
                }
            }
        }

        /// <summary>The cells around a cell, across the edges on a New board.</summary>
        public IEnumerable<int[]> Around(int column, int row)
        {
            // Indices are wrapped with Columns and Rows added first, so -1 on a 9-wide board
            // becomes 8, not -1. Off-board neighbours are kept only when the board wraps, so a
            // classic corner has three.
            for (int c = column - 1; c <= column + 1; c++)
            {
                for (int r = row - 1; r <= row + 1; r++)
                {
                    int wc = (c + Columns) % Columns;
                    int wr = (r + Rows) % Rows;
                    bool inside = c >= 0 && c < Columns && r >= 0 && r < Rows;
                    if ((c != column || r != row) && (inside || Wraps))
                    {
                        yield return new[] { wc, wr };
                    }
                }
            }
        }

        public int MinesAround(int column, int row)
        {
            return Around(column, row).Count(n => Mine(n[0], n[1]));
        }

        /// <summary>What a tap on a closed safe cell opens: the cell, and for a zero its whole zero region and border.</summary>
        public HashSet<int> Region(int column, int row)
        {
            // Cells are keyed column * Rows + row; for example, (4, 4) on a 9-row board is 40. A
            // cell already in the set is not expanded again. Cells with a mine count are added but
            // not expanded, which gives the border.
            HashSet<int> region = new HashSet<int>();
            Stack<int[]> open = new Stack<int[]>();
            open.Push(new[] { column, row });
            while (open.Count > 0)
            {
                int[] cell = open.Pop();
                if (region.Add(cell[0] * Rows + cell[1]) && MinesAround(cell[0], cell[1]) == 0)
                {
                    foreach (int[] n in Around(cell[0], cell[1]))
                    {
                        open.Push(n);
                    }
                }
            }
            return region;
        }

        public void TapMinimap(float x, float y)
        {
            Vector2 corner = Get<Vector2>("diTuDianWeiZuoShangDian");
            Tap(corner.X + x, corner.Y + y);
        }

        /// <summary>Scrolls by the minimap so that the cell is in the view and gives its place on the screen.</summary>
        public Vector2 Show(int column, int row)
        {
            int step = Get<int>("diTuDianWeiJianGe");
            // The view is eight cells each way, so its corner is clamped to 0..Columns - 8. Column
            // 4 on a 9-wide board gives left 1.
            int left = Math.Max(0, Math.Min(column - 3, Columns - 8));
            int top = Math.Max(0, Math.Min(row - 3, Rows - 8));
            if (Get<Vector2>("mapZuoBiao") != new Vector2(left * step, top * step))
            {
                // The minimap puts a tapped point four cells in from the view's corner, so a tap
                // left + 4 steps in gives a view starting at left. The tap is skipped when the
                // view is already there, so no frame is spent.
                TapMinimap((left + 4) * step, (top + 4) * step);
            }
            return Place(column, row);
        }

        /// <summary>The cell's place on the screen in the current view.</summary>
        public Vector2 Place(int column, int row)
        {
            // mapZuoBiao is in minimap pixels, and dividing by the step gives cells. The board
            // starts at x 320 with 60-pixel cells, and +30 hits the centre. Column 4 in a view at
            // 1 lands at 320 + 180 + 30 = 530.
            Vector2 view = Get<Vector2>("mapZuoBiao") / Get<int>("diTuDianWeiJianGe");
            return new Vector2(320 + (column - view.X) * 60 + 30, (row - view.Y) * 60 + 30);
        }

        public void TapCell(int column, int row)
        {
            Vector2 place = Show(column, row);
            Tap(place.X, place.Y);
        }

        /// <summary>Holds a finger on the mode panel and taps the cell with a second one.</summary>
        public void Flag(int column, int row)
        {
            Vector2 place = Show(column, row);
            Thread.Sleep(250);
            // Finger 0 stays down on the mode panel while finger 1 presses and releases, and it is
            // released last.
            Press(0, 100, 230);
            Press(1, place.X, place.Y);
            Release(1, place.X, place.Y);
            Release(0, 100, 230);
        }

        public bool Playing
        {
            get { return Get<bool>("isInGame") && Get<bool>("isGameBegin"); }
        }

        /// <summary>
        /// Opens every closed safe cell but those left out, as a quick player would: a zero cell a
        /// frame, or all the numbers in one view in one frame.
        /// </summary>
        public void OpenSafeCells(ICollection<int> leftOut)
        {
            // Stops once a win or loss ends play, or when only the left-out cells remain.
            while (Playing)
            {
                List<int[]> closed = Cells().Where(c => Shown(c[0], c[1]) == 0 && !Mine(c[0], c[1]) && !leftOut.Contains(c[0] * Rows + c[1])).ToList();
                if (closed.Count == 0)
                {
                    return;
                }
                // Zeros go first, one per frame, because each opens a region and the closed list
                // is rebuilt on the next pass.
                int[] zero = closed.FirstOrDefault(c => MinesAround(c[0], c[1]) == 0);
                if (zero != null)
                {
                    TapCell(zero[0], zero[1]);
                    continue;
                }
                Show(closed[0][0], closed[0][1]);
                Vector2 view = Get<Vector2>("mapZuoBiao") / Get<int>("diTuDianWeiJianGe");
                // Only cells inside the current 8 by 8 view can be hit. All their touches are
                // queued before the single frame.
                foreach (int[] cell in closed.Where(c => c[0] >= view.X && c[0] < view.X + 8 && c[1] >= view.Y && c[1] < view.Y + 8))
                {
                    Vector2 place = Place(cell[0], cell[1]);
                    TouchScreen.Touch(0, TouchLocationState.Pressed, place);
                    TouchScreen.Touch(0, TouchLocationState.Released, place);
                }
                Frame();
            }
        }

        /// <summary>
        /// Taps the first cell of fresh boards until one is laid on which the search finds a cell.
        /// </summary>
        public int[] StartUntil(int column, int row, Func<int[], bool> wanted)
        {
            // Mines are laid by the first tap, so each attempt needs a fresh board and a tap.
            // After 50 boards the test fails.
            for (int board = 0; board < 50; board++)
            {
                TapCell(column, row);
                int[] found = Cells().FirstOrDefault(wanted);
                if (found != null)
                {
                    return found;
                }
                Again();
            }
            throw new Exception("no board for the case");
        }

        /// <summary>A lost game shows its screen half a second later.</summary>
        public void WaitForTheGameOverScreen()
        {
            // 600 ms outlasts the half-second delay, and the frame lets the game notice it.
            Thread.Sleep(600);
            Frame();
        }

        /// <summary>Every cell's state and count, to compare boards.</summary>
        public int[] Board()
        {
            // leiShu runs 0..9, so state * 10 + count is distinct per state and count; a flagged
            // mine gives 29.
            return Cells().Select(c => Shown(c[0], c[1]) * 10 + Cell(c[0], c[1], "leiShu")).ToArray();
        }

        /// <summary>Starts a new board of the same type, as Again does.</summary>
        public void Again()
        {
            typeof(Game1).GetMethod("LoadContent", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Game, null);
        }

        /// <summary>Settings, a type's tile and OK, with the trial off.</summary>
        public void Choose(int gameType)
        {
            Guide.IsTrialMode = false;
            Tap(70, 40);
            // Tiles sit in three rows of 200-wide columns. Type 5 is tapped at (300, 300) and type
            // 1 at (100, 180).
            Tap((gameType - 1) / 3 * 200 + 100, (gameType - 1) % 3 * 120 + 180);
            Tap(700, 300);
        }

        /// <summary>What the game writes to standard output (its message boxes) while the action runs.</summary>
        public static string Output(Action action)
        {
            TextWriter console = Console.Out;
            StringWriter output = new StringWriter();
            Console.SetOut(output);
            try
            {
                action();
            }
            finally
            {
                // Restored in finally, so a failing action still leaves the console as it was.
                Console.SetOut(console);
            }
            return output.ToString();
        }

        public void Dispose()
        {
            // Trial mode is static, so it is set back and every test starts in the trial.
            Guide.IsTrialMode = true;
            Game.Dispose();
        }

        private static FieldInfo Field(string name)
        {
            // GetField returns null for an unknown name, so a misspelled field fails in Get or Set
            // with a NullReferenceException.
            return typeof(Game1).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic);
        }
    }
}
