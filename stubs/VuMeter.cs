// Stand-in for the VU_MeterLibrary VuMeter control: a bar showing Level (0 to 127).
using System;
using System.Drawing;
using System.Windows.Forms;

namespace VU_MeterLibrary
{
    /// <summary>
    /// Draws Level, clamped to 0..127, as a bar rising from the bottom when the control is at least
    /// as tall as wide, otherwise growing from the left.
    /// </summary>
    public class VuMeter : Control
    {
        private int level;

        public VuMeter()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
            BackColor = Color.Black;
            ForeColor = Color.LimeGreen;
            Size = new Size(12, 60);
        }

        /// <summary>
        /// The level, 0 to 127. The audio thread sets it too, so the repaint is passed to the UI
        /// thread when needed.
        /// </summary>
        public int Level
        {
            get
            {
                return level;
            }
            set
            {
                if (level == value)
                    return;
                level = value;
                if (!IsHandleCreated)
                    return;
                if (InvokeRequired)
                    BeginInvoke(new Action(Invalidate));
                else
                    Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            int shown = Math.Max(0, Math.Min(127, level));
            Rectangle bar;
            if (Height >= Width)
            {
                int h = ClientSize.Height * shown / 127;
                bar = new Rectangle(0, ClientSize.Height - h, ClientSize.Width, h);
            }
            else
            {
                bar = new Rectangle(0, 0, ClientSize.Width * shown / 127, ClientSize.Height);
            }
            using (Brush brush = new SolidBrush(ForeColor))
            {
                e.Graphics.FillRectangle(brush, bar);
            }
        }
    }
}
