static class Program
{
    /// <summary>
    /// C# starts only a method named Main; the generated program's entry is _Main.
    /// </summary>
    [System.STAThread]
    static void Main()
    {
        _SmallBasicProgram._Main();
    }
}
