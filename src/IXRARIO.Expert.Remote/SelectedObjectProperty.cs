/*
 * Global property holding any object; assigned values are stored exactly as given, without
 * conversion.
 */
using System.Windows.Forms;

using IXRARIO.Platform.Common;

namespace IXRARIO.Expert.Remote
{
    internal class SelectedObjectProperty : GlobalProperty<object>
    {
        protected override object ConvertValue(object value)
        {
            return value;
        }
    }
}
