// Stand-in for System.Windows.MessageBox of the Windows Phone SDK, which no package serves for the
// desktop: the phone's message box, written to standard output. Also the namespace
// System.Windows.Resources, which a using names.
using System;

namespace System.Windows
{
    public static class MessageBox
    {
        public static void Show(string messageBoxText)
        {
            Console.WriteLine(messageBoxText);
        }
    }
}

namespace System.Windows.Resources
{
}
