/*
 * Base class for a single read-only bindable value. Subclasses name the property, compute its
 * value and call OnPropertyChanged when the value may have changed. Each such call raises both
 * PropertyChanged and ValueChanged, so listeners of either kind read the value again.
 */
namespace IXRARIO.Expert.Remote
{
    using System;
    using System.ComponentModel;

    abstract class ReadOnlyNotifyPropertyChanged<T> : INotifyPropertyChanged, IPropertyValueGetter<T>
    {
        public event PropertyChangedEventHandler PropertyChanged;

        // Mono's Binding listens to the <Property>Changed event only; the bound property is always Value.
        public event EventHandler ValueChanged;

        protected abstract String GetPropertyName();

        public abstract T GetPropertyValue();

        public abstract void ResetProperty();

        public String PropertyName
        {
            get { return GetPropertyName(); }
        }

        /// <summary>
        /// Each event is checked for subscribers on its own. ValueChanged carries no property name,
        /// so its listeners treat every call as a change of the value.
        /// </summary>
        protected void OnPropertyChanged(String propertyName)
        {
            if (!Object.ReferenceEquals(PropertyChanged, null))
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));

            if (!Object.ReferenceEquals(ValueChanged, null))
                ValueChanged(this, EventArgs.Empty);
        }

        protected ReadOnlyNotifyPropertyChanged()
        {
        }
    }
}
