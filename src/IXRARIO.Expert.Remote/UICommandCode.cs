/*
 * UI command codes, with NONE first so that it is the default value 0.
 */
namespace IXRARIO.Expert.Remote {
    internal enum UICommandCode {
        NONE,
        EXIT,
        SELECT_CONTROL,
        CONNECT,
        DISCONNECT,
        OPEN,
        CLOSE
    }
}
