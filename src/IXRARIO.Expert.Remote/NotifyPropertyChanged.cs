/*
 * Base classes for a single notifying property value. SetProperty stores a new value and raises a
 * change notification only when the value really differs. SimpleNotifyPropertyChanged keeps the
 * value in a field and routes ResetProperty(T) through SetProperty.
 */
namespace IXRARIO.Expert.Remote
{
    using System;

    abstract class NotifyPropertyChanged<T> : ReadOnlyNotifyPropertyChanged<T>, IPropertyValueSetter<T>
    {
        public abstract void ResetProperty(T value);

        protected Boolean SetProperty(String propertyName, ref T oldValue, T newValue)
        {
            // A change means exactly one side is null, or both are non-null and Equals is false.
            // For example, "a" to "a" and null to null return false with no event, while "a" to
            // null returns true. For a value type T the boxed values are never null, so only
            // Equals decides.
            Boolean result = (Object.ReferenceEquals(oldValue, null) && !Object.ReferenceEquals(newValue, null))
                || (!Object.ReferenceEquals(oldValue, null) && Object.ReferenceEquals(newValue, null))
                || (!Object.ReferenceEquals(oldValue, null) && !Object.ReferenceEquals(newValue, null) && !oldValue.Equals(newValue));

            if (result)
            {
                // The value is stored before the event fires, so handlers that read it see the new
                // value.
                oldValue = newValue;

                OnPropertyChanged(propertyName);
            }

            return result;
        }

        protected NotifyPropertyChanged()
        {
        }
    }

    abstract class SimpleNotifyPropertyChanged<T> : NotifyPropertyChanged<T>
    {
        private T propertyValue_ = default(T);

        protected SimpleNotifyPropertyChanged()
        {
        }

        protected SimpleNotifyPropertyChanged(T propertyValue)
        {
            propertyValue_ = propertyValue;
        }

        public override T GetPropertyValue()
        {
            return propertyValue_;
        }

        public override void ResetProperty()
        {
            // Raises the notification without changing the value, so listeners re-read the current
            // value.
            OnPropertyChanged(GetPropertyName());
        }

        public override void ResetProperty(T value)
        {
            SetProperty(GetPropertyName(), ref propertyValue_, value);
        }
    }
}
