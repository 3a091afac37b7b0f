/*
 * Two members that mark a change as an addition or a removal.
 */
namespace IXRARIO.Expert.Remote {
    internal enum CompareOptionsChangeMode {
        ADD,
        REMOVE
    }
}
