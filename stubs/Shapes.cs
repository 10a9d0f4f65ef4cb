// A stand-in for Microsoft.SmallBasic.Library, written from the program's calls alone.
using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.SmallBasic.Library
{
    public static class Shapes
    {
        private static int count;

        /// <summary>
        /// Each shape is a control on the graphics window, found again by its name.
        /// </summary>
        public static Primitive AddEllipse(Primitive width, Primitive height)
        {
            var form = GraphicsWindow.Window;
            var ellipse = new Control { Name = "Ellipse" + ++count, Size = new Size((int)width.Number, (int)height.Number) };
            ellipse.Paint += (sender, e) => e.Graphics.FillEllipse(Brushes.SlateBlue, 0, 0, ellipse.Width - 1, ellipse.Height - 1);
            form.Invoke((MethodInvoker)(() => form.Controls.Add(ellipse)));
            return ellipse.Name;
        }

        public static void Move(Primitive shapeName, Primitive x, Primitive y)
        {
            var form = GraphicsWindow.Window;
            form.BeginInvoke((MethodInvoker)(() => form.Controls[shapeName.ToString()].Location = new Point((int)x.Number, (int)y.Number)));
        }
    }
}
