/*
 * Global property holding a ToolStripItem array. Null or DBNull clears it to null; any other value
 * is cast directly to the array type.
 */
using System;
using System.Windows.Forms;

using IXRARIO.Platform.Common;

namespace IXRARIO.Expert.Remote
{
    internal class MainMenuItemsProperty : GlobalProperty<ToolStripItem[]>
    {
        protected override ToolStripItem[] ConvertValue(object value)
        {
            if (ReferenceEquals(value, null) || 
                ReferenceEquals(value, DBNull.Value)) return null;
            return (ToolStripItem[])value;
        }
    }
}
