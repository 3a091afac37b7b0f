using System;
using System.Drawing;
using System.Windows.Forms;

namespace IXRARIO.Expert.Remote
{
    /// <summary>
    /// Splitter whose centred grip collapses or restores ControlToHide. Dragging anywhere else
    /// resizes, but only while expanded.
    /// </summary>
    internal class CollapsibleSplitter : Splitter
    {
        private const int gripLength_ = 100;
        private const int arrowLength_ = 10;

        private Control controlToHide_ = null;
        private VisualStyles visualStyle_ = VisualStyles.Mozilla;
        private Border3DStyle borderStyle3D_ = Border3DStyle.Flat;
        private bool useAnimations_ = false;
        private int animationDelay_ = 20;
        private int animationStep_ = 20;
        private bool expandParentForm_ = false;
        private SplitterState state_ = SplitterState.Expanded;
        private int expandedSize_ = 0;
        private int animatedSize_ = 0;
        private bool hot_ = false;
        private bool gripPressed_ = false;
        private bool splitting_ = false;
        private Timer timer_ = null;

        public CollapsibleSplitter()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
            timer_ = new Timer();
            timer_.Tick += (sender, args) => Step(animationStep_);
        }

        public Control ControlToHide
        {
            get { return controlToHide_; }
            set { controlToHide_ = value; }
        }

        public VisualStyles VisualStyle
        {
            get { return visualStyle_; }
            set { visualStyle_ = value; Invalidate(); }
        }

        public Border3DStyle BorderStyle3D
        {
            get { return borderStyle3D_; }
            set { borderStyle3D_ = value; Invalidate(); }
        }

        public bool UseAnimations
        {
            get { return useAnimations_; }
            set { useAnimations_ = value; }
        }

        public int AnimationDelay
        {
            get { return animationDelay_; }
            set { animationDelay_ = value; }
        }

        public int AnimationStep
        {
            get { return animationStep_; }
            set { animationStep_ = value; }
        }

        public bool ExpandParentForm
        {
            get { return expandParentForm_; }
            set { expandParentForm_ = value; }
        }

        protected override Size DefaultSize
        {
            get { return new Size(8, 8); }
        }

        private bool IsHorizontal
        {
            get { return Dock == DockStyle.Top || Dock == DockStyle.Bottom; }
        }

        private Rectangle GripBounds
        {
            get
            {
                int length = IsHorizontal ? Width : Height;
                // The grip is at most 100 pixels long and centred. For example, a 300-pixel-wide
                // top splitter gets a grip from x 100 to 200; a shorter bar uses its full length.
                int grip = Math.Min(gripLength_, length);
                return IsHorizontal ? new Rectangle((length - grip) / 2, 0, grip, Height) : new Rectangle(0, (length - grip) / 2, Width, grip);
            }
        }

