/*
 * Contract for a named property whose untyped value can be read and replaced.
 */
namespace IXRARIO.Expert.Remote {
    internal interface IGlobalProperty {
        string PropertyName { get; }
        object Value { get; set; }
    }
}
