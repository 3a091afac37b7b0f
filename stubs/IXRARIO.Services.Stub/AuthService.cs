// Stand-in for the IXRARIO remote services (Auth, TTD, TTR): the Auth service.
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.ServiceModel;

using IXRARIO.Platform.Remote;

namespace IXRARIO.Services.Stub
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    internal sealed class AuthService : ISOAPAuthService
    {
        private readonly StubData data_;

        public AuthService(StubData data)
        {
            data_ = data;
        }

        public AuthLoginResponse Login(AuthLoginRequest request)
        {
            AuthLoginRequestParameters parameters = request.Parameters;
            var result = new AuthLoginResponseParameters();
            Guid connectionID;
            bool registered;
            if (!ReferenceEquals(parameters, null)
                && data_.TryConnect(parameters.Account, parameters.Token, out connectionID, out registered))
            {
                result.Success = true;
                result.ConnectionID = connectionID;
                result.Registered = registered;
            }
            else
            {
                result.Error = "Wrong account or password.";
            }
            return new AuthLoginResponse { Parameters = result };
        }

        public AuthLogoutResponse Logout(AuthLogoutRequest request)
        {
            AuthLogoutRequestParameters parameters = request.Parameters;
            return new AuthLogoutResponse
            {
                Parameters = data_.Answer(parameters, () =>
                {
                    data_.Disconnect(parameters.ConnectionID);
                    return new ServiceResponseParameters();
                })
            };
        }

        public AuthUpdateTokenResponse UpdateToken(AuthUpdateTokenRequest request)
        {
            AuthUpdateTokenRequestParameters parameters = request.Parameters;
            return new AuthUpdateTokenResponse
            {
                Parameters = data_.Answer(parameters, () =>
                {
                    data_.UpdatePassword(parameters.ConnectionID, parameters.CurrentToken, ReadNewPassword(parameters.NewToken));
                    return new ServiceResponseParameters();
                })
            };
        }

        private static string ReadNewPassword(string newToken)
        {
            try
            {
                // The client sends the new password as a BinaryFormatter string, base-64 encoded
                using (var stream = new MemoryStream(Convert.FromBase64String(newToken)))
                    return (string)new BinaryFormatter().Deserialize(stream);
            }
            catch (Exception)
            {
                throw new StubException("The new password cannot be read.");
            }
        }
    }
}
