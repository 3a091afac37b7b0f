using System;
using System.Windows.Forms;

namespace IXRARIO.Expert.Remote
{
    internal class ToolStripGenericHost<T> : ToolStripControlHost where T : Control
    {
        public ToolStripGenericHost(T control)
            : base(control)
        {
        }

        // Mono only aligns the hosted control inside the item: give it the item's size
        protected override void OnBoundsChanged()
        {
            if (!ReferenceEquals(Control, null))
                Control.Size = Size;
            base.OnBoundsChanged();
        }

        // Mono's ToolStripItemCollection.Clear lays the strip out while it takes the item away: the item keeps
        // the strip as its parent but loses the hosted control, so host the control again when the item is added back
        protected override void OnOwnerChanged(EventArgs args)
        {
            base.OnOwnerChanged(args);
            ToolStrip parent = GetCurrentParent();
            if (!ReferenceEquals(Owner, null) && !ReferenceEquals(parent, null) && !ReferenceEquals(Control.Parent, parent))
                parent.Controls.Add(Control);
        }

        // Mono's host disposes its control from the finalizer too, after the display has gone: only when disposing
        protected override void Dispose(bool disposing)
        {
            if (disposing)
                base.Dispose(disposing);
        }
    }
}
