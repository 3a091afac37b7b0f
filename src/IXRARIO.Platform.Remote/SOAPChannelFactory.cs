/*
 * Builds typed WCF channel factories that take their binding from the named client endpoint
 * configuration and their address from a base address plus path segments. The generic base
 * assembles the address, and each subclass only fixes the service contract.
 */
using System.ServiceModel;

namespace IXRARIO.Platform.Remote
{
    /// <summary>
    /// A channel factory of the client endpoint endpointName, addressed to remoteAddress followed by the path segments.
    /// </summary>
    public class SOAPChannelFactory<T> : ChannelFactory<T>
    {
        /// <summary>
        /// Trailing slashes on remoteAddress are trimmed, then one slash and the segments joined by
        /// slashes are appended, so base/ with a and b gives base/a/b, and with no segments the
        /// address ends in a slash.
        /// </summary>
        public SOAPChannelFactory(string endpointName, string remoteAddress, params string[] path)
            : base(endpointName, new EndpointAddress(remoteAddress.TrimEnd('/') + "/" + string.Join("/", path)))
        {
        }
    }

    public class SOAPAuthChannelFactory : SOAPChannelFactory<ISOAPAuthService>
    {
        public SOAPAuthChannelFactory(string endpointName, string remoteAddress, params string[] path)
            : base(endpointName, remoteAddress, path)
        {
        }
    }

    public class SOAPTTDChannelFactory : SOAPChannelFactory<ISOAPTTDService>
    {
        public SOAPTTDChannelFactory(string endpointName, string remoteAddress, params string[] path)
            : base(endpointName, remoteAddress, path)
        {
        }
    }

    public class SOAPTTRChannelFactory : SOAPChannelFactory<ISOAPTTRService>
    {
        public SOAPTTRChannelFactory(string endpointName, string remoteAddress, params string[] path)
            : base(endpointName, remoteAddress, path)
        {
        }
    }

    public class SOAPTTOChannelFactory : SOAPChannelFactory<ISOAPTTOService>
    {
        public SOAPTTOChannelFactory(string endpointName, string remoteAddress, params string[] path)
            : base(endpointName, remoteAddress, path)
        {
        }
    }
}
