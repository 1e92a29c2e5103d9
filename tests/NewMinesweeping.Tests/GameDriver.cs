using System;
using System.Collections.Concurrent;
using System.IO.IsolatedStorage;
using System.Reflection;
using System.Threading;
using Microsoft.Phone.Shell;
using Microsoft.Xna.Framework;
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
            thread.IsBackground = true;
            thread.Start();
        }

        public readonly Game1 Game;

        public GameDriver()
        {
            new PhoneApplicationService();
            Game = new Game1();
            Game.Components.Add(new TouchScreen(Game));
            Game.RunOneFrame();
        }

        /// <summary>Runs a test body on the games' thread.</summary>
        public static void Play(Action<GameDriver> body)
        {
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

        public void Frame(int count = 1)
        {
            for (int i = 0; i < count; i++)
            {
                Game.RunOneFrame();
            }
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

        public void Dispose()
        {
            Game.Dispose();
        }

        private static FieldInfo Field(string name)
        {
            return typeof(Game1).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic);
        }
    }
}
