/*
 * Holds the single TTDSearchOptions object reached through the Singleton base. The static
 * constructor registers an Initialize handler that creates the holder, the holder creates fresh
 * TTDSearchOptions, and GetInstance returns them. The class is sealed and its constructor is
 * private, so only that handler can create a holder.
 */
using IXRARIO.Platform.Common;

namespace IXRARIO.Expert.Remote
{
    internal sealed class TTDSearchOptionsHolder : Singleton<TTDSearchOptionsHolder, TTDSearchOptions>
    {
        private TTDSearchOptions options_ = null;
        
        static TTDSearchOptionsHolder()
        {
            Singleton<TTDSearchOptionsHolder, TTDSearchOptions>.Initialize 
                += delegate(ref Singleton<TTDSearchOptions> instance)
                {
                    instance = new TTDSearchOptionsHolder();
                };
        }

        private TTDSearchOptionsHolder()
        {
            options_ = new TTDSearchOptions();
        }

        #region Singleton<TTDSearchOptionsHolder> Members
        protected override TTDSearchOptions GetInstance()
        {
            return options_;
        }
        #endregion
    }
}
