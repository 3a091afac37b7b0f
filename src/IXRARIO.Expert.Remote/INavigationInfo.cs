/*
 * Read-only view of paging state: page bounds, current index, page count, and whether the current
 * page is the first or the last.
 */
namespace IXRARIO.Expert.Remote {
    internal interface INavigationInfo {
        int PageEnd { get; }
        int PageStart { get; }
        int PageIndex { get; }
        int PageCount { get; }

        bool IsLastPage { get; }
        bool IsFirstPage { get; }
    }
}
