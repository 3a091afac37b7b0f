/*
 * Singleton holder for a control collection that is supplied from outside rather than created
 * here. Its static constructor registers an Initialize handler that wraps the collection passed to
 * the base Singleton in a new holder. GetInstance returns that collection unchanged.
 */
namespace IXRARIO.Expert.Remote
{
    using IXRARIO.Platform.Common;

    sealed class TTDControlsHolder : Singleton<TTDControlsHolder, IUIControlCollection, IUIControlCollection>
    {
        static TTDControlsHolder()
        {
            Initialize += InitializeControlsCollection;
        }

        private IUIControlCollection controlsCollection_ = null;

        private TTDControlsHolder(IUIControlCollection controlsCollection)
        {
            controlsCollection_ = controlsCollection;
        }

        protected override IUIControlCollection GetInstance()
        {
            return controlsCollection_;
        }

        private static void InitializeControlsCollection(ref Singleton<IUIControlCollection> instance, IUIControlCollection controlsCollection)
        {
            instance = new TTDControlsHolder(controlsCollection);
        }
    }
}
