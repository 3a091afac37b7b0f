/*
 * Draws a ToolStrip as a row or column of tabs, one per TabStripButton. The constructor installs
 * the nested TabRenderer through RenderStyle. That renderer paints the strip background and each
 * tab's gradient, outline and possibly rotated text, all worked out from the orientation, the
 * content side and each button's IsSelected. Selection flows both ways: setting SelectedTab sets
 * IsSelected on every TabStripButton, and a button that becomes selected sets SelectedTab, with
 * reference checks ending the round trip. For a vertical strip, OnLayout restacks the items and
 * the renderer turns the text by 90 or 270 degrees.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace IXRARIO.Expert.Remote
{
    internal class TabStrip : ToolStrip
    {
        private bool flipButtons_ = false;
        private bool useVisualStyles_ = true;
        private ToolStripRenderMode renderStyle_ = ToolStripRenderMode.Custom;
        /// <summary>
        /// Written only through SelectedTab; null means no tab is selected, and then every
        /// TabStripButton has IsSelected false.
        /// </summary>
        private TabStripButton selectedTab_ = null;

        public TabStrip()
        {
            GripStyle = ToolStripGripStyle.Hidden;
            Padding = new Padding(0);
            // Going through the property rather than the field is what creates the TabRenderer;
            // the field already holds Custom, so without this call no TabRenderer would be
            // installed.
            RenderStyle = ToolStripRenderMode.Custom;
        }

        // For a vertical strip the text reads bottom-to-top, or top-to-bottom when flipped
        public bool FlipButtons
        {
            get { return flipButtons_; }
            set { flipButtons_ = value; Invalidate(); }
        }

        public bool UseVisualStyles
        {
            get { return useVisualStyles_; }
            set { useVisualStyles_ = value; Invalidate(); }
        }

        // Mono's RenderMode does not accept Custom, so the tab renderer is set directly
        public ToolStripRenderMode RenderStyle
        {
            get { return renderStyle_; }
            set
            {
                renderStyle_ = value;
                // Any other mode only records the value; Renderer is left as it is, so switching
                // to a built-in mode does not replace a TabRenderer that is already set.
                if (value == ToolStripRenderMode.Custom)
                    Renderer = new TabRenderer();
            }
        }

        public TabStripButton SelectedTab
        {
            get { return selectedTab_; }
            set
            {
                // The field is assigned before the loop because each button's IsSelected setter
                // compares itself with SelectedTab. The newly selected button therefore finds
                // itself already selected and does not call back here. Trace: clicking B while A
                // is selected sets B.IsSelected, which sets SelectedTab to B, which clears A and
                // sets B again without re-entering. Items that are not TabStripButtons are
                // skipped.
                selectedTab_ = value;
                foreach (ToolStripItem item in Items)
                {
                    TabStripButton button = item as TabStripButton;
                    if (!ReferenceEquals(button, null))
                        button.IsSelected = ReferenceEquals(button, value);
                }
                Invalidate();
            }
        }

        // The side of the strip that touches the tab content
        private DockStyle ContentSide
        {
            get
            {
                // The renderer draws the strip's own edge on this side and leaves it out of each
                // tab's outline, so vertical tabs open to the right and horizontal ones downward.
                return Orientation == Orientation.Vertical ? DockStyle.Right : DockStyle.Bottom;
            }
        }

        // Mono lays the items of a vertical ToolStrip out side by side: stack them
        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            if (Orientation != Orientation.Vertical)
                return;
            // y starts at the top of the display area. Each item is placed at y plus its top
            // margin, and then y moves on by the full vertical margin plus the height. Example:
            // two 60-pixel items with margins of 1 at the top and 2 at the bottom land at Top+1
            // and Top+64.
            int y = DisplayRectangle.Top;
            foreach (ToolStripItem item in Items)
            {
                // Hidden items and items in the overflow take no room in the stack.
                if (!item.Available || item.Placement != ToolStripItemPlacement.Main)
                    continue;
                SetItemLocation(item, new Point(DisplayRectangle.Left + item.Margin.Left, y + item.Margin.Top));
                y += item.Margin.Vertical + item.Height;
            }
        }

        private class TabRenderer : ToolStripRenderer
        {
            protected override void OnRenderToolStripBackground(ToolStripRenderEventArgs e)
            {
                // Any strip that is not a TabStrip gets the base renderer's painting.
                TabStrip strip = e.ToolStrip as TabStrip;
                if (ReferenceEquals(strip, null))
                {
                    base.OnRenderToolStripBackground(e);
                    return;
                }
                e.Graphics.FillRectangle(SystemBrushes.Control, new Rectangle(Point.Empty, strip.Size));
                // A single line along the content side is the only edge the strip itself gets.
                DrawEdge(e.Graphics, SystemPens.ControlDark, new Rectangle(Point.Empty, strip.Size), strip.ContentSide);
            }

            protected override void OnRenderButtonBackground(ToolStripItemRenderEventArgs e)
            {
                TabStrip strip = e.ToolStrip as TabStrip;
                TabStripButton button = e.Item as TabStripButton;
                if (ReferenceEquals(strip, null) || ReferenceEquals(button, null))
                {
                    base.OnRenderButtonBackground(e);
                    return;
                }
                // GetTabBounds is shared with OnRenderItemText, so fill, outline and text use the
                // same rectangle; a button whose rectangle loses all width or height to the insets
                // gets no background.
                Rectangle tab = GetTabBounds(strip, button);
                if (tab.Width <= 0 || tab.Height <= 0)
                    return;
                using (Brush brush = CreateTabBrush(strip, button, tab))
                    e.Graphics.FillRectangle(brush, tab);
                // Outline all sides but the content side, so the selected tab joins the content
                foreach (DockStyle side in new DockStyle[] { DockStyle.Top, DockStyle.Bottom, DockStyle.Left, DockStyle.Right })
                {
                    if (side != strip.ContentSide)
                        DrawEdge(e.Graphics, SystemPens.ControlDark, tab, side);
                }
            }

            protected override void OnRenderItemText(ToolStripItemTextRenderEventArgs e)
            {
                TabStrip strip = e.ToolStrip as TabStrip;
                TabStripButton button = e.Item as TabStripButton;
                if (ReferenceEquals(strip, null) || ReferenceEquals(button, null))
                {
                    base.OnRenderItemText(e);
                    return;
                }
                // Text colour precedence: the selected tab's colour first, then the hot colour
                // while the item is highlighted (ToolStripItem.Selected), then ForeColor; a
                // disabled button overrides all three with GrayText.
                Font font = button.IsSelected ? button.SelectedFont : button.Font;
                Color color = button.IsSelected ? button.SelectedTextColor : (button.Selected ? button.HotTextColor : button.ForeColor);
                if (!button.Enabled)
                    color = SystemColors.GrayText;
                Rectangle tab = GetTabBounds(strip, button);
                bool vertical = strip.Orientation == Orientation.Vertical;
                // For a vertical strip the layout box swaps width and height, so that after
                // rotation it lines up with the tab; a 23x62 tab gets a 62x23 box.
                SizeF size = vertical ? new SizeF(tab.Height, tab.Width) : new SizeF(tab.Width, tab.Height);
                // The graphics state is saved here and restored after drawing, so the translation
                // and rotation do not carry over into later painting.
                GraphicsState state = e.Graphics.Save();
                // The origin moves to the tab's centre so the rotation turns the text about that
                // point, and the layout rectangle is then centred on the new origin.
                e.Graphics.TranslateTransform(tab.X + tab.Width / 2F, tab.Y + tab.Height / 2F);
                e.Graphics.RotateTransform(vertical ? (strip.FlipButtons ? 90F : 270F) : 0F);
                using (StringFormat format = new StringFormat())
                using (SolidBrush brush = new SolidBrush(color))
                {
                    format.Alignment = StringAlignment.Center;
                    format.LineAlignment = StringAlignment.Center;
                    e.Graphics.DrawString(button.Text, font, brush, new RectangleF(-size.Width / 2F, -size.Height / 2F, size.Width, size.Height), format);
                }
                e.Graphics.Restore(state);
            }

            // Tabs keep a gap to the next tab; unselected tabs are lower and leave the content line visible
            private static Rectangle GetTabBounds(TabStrip strip, TabStripButton button)
            {
                // Bounds are relative to the item's own top-left corner. Trace for an unselected
                // 80x24 horizontal tab: the gap inset on the right gives 0,0,79,24, then 2 off the
                // top and 1 off the bottom give 0,2,79,21. A selected tab stays at 0,0,79,24.
                Rectangle tab = new Rectangle(Point.Empty, button.Size);
                tab = Inset(tab, strip.Orientation == Orientation.Vertical ? DockStyle.Bottom : DockStyle.Right, 1);
                if (!button.IsSelected)
                    tab = Inset(Inset(tab, Opposite(strip.ContentSide), 2), strip.ContentSide, 1);
                return tab;
            }

            /// <summary>
            /// An angle of 90 runs the gradient from top to bottom and 0 from left to right, so the
            /// first colour lies on the side away from the content in both orientations. The caller
            /// disposes the brush.
            /// </summary>
            private static Brush CreateTabBrush(TabStrip strip, TabStripButton button, Rectangle tab)
            {
                // The selected (or hot) tab has the colour of the content, the others are darker
                Color inner = button.IsSelected || button.Selected ? SystemColors.Control : Blend(SystemColors.Control, SystemColors.ControlDark);
                // Gradient from a lighter outer side towards the content side
                return new LinearGradientBrush(tab, Blend(SystemColors.ControlLightLight, inner), inner, strip.ContentSide == DockStyle.Bottom ? 90F : 0F);
            }

            private static Color Blend(Color first, Color second)
            {
                // Averages each channel with integer division and returns an opaque colour,
                // ignoring both alphas; (255,255,255) with (160,160,160) gives (207,207,207).
                return Color.FromArgb((first.R + second.R) / 2, (first.G + second.G) / 2, (first.B + second.B) / 2);
            }

            private static Rectangle Inset(Rectangle r, DockStyle side, int amount)
            {
                // Top and Left move the origin and shrink the size, while Bottom and Right only
                // shrink it. Any side other than Top, Bottom or Left is treated as Right.
                switch (side)
                {
                    case DockStyle.Top: return new Rectangle(r.X, r.Y + amount, r.Width, r.Height - amount);
                    case DockStyle.Bottom: return new Rectangle(r.X, r.Y, r.Width, r.Height - amount);
                    case DockStyle.Left: return new Rectangle(r.X + amount, r.Y, r.Width - amount, r.Height);
                    default: return new Rectangle(r.X, r.Y, r.Width - amount, r.Height);
                }
            }

            // The content side is Bottom or Right
            private static DockStyle Opposite(DockStyle side)
            {
                // Any value other than Bottom gives Left.
                return side == DockStyle.Bottom ? DockStyle.Top : DockStyle.Left;
            }

            private static void DrawEdge(Graphics graphics, Pen pen, Rectangle r, DockStyle side)
            {
                // A Rectangle's Right and Bottom lie one past its last pixel, so those edges are
                // drawn at Right - 1 and Bottom - 1 to stay inside r.
                switch (side)
                {
                    case DockStyle.Top: graphics.DrawLine(pen, r.Left, r.Top, r.Right - 1, r.Top); break;
                    case DockStyle.Bottom: graphics.DrawLine(pen, r.Left, r.Bottom - 1, r.Right - 1, r.Bottom - 1); break;
                    case DockStyle.Left: graphics.DrawLine(pen, r.Left, r.Top, r.Left, r.Bottom - 1); break;
                    default: graphics.DrawLine(pen, r.Right - 1, r.Top, r.Right - 1, r.Bottom - 1); break;
                }
            }
        }
    }
}
