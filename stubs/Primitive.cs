// A stand-in for Microsoft.SmallBasic.Library, written from the program's calls alone.
// Values are compared only through their operators, never as keys.
#pragma warning disable 660, 661

using System.Globalization;

namespace Microsoft.SmallBasic.Library
{
    /// <summary>
    /// Every value is text that reads as a number where it is one. A variable that was never set
    /// is empty and counts as 0.
    /// </summary>
    public struct Primitive
    {
        private readonly string text;

        private Primitive(string text)
        {
            this.text = text;
        }

        internal bool IsNumber
        {
            get
            {
                double number;
                return string.IsNullOrEmpty(this.text) || double.TryParse(this.text, NumberStyles.Float, CultureInfo.InvariantCulture, out number);
            }
        }

        /// <summary>
        /// This stub reads numbers as double, while Small Basic keeps them as decimal, so
        /// fractional results can differ in their last digits.
        /// </summary>
        internal double Number
        {
            get
            {
                double number;
                double.TryParse(this.text, NumberStyles.Float, CultureInfo.InvariantCulture, out number);
                return number;
            }
        }

        public static implicit operator Primitive(string text)
        {
            return new Primitive(text);
        }

        public static implicit operator Primitive(double number)
        {
            return new Primitive(number.ToString(CultureInfo.InvariantCulture));
        }

        // Numbers add; anything else joins as text, as in "delay = " + delay.
        public static Primitive operator +(Primitive left, Primitive right)
        {
            if (left.IsNumber && right.IsNumber)
            {
                return left.Number + right.Number;
            }
            return left.ToString() + right.ToString();
        }

        public static Primitive operator -(Primitive left, Primitive right)
        {
            return left.Number - right.Number;
        }

        public static Primitive operator *(Primitive left, Primitive right)
        {
            return left.Number * right.Number;
        }

        public static Primitive operator /(Primitive left, Primitive right)
        {
            return left.Number / right.Number;
        }

        public static bool operator ==(Primitive left, Primitive right)
        {
            if (left.IsNumber && right.IsNumber)
            {
                return left.Number == right.Number;
            }
            return left.ToString() == right.ToString();
        }

        public static bool operator !=(Primitive left, Primitive right)
        {
            return !(left == right);
        }

        public static bool operator <=(Primitive left, Primitive right)
        {
            return left.Number <= right.Number;
        }

        public static bool operator >=(Primitive left, Primitive right)
        {
            return left.Number >= right.Number;
        }

        public static bool operator >(Primitive left, Primitive right)
        {
            return left.Number > right.Number;
        }

        public static bool operator <(Primitive left, Primitive right)
        {
            return left.Number < right.Number;
        }

        public override string ToString()
        {
            return this.text ?? "";
        }
    }
}
