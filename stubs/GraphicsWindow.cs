// A stand-in for Microsoft.SmallBasic.Library, written from the program's calls alone.
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace Microsoft.SmallBasic.Library
{
    public static class GraphicsWindow
    {
        private static Form window;

        public static Primitive Width
        {
            get { return Window.ClientSize.Width; }
        }

        public static Primitive Height
        {
            get { return Window.ClientSize.Height; }
        }

        /// <summary>
        /// The window opens on first use. Its message loop runs on a thread of its own, since the
        /// program's loop never hands control back to one.
        /// </summary>
        internal static Form Window
        {
            get
            {
                if (window == null)
                {
                    var shown = new ManualResetEvent(false);
                    var thread = new Thread(() =>
                    {
                        var form = new Form { Text = "Graphics Window", ClientSize = new Size(640, 480), BackColor = Color.White };
                        form.Shown += delegate { shown.Set(); };
                        // The program's loop never ends by itself, so closing the window ends it.
                        form.FormClosed += delegate { Environment.Exit(0); };
                        window = form;
                        Application.Run(form);
                    });
                    thread.IsBackground = true;
                    thread.SetApartmentState(ApartmentState.STA);
                    thread.Start();
                    shown.WaitOne();
                }
                return window;
            }
        }
    }
}
