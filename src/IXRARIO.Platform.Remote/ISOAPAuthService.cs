/*
 * Declares the WCF contract of the Auth service together with its messages. Each request and
 * response wraps a parameters class in ServiceMessage. Login sends hashed credentials, the machine
 * name and the client version, and gets back a connection ID. Logout and UpdateToken build their
 * parameters on ServiceRequestParameters.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace IXRARIO.Platform.Remote
{
    /// <summary>
    /// The Auth service: opens and closes the connections that the other services ask for.
    /// </summary>
    [ServiceContract]
    public interface ISOAPAuthService
    {
        [OperationContract]
        AuthLoginResponse Login(AuthLoginRequest request);

        [OperationContract]
        AuthLogoutResponse Logout(AuthLogoutRequest request);

        [OperationContract]
        AuthUpdateTokenResponse UpdateToken(AuthUpdateTokenRequest request);
    }

    /// <summary>
    /// Both numbers travel separately; this contract puts no bound or ordering on them.
    /// </summary>
    [DataContract]
    public class VersionData
    {
        [DataMember]
        public int Major { get; set; }

        [DataMember]
        public int Minor { get; set; }
    }

    /// <summary>
    /// Unlike the logout and token parameters, this class derives from no base type, so a login
    /// carries only the four members declared here.
    /// </summary>
    [DataContract]
    public class AuthLoginRequestParameters
    {
        /// <summary>The MD5 form of the account name.</summary>
        [DataMember]
        public string Account { get; set; }

        /// <summary>The MD5 form of the password.</summary>
        [DataMember]
        public string Token { get; set; }

        [DataMember]
        public string MachineName { get; set; }

        /// <summary>
        /// The property name is the data member's name on the wire, so renaming it changes the
        /// contract shared with the service.
        /// </summary>
        [DataMember]
        public VersionData ClienVersion { get; set; }
    }

    [DataContract]
    public class AuthLoginRequest : ServiceMessage<AuthLoginRequestParameters>
    {
    }

    [DataContract]
    public class AuthLoginResponseParameters : ServiceResponseParameters
    {
        /// <summary>
        /// The connection ID the service returns for this login.
        /// </summary>
        [DataMember]
        public Guid ConnectionID { get; set; }

        [DataMember]
        public bool Registered { get; set; }
    }

    [DataContract]
    public class AuthLoginResponse : ServiceMessage<AuthLoginResponseParameters>
    {
    }

    /// <summary>
    /// Declares no members of its own; a logout sends only what ServiceRequestParameters carries.
    /// </summary>
    [DataContract]
    public class AuthLogoutRequestParameters : ServiceRequestParameters
    {
    }

    [DataContract]
    public class AuthLogoutRequest : ServiceMessage<AuthLogoutRequestParameters>
    {
    }

    /// <summary>
    /// The logout and token-update responses carry only the common response parameters, with no
    /// data of their own.
    /// </summary>
    [DataContract]
    public class AuthLogoutResponse : ServiceMessage<ServiceResponseParameters>
    {
    }

    [DataContract]
    public class AuthUpdateTokenRequestParameters : ServiceRequestParameters
    {
        /// <summary>The MD5 form of the current password.</summary>
        [DataMember]
        public string CurrentToken { get; set; }

        /// <summary>The new password, binary formatted and base-64 encoded.</summary>
        [DataMember]
        public string NewToken { get; set; }
    }

    [DataContract]
    public class AuthUpdateTokenRequest : ServiceMessage<AuthUpdateTokenRequestParameters>
    {
    }

    [DataContract]
    public class AuthUpdateTokenResponse : ServiceMessage<ServiceResponseParameters>
    {
    }
}
