/*
 * Global boolean property; assigned values pass through Convert.ToBoolean before they are stored.
 */
using System;

using IXRARIO.Platform.Common;

namespace IXRARIO.Expert.Remote
{
    internal class ExitProperty : GlobalProperty<bool>
    {
        protected override bool ConvertValue(object value)
        {
            return Convert.ToBoolean(value);
        }
    }
}
