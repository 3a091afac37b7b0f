/*
 * Bit flags for four comparison options; each value is a power of two, so flags combine, e.g.
 * CompareTS | CompareVS = 9.
 */
using System;

namespace IXRARIO.Expert.Remote {
    [Flags]
    public enum TopologyCompareFlags {
        None = 0,
        CompareTS = 1,
        CompareCS = 2,
        CompareEPS = 4,
        CompareVS = 8
    }
}
