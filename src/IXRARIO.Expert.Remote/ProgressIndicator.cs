/*
 * A busy indicator: a ring of ten circles in which a timer moves the highlight one step every 100
 * ms while the circles behind it fade out. An optional percentage is drawn in the middle. Nothing
 * turns until Start is called, and each Percentage change repaints the control.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace IXRARIO.Expert.Remote
{
    // A ring of circles with a highlighted circle and a fading tail turning around it
    internal class ProgressIndicator : Control
    {
        private const int circleCount_ = 10;
        private const int tailLength_ = 4;

        private float percentage_ = 0F;
        private int position_ = 0;
        private Timer timer_ = null;

        public ProgressIndicator()
        {
            // Double buffering with user painting avoids flicker on every tick. ResizeRedraw
            // repaints the whole ring on resize, because the geometry depends on the client size.
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
            timer_ = new Timer();
            timer_.Interval = 100;
            timer_.Tick += (sender, args) =>
            {
                // Wraps at circleCount_, so the highlight runs 0..9 and then back to 0.
                position_ = (position_ + 1) % circleCount_;
                Invalidate();
            };
        }

        public float Percentage
        {
            get { return percentage_; }
            // Clamped to 0..100; for example 150 becomes 100 and -5 becomes 0.
            set { percentage_ = Math.Max(0F, Math.Min(100F, value)); Invalidate(); }
        }

        public void Start()
        {
            timer_.Start();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            float size = Math.Min(ClientSize.Width, ClientSize.Height);
            // Each circle is a sixth of the smaller side, and the radius keeps the ring inside
            // that square; for example, size 60 gives circle 10 and radius (60-10)/2-1 = 24.
            float circle = size / 6F;
            float radius = (size - circle) / 2F - 1F;
            PointF center = new PointF(ClientSize.Width / 2F, ClientSize.Height / 2F);
            for (int i = 0; i < circleCount_; i++)
            {
                // Distance behind the highlighted circle, against the direction of rotation
                int distance = ((position_ - i) % circleCount_ + circleCount_) % circleCount_;
                // Each tail step fades by 200/5 = 40: distances 0..4 give alpha 255, 215, 175, 135
                // and 95, and every other circle stays at 40.
                int alpha = distance <= tailLength_ ? 255 - distance * 200 / (tailLength_ + 1) : 40;
                // Subtracting pi/2 puts circle 0 at the top, and because y grows downwards, rising
                // i runs clockwise.
                double angle = 2 * Math.PI * i / circleCount_ - Math.PI / 2;
                float x = center.X + radius * (float)Math.Cos(angle) - circle / 2F;
                float y = center.Y + radius * (float)Math.Sin(angle) - circle / 2F;
                using (SolidBrush brush = new SolidBrush(Color.FromArgb(alpha, SystemColors.Highlight)))
                    e.Graphics.FillEllipse(brush, x, y, circle, circle);
            }
            // At 0 no text is drawn; otherwise the value is rounded to a whole percent, so 42.6
            // shows as 43%.
            string text = percentage_ > 0F ? string.Format("{0:0}%", percentage_) : string.Empty;
            TextRenderer.DrawText(e.Graphics, text, Font, ClientRectangle, ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                timer_.Dispose();
            base.Dispose(disposing);
        }
    }
}
