/*
 * Flag set for text display, where ALL equals PERCENTAGE | TEXT (1 | 2 = 3).
 */
using System;

namespace IXRARIO.Expert.Remote {
    [Flags]
    internal enum TextDisplayModes {
        NONE = 0,
        PERCENTAGE = 1,
        TEXT = 2,
        ALL = 3
    }
}
