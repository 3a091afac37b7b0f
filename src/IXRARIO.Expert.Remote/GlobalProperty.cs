/*
 * Base class for typed global properties. Writing Value converts the input with the subclass's
 * ConvertValue and then calls ResetProperty; reading returns the stored value. The change is
 * always reported under the fixed name "Value".
 */
using IXRARIO.Platform.Common;

namespace IXRARIO.Expert.Remote
{
    internal abstract class GlobalProperty<T> : SimpleNotifyPropertyChanged<T>,
                                                IGlobalProperty
    {
        protected abstract T ConvertValue(object value);

        protected override string GetPropertyName()
        {
            return "Value";
        }

        #region IGlobalProperty Members
        public object Value
        {
            get { return base.GetPropertyValue(); }
            set { this.ResetProperty(ConvertValue(value)); }
        }
        #endregion
    }
}
