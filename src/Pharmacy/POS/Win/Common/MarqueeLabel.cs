using System;
using System.Drawing;
using System.Windows.Forms;

namespace Pharmacy.POS.Win.Common
{
    /// <summary>
    /// A one-line label whose text runs from right to left: every Interval milliseconds it moves
    /// MovePixel pixels, and when the text has left the label it starts again from the right and
    /// raises ShowEndedHandler.
    /// </summary>
    public class MarqueeLabel : Label
    {
        private readonly Timer timer = new Timer();
        private int offset;

        public event Action ShowEndedHandler;

        public int MovePixel { get; set; } = 1;

        public int Interval
        {
            get => timer.Interval;
            set => timer.Interval = value;
        }

        public MarqueeLabel()
        {
            DoubleBuffered = true;
            timer.Tick += (s, e) => Step();
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            timer.Enabled = Visible;
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            offset = 0;
        }

        private void Step()
        {
            offset += MovePixel;
            if (offset > Width + TextRenderer.MeasureText(Text, Font).Width)
            {
                offset = 0;
                ShowEndedHandler?.Invoke();
            }
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.Clear(BackColor);
            TextRenderer.DrawText(e.Graphics, Text, Font, new Point(Width - offset, (Height - Font.Height) / 2), ForeColor, TextFormatFlags.NoPrefix);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                timer.Dispose();
            base.Dispose(disposing);
        }
    }
}
