// A stand-in for Microsoft.SmallBasic.Library, written from the program's calls alone.
using System.Threading;

namespace Microsoft.SmallBasic.Library
{
    public static class Program
    {
        public static void Delay(Primitive milliSeconds)
        {
            Thread.Sleep((int)milliSeconds.Number);
        }
    }
}
