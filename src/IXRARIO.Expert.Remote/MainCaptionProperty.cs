/*
 * Global string property; assigned values are converted to text with Convert.ToString before
 * storage.
 */
using System;

using IXRARIO.Platform.Common;

namespace IXRARIO.Expert.Remote
{
    internal class MainCaptionProperty : GlobalProperty<string>
    {
        protected override string ConvertValue(object value)
        {
            return Convert.ToString(value);
        }
    }
}
