/*
 * Global property holding a ToolStripItem array; values are cast directly, so a value of any other
 * type throws InvalidCastException.
 */
using System.Windows.Forms;

using IXRARIO.Platform.Common;

namespace IXRARIO.Expert.Remote
{
    internal class StatusControlsProperty : GlobalProperty<ToolStripItem[]>
    {
        protected override ToolStripItem[] ConvertValue(object value)
        {
            return (ToolStripItem[])value;
        }
    }
}
