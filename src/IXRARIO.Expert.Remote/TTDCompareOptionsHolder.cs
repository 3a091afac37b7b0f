/*
 * Singleton holder that owns one TTDCompareOptions object, created together with the holder. The
 * static constructor hooks the base Singleton's Initialize event, so the base creates the holder
 * through its private constructor. GetInstance then returns that same options object on every
 * call.
 */
using IXRARIO.Platform.Common;

namespace IXRARIO.Expert.Remote
{
    internal sealed class TTDCompareOptionsHolder : Singleton<TTDCompareOptionsHolder, TTDCompareOptions>
    {
        private TTDCompareOptions options_ = null;

        static TTDCompareOptionsHolder()
        {
            Singleton<TTDCompareOptionsHolder, TTDCompareOptions>.Initialize
                += delegate(ref Singleton<TTDCompareOptions> instance)
                {
                    instance = new TTDCompareOptionsHolder();
                };
        }

        private TTDCompareOptionsHolder()
        {
            options_ = new TTDCompareOptions();
        }

        #region Singleton<TTDCompareOptionsHolder> Members
        protected override TTDCompareOptions GetInstance()
        {
            return options_;
        }
        #endregion
    }
}
