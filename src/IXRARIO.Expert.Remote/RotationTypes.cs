/*
 * Rotation directions whose underlying values are +1 and -1, so a value can serve as a sign
 * multiplier.
 */
namespace IXRARIO.Expert.Remote {
    internal enum RotationTypes : int {
        CLOCKWISE = 1,
        COUNTER_CLOCKWISE = -1,
    }
}
