// A stand-in for Microsoft.SmallBasic.Library, written from the program's calls alone.
namespace Microsoft.SmallBasic.Library.Internal
{
    /// <summary>
    /// The graphics window opens on first use and its thread ends with the program, so there is
    /// nothing to set up at the start or tear down at the end.
    /// </summary>
    public static class SmallBasicApplication
    {
        public static void BeginProgram()
        {
        }

        public static void EndProgram()
        {
        }
    }
}
