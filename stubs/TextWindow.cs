// A stand-in for Microsoft.SmallBasic.Library, written from the program's calls alone.
using System;
using System.Threading;

namespace Microsoft.SmallBasic.Library
{
    /// <summary>
    /// The console is the program's text window.
    /// </summary>
    public static class TextWindow
    {
        private static bool visible;

        public static void WriteLine(Primitive data)
        {
            visible = true;
            Console.WriteLine(data);
        }

        // A program run on a background thread ends with its host process, so it has nothing to keep
        // open for a reader, and its host may have no one to press a key.
        public static void PauseIfVisible()
        {
            if (visible && !Thread.CurrentThread.IsBackground)
            {
                Console.WriteLine("Press any key to continue...");
                Console.ReadKey(true);
            }
        }
    }
}
