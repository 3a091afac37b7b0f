/*
 * Holds one TTRSearchOptions for the singleton base: the static constructor registers a handler
 * that creates the holder, and GetInstance returns the options built in its private constructor.
 */
using IXRARIO.Platform.Common;

namespace IXRARIO.Expert.Remote
{
    internal class TTRSearchOptionsHolder : Singleton<TTRSearchOptionsHolder, TTRSearchOptions>
    {
        static TTRSearchOptionsHolder()
        {
            Initialize += (ref Singleton<TTRSearchOptions> instance) => instance = new TTRSearchOptionsHolder();
        }
        private TTRSearchOptions options_ = null;
        private TTRSearchOptionsHolder()
        {
            options_ = new TTRSearchOptions();
        }
        protected override TTRSearchOptions GetInstance()
        {
            return options_;
        }
    }
}
