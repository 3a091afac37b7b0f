/*
 * Connection settings read from the assembly's configuration file: the service URL and the names
 * of the auth, TTD, TTR and TTO endpoints, each with a built-in default. Only the URL can be
 * changed. Dispose writes the URL back only if a set changed it, and never writes the endpoint
 * names. The TTO and TTR clients read their endpoint names from the singleton instance of this
 * class.
 */
#region Using directives.
using System;
using IXRARIO.Platform.Common;
#endregion

namespace IXRARIO.Expert.Remote
{
    /// <summary>
    /// Connection settings: the service URL and the names of the client endpoints of the configuration file.
    /// </summary>
    /// <remarks>
    /// The service URL is written back to the configuration file when it changed.
    /// </remarks>
    internal class SettingOptions : IDisposable
    {
        #region Implementation of IDisposable

        public void Dispose()
        {
            if (serviceURLChanged_)
                ConfigurationHelper.WriteAppSettingsValue(GetAssemblyLocation(), serviceURLName_, serviceURL_);
        }

        #endregion

        #region Private members.

        private const string serviceURLName_ = "serviceURL";
        private const string authEndpointName_ = "authEndpoint";
        private const string ttdEndpointName_ = "ttdEndpoint";
        private const string ttrEndpointName_ = "ttrEndpoint";
        private const string ttoEndpointName_ = "ttoEndpoint";

        private bool serviceURLChanged_ = false;

        private string GetAssemblyLocation()
        {
            return typeof(SettingOptions).Assembly.Location;
        }

        #endregion

        #region Public construction.

        public SettingOptions()
        {
            // The fields are filled directly rather than through ServiceURL, so reading the
            // settings never marks the URL as changed; each default applies when a setting is not
            // read.
            ConfigurationHelper.TryReadAppSettingsValue(GetAssemblyLocation(), serviceURLName_, "http://127.0.0.1:8731/", out serviceURL_);
            ConfigurationHelper.TryReadAppSettingsValue(GetAssemblyLocation(), authEndpointName_, "SOAPAuthEndpoint", out authEndpoint_);
            ConfigurationHelper.TryReadAppSettingsValue(GetAssemblyLocation(), ttdEndpointName_, "SOAPTTDEndpoint", out ttdEndpoint_);
            ConfigurationHelper.TryReadAppSettingsValue(GetAssemblyLocation(), ttrEndpointName_, "SOAPTTREndpoint", out ttrEndpoint_);
            ConfigurationHelper.TryReadAppSettingsValue(GetAssemblyLocation(), ttoEndpointName_, "SOAPTTOEndpoint", out ttoEndpoint_);
        }

        #endregion

        #region Public properties.

        private string serviceURL_ = null;

        public string ServiceURL
        {
            get { return serviceURL_; }
            set
            {
                // String.Compare here is case-sensitive and accepts null. The flag only ever turns
                // on: setting another URL and then the original one again still leads to a write
                // on Dispose.
                serviceURLChanged_ |= (String.Compare(serviceURL_, value) != 0);
                serviceURL_ = value;
            }
        }

        private string authEndpoint_ = null;

        public string AuthEndpoint
        {
            get { return authEndpoint_; }
        }

        private string ttdEndpoint_ = null;

        public string TTDEndpoint
        {
            get { return ttdEndpoint_; }
        }

        private string ttrEndpoint_ = null;

        public string TTREndpoint
        {
            get { return ttrEndpoint_; }
        }

        private string ttoEndpoint_ = null;

        public string TTOEndpoint
        {
            get { return ttoEndpoint_; }
        }

        #endregion
    }
}
