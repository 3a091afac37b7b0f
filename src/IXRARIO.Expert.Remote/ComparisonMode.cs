/*
 * Four text-matching modes, numbered from 1, each carrying its matching name in a Description
 * attribute.
 */
using System.ComponentModel;

namespace IXRARIO.Expert.Remote {
    internal enum ComparisonMode {

        /// <summary>
        /// Numbering starts at 1, so the default value 0 matches no member.
        /// </summary>
        [Description ("Equal")]
        EQUAL = 1,

        [Description ("Contains")]
        CONTAINS,

        [Description ("StartsWith")]
        STARTS_WITH,

        [Description ("EndsWith")]
        ENDS_WITH
    }
}
