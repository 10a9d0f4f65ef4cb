// A stand-in for Microsoft.SmallBasic.Library, written from the program's calls alone.
namespace Microsoft.SmallBasic.Library
{
    public static class Math
    {
        private static readonly System.Random random = new System.Random();

        /// <summary>
        /// A whole number from 1 to maxNumber.
        /// </summary>
        public static Primitive GetRandomNumber(Primitive maxNumber)
        {
            return random.Next(1, (int)maxNumber.Number + 1);
        }
    }
}
