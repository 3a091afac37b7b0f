#region Using directives.
using System;
using System.ComponentModel;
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
    [
    TypeConverter(typeof(PropertySorter))
    ]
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
            ConfigurationHelper.TryReadAppSettingsValue(GetAssemblyLocation(), serviceURLName_, "http://127.0.0.1:8731/", out serviceURL_);
            ConfigurationHelper.TryReadAppSettingsValue(GetAssemblyLocation(), authEndpointName_, "SOAPAuthEndpoint", out authEndpoint_);
            ConfigurationHelper.TryReadAppSettingsValue(GetAssemblyLocation(), ttdEndpointName_, "SOAPTTDEndpoint", out ttdEndpoint_);
            ConfigurationHelper.TryReadAppSettingsValue(GetAssemblyLocation(), ttrEndpointName_, "SOAPTTREndpoint", out ttrEndpoint_);
            ConfigurationHelper.TryReadAppSettingsValue(GetAssemblyLocation(), ttoEndpointName_, "SOAPTTOEndpoint", out ttoEndpoint_);
        }

        #endregion

        #region Public properties.

        private string serviceURL_ = null;

        [
        DisplayName("Service URL"),
        Description("The address of the IXRARIO remote services."),
        SortedCategory("Connection", 1, 2),
        PropertyOrder(1)
        ]
        public string ServiceURL
        {
            get { return serviceURL_; }
            set
            {
                serviceURLChanged_ |= (String.Compare(serviceURL_, value) != 0);
                serviceURL_ = value;
            }
        }

        private string authEndpoint_ = null;

        [
        DisplayName("Auth endpoint"),
        Description("The name of the client endpoint of the Auth service."),
        SortedCategory("Endpoints", 2, 2),
        PropertyOrder(1)
        ]
        public string AuthEndpoint
        {
            get { return authEndpoint_; }
        }

        private string ttdEndpoint_ = null;

        [
        DisplayName("TTD endpoint"),
        Description("The name of the client endpoint of the TTD service."),
        SortedCategory("Endpoints", 2, 2),
        PropertyOrder(2)
        ]
        public string TTDEndpoint
        {
            get { return ttdEndpoint_; }
        }

        private string ttrEndpoint_ = null;

        [
        DisplayName("TTR endpoint"),
        Description("The name of the client endpoint of the TTR service."),
        SortedCategory("Endpoints", 2, 2),
        PropertyOrder(3)
        ]
        public string TTREndpoint
        {
            get { return ttrEndpoint_; }
        }

        private string ttoEndpoint_ = null;

        [
        DisplayName("TTO endpoint"),
        Description("The name of the client endpoint of the TTO service."),
        SortedCategory("Endpoints", 2, 2),
        PropertyOrder(4)
        ]
        public string TTOEndpoint
        {
            get { return ttoEndpoint_; }
        }

        #endregion
    }
}
