// A stand-in for Microsoft.SmallBasic.Library, written from the program's calls alone.
using System.Diagnostics;

namespace Microsoft.SmallBasic.Library
{
    public static class Clock
    {
        private static readonly Stopwatch watch = Stopwatch.StartNew();

        /// <summary>
        /// Milliseconds since the library was first used.
        /// </summary>
        public static Primitive ElapsedMilliseconds
        {
            get { return watch.Elapsed.TotalMilliseconds; }
        }
    }
}
