/*
 * Draws a centered caption over a standard progress bar. After the base window procedure handles a
 * message, WndProc paints LabelText for two chosen message codes, using TextColor and TextFont on
 * the whole-window device context. Each property setter invalidates the control so the next
 * repaint shows the change.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace BrideRen
{
    public class ProgressBarExt : System.Windows.Forms.ProgressBar
    {
        private Color _textColor = Color.Black;
        private Font _textFont = new Font("SimSun", 9f);
        /// <summary>
        /// Caption drawn by WndProc and set through LabelText.
        /// </summary>
        private string text;

        [DllImport("user32.dll")]
        private static extern IntPtr GetWindowDC(IntPtr hWnd);

        [DllImport("user32.dll")]
        private static extern int ReleaseDC(IntPtr hWnd, IntPtr hDC);

        public Color TextColor
        {
            get
            {
                return _textColor;
            }
            set
            {
                _textColor = value;
                Invalidate();
            }
        }

        public Font TextFont
        {
            get
            {
                return _textFont;
            }
            set
            {
                _textFont = value;
                Invalidate();
            }
        }

        public string LabelText
        {
            get
            {
                return text;
            }
            set
            {
                text = value;
                Invalidate();
            }
        }

        protected override void WndProc(ref Message m)
        {
            // The base handler runs first so the bar is drawn before the caption is painted over
            // it.
            base.WndProc(ref m);
            if (m.Msg == 15 || m.Msg == 307)
            {
                IntPtr windowDC = GetWindowDC(m.HWnd);
                // A zero handle means no device context was obtained, so nothing is drawn or
                // released.
                if (!(windowDC.ToInt32() == 0))
                {
                    using (Graphics graphics = Graphics.FromHdc(windowDC))
                    using (SolidBrush brush = new SolidBrush(_textColor))
                    {
                        SizeF sizeF = graphics.MeasureString(text, _textFont);
                        // For example, a 200-pixel-wide bar with 60-pixel-wide text gives x = 70.
                        float x = (Width - sizeF.Width) / 2f;
                        float y = (Height - sizeF.Height) / 2f;
                        graphics.DrawString(text, _textFont, brush, x, y);
                    }
                    m.Result = IntPtr.Zero;
                    // Releases the window DC only after the Graphics object has been disposed.
                    ReleaseDC(m.HWnd, windowDC);
                }
            }
        }
    }
}
