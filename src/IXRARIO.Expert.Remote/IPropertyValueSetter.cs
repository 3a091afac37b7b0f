/*
 * Generic contract that resets a property to a supplied typed value.
 */
namespace IXRARIO.Expert.Remote {
    internal interface IPropertyValueSetter<T> {
        void ResetProperty (T value);
    }
}
