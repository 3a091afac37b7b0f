/*
 * Client for the authentication SOAP service. It is built on ServiceClient over a channel factory
 * configured with the AuthEndpoint setting and the given remote address. Login, Logout and
 * UpdateToken each open a wrapped channel, send a request whose Parameters object carries the
 * call's arguments, and then check the response's Success flag. A failed call becomes an Exception
 * with the server's Error text, or "Unknown error" when that text is empty. On success, Login
 * returns the server's ConnectionID, which Logout and UpdateToken take as an argument.
 */
using System;

using IXRARIO.Platform.Common;
using IXRARIO.Platform.Remote;

namespace IXRARIO.Expert.Remote
{
    internal class SOAPAuthClient : ServiceClient<ISOAPAuthService>
    {
        /// <summary>
        /// AuthEndpoint is read from the shared SettingOptions instance at construction time.
        /// </summary>
        public SOAPAuthClient(string remoteAddress)
            : base(new SOAPAuthChannelFactory(SettingOptionsHolder.Singleton.Instance.AuthEndpoint,
                                              remoteAddress, new string[]{"Auth", "SOAP"}))
        {
        }

        /// <summary>
        /// Only Major and Minor of versionInfo are sent; Build and Revision are not included in the
        /// request. registered is assigned only after the Success check passes.
        /// </summary>
        public Guid Login(string account, string token, string machineName, Version versionInfo, out bool registered)
        {
            ISOAPAuthService service = CreateWrappedChannel();
            AuthLoginResponse response = service.Login(new AuthLoginRequest()
                                                        { Parameters = new AuthLoginRequestParameters()
                                                                            {
                                                                                Account = account,
                                                                                Token = token,
                                                                                MachineName = machineName,
                                                                                ClienVersion = new VersionData()
                                                                                                    {
                                                                                                        Major = versionInfo.Major,
                                                                                                        Minor = versionInfo.Minor
                                                                                                    }
                                                                            }});
            // A failed response is turned into an exception, so callers never receive an
            // unsuccessful result.
            if (!response.Parameters.Success)
            {
                if (string.IsNullOrEmpty(response.Parameters.Error))
                    throw new Exception("Unknown error");
                throw new Exception(response.Parameters.Error);
            }

            registered = response.Parameters.Registered;
            return response.Parameters.ConnectionID;
        }

        /// <summary>
        /// Ends the session identified by connectionID. It reports failure the same way Login does
        /// and returns nothing on success.
        /// </summary>
        public void Logout(Guid connectionID, string machineName)
        {
            ISOAPAuthService service = CreateWrappedChannel();
            AuthLogoutResponse response = service.Logout(new AuthLogoutRequest()
                                                            { Parameters = new AuthLogoutRequestParameters()
                                                                                { ConnectionID = connectionID, MachineName = machineName }});
            if (!response.Parameters.Success)
            {
                if (string.IsNullOrEmpty(response.Parameters.Error))
                    throw new Exception("Unknown error");
                throw new Exception(response.Parameters.Error);
            }
        }

        /// <summary>
        /// Replaces the connection's token. The request carries the current and new tokens together
        /// with the connection ID and machine name.
        /// </summary>
        public void UpdateToken(Guid connectionID, string currentToken, string newToken, string machineName)
        {
            ISOAPAuthService service = CreateWrappedChannel();
            AuthUpdateTokenResponse response = service.UpdateToken(new AuthUpdateTokenRequest()
                                                                        { Parameters = new AuthUpdateTokenRequestParameters()
                                                                                            { ConnectionID = connectionID, 
                                                                                              CurrentToken = currentToken,
                                                                                              NewToken = newToken,
                                                                                              MachineName = machineName }});
            if (!response.Parameters.Success)
            {
                if (string.IsNullOrEmpty(response.Parameters.Error))
                    throw new Exception("Unknown error");
                throw new Exception(response.Parameters.Error);
            }
        }


    }
}
