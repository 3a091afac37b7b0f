/*
 * Table layout panel created with the WS_EX_TRANSPARENT extended window style. It paints only by
 * filling the clip rectangle with BackColor. ResizeRedraw makes every resize repaint the whole
 * panel.
 */
namespace IXRARIO.Expert.Remote
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    class TransparentLayoutPanel : TableLayoutPanel
    {
        private const Int32 WS_EX_TRANSPARENT = 0x00000020;

        protected override CreateParams CreateParams
        {
            get
            {
                var result = base.CreateParams;

                // ORs the flag into the styles the base computed, keeping all the others.
                result.ExStyle |= WS_EX_TRANSPARENT;

                return result;
            }
        }

        protected override void OnPaint(PaintEventArgs args)
        {
            using (SolidBrush brush = new SolidBrush(BackColor))
                args.Graphics.FillRectangle(brush, args.ClipRectangle);
        }

        public TransparentLayoutPanel()
        {
            ResizeRedraw = true;
        }
    }
}
