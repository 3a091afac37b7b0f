/*
 * Writable Limit, Offset and TotalCount integers that describe paging.
 */
namespace IXRARIO.Expert.Remote {
    internal interface INavigationSettings {
        int Limit { get; set; }
        int Offset { get; set; }
        int TotalCount { get; set; }
    }
}
