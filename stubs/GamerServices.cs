// Stand-in for Microsoft.Xna.Framework.GamerServices of the Windows Phone XNA Framework, which no
// package serves for the desktop: the Guide's marketplace and its system message box. The game is
// unpaid here: IsTrialMode answers true, and only a test's own call sets it otherwise. The message
// box is written to standard output and answered at once with its focus button.
using System;
using System.Collections.Generic;
using System.Threading;

namespace Microsoft.Xna.Framework.GamerServices
{
    public enum MessageBoxIcon
    {
        None,
        Alert,
        Error,
        Warning
    }

    public static class Guide
    {
        private static bool isTrialMode = true;

        public static bool IsTrialMode
        {
            get { return isTrialMode; }
            set { isTrialMode = value; }
        }

        public static IAsyncResult BeginShowMessageBox(string title, string text, IEnumerable<string> buttons, int focusButton, MessageBoxIcon icon, AsyncCallback callback, object state)
        {
            Console.WriteLine(title);
            Console.WriteLine(text);
            Console.WriteLine("[" + string.Join("] [", buttons) + "]");
            MessageBoxResult result = new MessageBoxResult(focusButton, state);
            if (callback != null)
            {
                callback(result);
            }
            return result;
        }

        public static int? EndShowMessageBox(IAsyncResult result)
        {
            return ((MessageBoxResult)result).Button;
        }

        public static void ShowMarketplace(PlayerIndex player)
        {
            Console.WriteLine("The marketplace can't be reached here.");
        }

        private class MessageBoxResult : IAsyncResult
        {
            private readonly ManualResetEvent waitHandle = new ManualResetEvent(true);

            public MessageBoxResult(int? button, object state)
            {
                Button = button;
                AsyncState = state;
            }

            public int? Button { get; private set; }
            public object AsyncState { get; private set; }
            public WaitHandle AsyncWaitHandle { get { return waitHandle; } }
            public bool CompletedSynchronously { get { return true; } }
            public bool IsCompleted { get { return true; } }
        }
    }
}
