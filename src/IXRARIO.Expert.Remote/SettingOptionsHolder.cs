/*
 * Holds the single SettingOptions object reached through the Singleton base. The static
 * constructor registers an Initialize handler that builds a holder, whose private constructor
 * creates a fresh SettingOptions for GetInstance to return.
 */
using IXRARIO.Platform.Common;

namespace IXRARIO.Expert.Remote
{
    internal class SettingOptionsHolder : Singleton<SettingOptionsHolder, SettingOptions>
    {
        private SettingOptions options_ = null;

        static SettingOptionsHolder()
        {
            Singleton<SettingOptionsHolder, SettingOptions>.Initialize += delegate(ref Singleton<SettingOptions> instance)
            {
                instance = new SettingOptionsHolder();
            };
        }

        private SettingOptionsHolder()
        {
            options_ = new SettingOptions();
        }

        #region Singleton<SettingOptionsHolder> Members
        protected override SettingOptions GetInstance()
        {
            return options_;
        }
        #endregion
    }
}