        // The size of ControlToHide across the splitter
        private int ControlSize
        {
            // Throws if ControlToHide is null; only ToggleState and the Step it starts use this,
            // after ToggleState's null check.
            get { return IsHorizontal ? controlToHide_.Height : controlToHide_.Width; }
            set
            {
                if (IsHorizontal)
                    controlToHide_.Height = value;
                else
                    controlToHide_.Width = value;
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            gripPressed_ = GripBounds.Contains(e.Location);
            // Only an expanded splitter resizes; the grip toggles instead
            splitting_ = !gripPressed_ && state_ == SplitterState.Expanded;
            // Skipping the base call keeps a grip press or a collapsed splitter from starting a
            // drag.
            if (splitting_)
                base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            // A toggle needs both press and release inside the grip with the left button, so
            // sliding off the grip cancels it.
            if (splitting_)
                base.OnMouseUp(e);
            else if (gripPressed_ && e.Button == MouseButtons.Left && GripBounds.Contains(e.Location))
                ToggleState();
            // Cleared on every release so the next press starts from a known state.
            splitting_ = false;
            gripPressed_ = false;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            // Base move handling runs while dragging or hovering; a held button that did not start
            // a split is not passed on.
            if (splitting_ || e.Button == MouseButtons.None)
                base.OnMouseMove(e);
            bool hot = GripBounds.Contains(e.Location);
            // Split cursors show only when a drag is possible, which is only when expanded.
            Cursor = hot ? Cursors.Hand : (state_ != SplitterState.Expanded ? Cursors.Default : (IsHorizontal ? Cursors.HSplit : Cursors.VSplit));
            // Repaints only when the hover state changes, not on every move.
            if (hot == hot_)
                return;
            hot_ = hot;
            Invalidate();
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            hot_ = false;
            Invalidate();
        }

        private void ToggleState()
        {
            // Ignored while an animation runs, so a second click cannot switch direction midway.
            if (ReferenceEquals(controlToHide_, null) || timer_.Enabled)
                return;
            if (state_ == SplitterState.Expanded)
            {
                // The expanded size is captured here; expanding later animates back to this value.
                expandedSize_ = ControlSize;
                animatedSize_ = expandedSize_;
                state_ = SplitterState.Collapsing;
            }
            else
            {
                // Expanding starts from zero and shows the control first, so it grows in from
                // nothing.
                animatedSize_ = 0;
                ControlSize = 0;
                controlToHide_.Visible = true;
                state_ = SplitterState.Expanding;
            }
            // Timer.Interval must be positive, so a delay of zero or less becomes 1 ms.
            timer_.Interval = Math.Max(1, animationDelay_);
            // Without animation, one step of expandedSize_ covers the full distance in either
            // direction.
            if (useAnimations_)
                timer_.Start();
            else
                Step(expandedSize_);
        }

        // Moves the size of ControlToHide by step pixels towards 0 or its expanded size
        private void Step(int step)
        {
            int target = state_ == SplitterState.Collapsing ? 0 : expandedSize_;
            int size = animatedSize_;
            // Moves at least 1 pixel and never overshoots. For example, size 95, target 0, step 20
            // gives 75, 55, 35, 15, 0.
            int next = size < target ? Math.Min(target, size + Math.Max(1, step)) : Math.Max(target, size - Math.Max(1, step));
            animatedSize_ = next;
            ControlSize = next;
            if (next != target)
                return;
            timer_.Stop();
            if (state_ == SplitterState.Collapsing)
            {
                // Once hidden, the control gets its expanded size back, so it is not left at zero
                // width or height.
                controlToHide_.Visible = false;
                ControlSize = expandedSize_;
                state_ = SplitterState.Collapsed;
            }
            else
                state_ = SplitterState.Expanded;
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.Clear(BackColor);
            Rectangle grip = GripBounds;
            if (hot_)
                g.FillRectangle(SystemBrushes.ControlLight, grip);
            ControlPaint.DrawBorder3D(g, grip, borderStyle3D_);
            // Arrows sit half an arrow length inside each end of the grip. Between them, pairs of
            // 2-pixel dots every 4 pixels straddle the centre line.
            int across = (IsHorizontal ? Height : Width) / 2;
            int start = (IsHorizontal ? grip.X : grip.Y) + arrowLength_;
            int end = (IsHorizontal ? grip.Right : grip.Bottom) - arrowLength_;
            DrawArrow(g, start - arrowLength_ / 2, across);
            DrawArrow(g, end + arrowLength_ / 2, across);
            // Every caller draws the DoubleDots style
            for (int along = start; along + 2 <= end; along += 4)
            {
                g.FillRectangle(SystemBrushes.ControlDark, Mark(along, across - 3, 2, 2));
                g.FillRectangle(SystemBrushes.ControlDark, Mark(along, across + 1, 2, 2));
            }
        }

        // A small triangle pointing to where ControlToHide goes on the next click
        private void DrawArrow(Graphics g, int along, int across)
        {
            bool towardsControl = state_ == SplitterState.Expanded || state_ == SplitterState.Collapsing;
            // The apex points toward the control's side while expanded or collapsing, and away
            // otherwise. Right and Bottom docks flip the sign because the control lies on the
            // positive side.
            int sign = (Dock == DockStyle.Right || Dock == DockStyle.Bottom) == towardsControl ? 1 : -1;
            for (int row = 0; row < 4; row++)
                g.FillRectangle(SystemBrushes.ControlDarkDark, Mark(along - 3 + row, across + sign * (row - 1), 7 - 2 * row, 1));
        }

        // Maps a rectangle given along and across the bar to client coordinates
        private Rectangle Mark(int along, int across, int alongLength, int acrossLength)
        {
            // Vertical splitters swap x with y and width with height.
            return IsHorizontal ? new Rectangle(along, across, alongLength, acrossLength) : new Rectangle(across, along, acrossLength, alongLength);
        }

        protected override void Dispose(bool disposing)
        {
            // The timer is not in a components container, so it must be disposed here.
            if (disposing)
                timer_.Dispose();
            base.Dispose(disposing);
        }
    }
}
