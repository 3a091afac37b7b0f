/*
 * Singleton whose instance wraps an IUIControlCollection. The static constructor hooks
 * InitializeControlsCollection onto the base Initialize event. That handler stores a new holder
 * around the given collection in the ref slot. GetInstance then returns that wrapped collection.
 */
namespace IXRARIO.Expert.Remote
{
    using IXRARIO.Platform.Common;

    sealed class MainControlsHolder : Singleton<MainControlsHolder, IUIControlCollection, IUIControlCollection>
    {
        static MainControlsHolder()
        {
            Initialize += InitializeControlsCollection;
        }

        private IUIControlCollection controlsCollection_ = null;

        private MainControlsHolder(IUIControlCollection controlsCollection)
        {
            controlsCollection_ = controlsCollection;
        }

        protected override IUIControlCollection GetInstance()
        {
            return controlsCollection_;
        }

        private static void InitializeControlsCollection(ref Singleton<IUIControlCollection> instance, IUIControlCollection controlsCollection)
        {
            instance = new MainControlsHolder(controlsCollection);
        }
    }
}
