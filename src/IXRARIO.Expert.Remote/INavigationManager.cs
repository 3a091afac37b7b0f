/*
 * Contract with a preparation call and a call that moves by one NavigationStep.
 */
namespace IXRARIO.Expert.Remote {
    internal interface INavigationManager {
        void PrepareNavigation();
        void NavigateTo(NavigationStep step);
    }
}
