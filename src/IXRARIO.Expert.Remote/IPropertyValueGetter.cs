/*
 * Generic contract that returns a typed property value and resets the property without arguments.
 */
namespace IXRARIO.Expert.Remote {
    internal interface IPropertyValueGetter<T> {
        T GetPropertyValue ();
        void ResetProperty ();
    }
}
