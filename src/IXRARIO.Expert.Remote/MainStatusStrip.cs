/*
 * Status strip whose ItemsSource getter returns a snapshot array of the current items. The setter
 * appends the given items rather than replacing the existing ones, and ignores null.
 */
namespace IXRARIO.Expert.Remote
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;

    class MainStatusStrip : StatusStrip
    {
        public ToolStripItem[] ItemsSource
        {
            get
            {
                return Items.Cast<ToolStripItem>().ToArray();
            }

            set
            {
                if (Object.ReferenceEquals(value, null)) return;

                Items.AddRange(value);
            }
        }
    }
}
