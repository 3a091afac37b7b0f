/*
 * Five paging actions: a preparation step, then moves to the first, previous, next or last page.
 */
namespace IXRARIO.Expert.Remote {
    internal enum NavigationStep {
        PREPARE,
        FIRST_PAGE,
        PREVIOUS_PAGE,
        NEXT_PAGE,
        LAST_PAGE
    }
}
