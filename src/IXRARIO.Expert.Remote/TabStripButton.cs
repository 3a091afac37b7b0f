/*
 * A ToolStripButton that serves as one tab of a TabStrip. It holds its own selection state plus
 * the colours and font for a selected or hot tab, sizes itself for text along or across the strip,
 * and selects itself when clicked.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace IXRARIO.Expert.Remote
{
    public class TabStripButton : ToolStripButton
    {
        private bool isSelected_ = false;
        private Color hotTextColor_ = SystemColors.ControlText;
        private Color selectedTextColor_ = SystemColors.ControlText;
        private Font selectedFont_ = null;

        public bool IsSelected
        {
            get { return isSelected_; }
            set
            {
                // Setting false clears only this button; the strip's SelectedTab is left pointing
                // at it.
                isSelected_ = value;
                // A selected button of a TabStrip becomes its selected tab (which deselects the others)
                TabStrip strip = Owner as TabStrip;
                if (value && !ReferenceEquals(strip, null) && !ReferenceEquals(strip.SelectedTab, this))
                    strip.SelectedTab = this;
                Invalidate();
            }
        }

        public Color HotTextColor
        {
            get { return hotTextColor_; }
            set { hotTextColor_ = value; Invalidate(); }
        }

        public Color SelectedTextColor
        {
            get { return selectedTextColor_; }
            set { selectedTextColor_ = value; Invalidate(); }
        }

        public Font SelectedFont
        {
            // With no font set, the selected tab uses the normal Font.
            get { return ReferenceEquals(selectedFont_, null) ? Font : selectedFont_; }
            set { selectedFont_ = value; Invalidate(); }
        }

        public override Size GetPreferredSize(Size constrainingSize)
        {
            // Measuring with the taller of the two fonts keeps the size the same whether or not
            // the tab is selected. Example: text measuring 50x15 with zero padding gives 62x23, or
            // 23x62 on a vertical owner.
            Font font = SelectedFont.Height > Font.Height ? SelectedFont : Font;
            Size text = TextRenderer.MeasureText(Text, font);
            Size size = new Size(text.Width + Padding.Horizontal + 12, text.Height + Padding.Vertical + 8);
            bool vertical = !ReferenceEquals(Owner, null) && Owner.Orientation == Orientation.Vertical;
            return vertical ? new Size(size.Height, size.Width) : size;
        }

        protected override void OnClick(EventArgs e)
        {
            // Selection happens before base.OnClick, so Click handlers already see this tab as
            // selected.
            IsSelected = true;
            base.OnClick(e);
        }
    }
}
