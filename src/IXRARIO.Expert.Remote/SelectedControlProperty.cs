/*
 * Global property holding a WinForms Control. Null or DBNull clears it to null; anything else is
 * cast to Control.
 */
using System;
using System.Windows.Forms;

using IXRARIO.Platform.Common;

namespace IXRARIO.Expert.Remote
{
    internal class SelectedControlProperty : GlobalProperty<Control>
    {
        protected override Control ConvertValue(object value)
        {
            if (ReferenceEquals(value, null) ||
                ReferenceEquals(value, DBNull.Value)) return null;
            return (Control)value;
        }
    }
}
