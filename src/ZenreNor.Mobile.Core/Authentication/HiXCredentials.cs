using System;
using System.Runtime.Serialization;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.PlatformServices.Shared.Security;
using ZenreNor.PlatformServices.Shared.Utilities;

namespace ZenreNor.Mobile.Core.Authentication
{
    /// <summary>
    /// The credentials necessary to log on to Roundtower using the HiX authentication methods.
    /// </summary>
    [DataStructureVersion(1)]
    [DataContract]
    public sealed class HiXCredentials : ICredentials
    {
        /// <summary>
        /// Constructor for serialization purposes only!
        /// This constructor should not be used by application developers.
        /// </summary>
        public HiXCredentials()
        {
        }

        /// <summary>
        /// Create a new instance.
        /// </summary>
        /// <param name="userId">The user ID of the user</param>
        /// <param name="username">The user name of the user</param>
        /// <param name="logOnGroupId">The logon group ID of the user</param>
        /// <param name="environmentId">The ID of the environment in which to login</param>
        /// <param name="environmentName">The name of the environment in which to login</param>
        /// <param name="tokenReference">The token reference that was given by HiX</param>
        /// <param name="connectionInfo">The connection information needed for RoundTower communication</param>
        /// <param name="valid">The datetime indicating when the token is valid</param>
        public HiXCredentials(string userId, string username, string logOnGroupId, string environmentId, string environmentName, TokenReference tokenReference, ConnectionInfo connectionInfo, DateTime valid)
        {
            // The caller's userId is stored as given; SetCurrentUserInfo below copies it into the
            // application-wide state.
            UserId = userId;
            Username = username;
            LogOnGroupId = logOnGroupId;
            EnvironmentId = environmentId;
            EnvironmentName = environmentName;
            Token = tokenReference;
            ConnectionInfo = connectionInfo;
            // The expiry is taken from the token itself; the 'valid' argument is not used. A null
            // token throws here.
            Token.DecodeReference(out var _, out var _, out var _, out var unixTimeStamp, out var _);
            var date = CommonUtility.GetDateTimeFromTimestamp(unixTimeStamp);
            ValidUntil = date;
            // Constructing credentials also makes this user the current user for the whole
            // application.
            SetCurrentUserInfo();
        }

        internal void SetCurrentUserInfo()
        {
            ApplicationInfo.CurrentUserId = UserId;
            ApplicationInfo.CurrentUserName = Username;
            // Rights are checked against the logon group when one is set, and against the user
            // otherwise.
            ApplicationInfo.CurrentRightsUserId = string.IsNullOrEmpty(LogOnGroupId) ? UserId : LogOnGroupId;
        }

        internal static void ClearCurrentUserInfo()
        {
            // Also clears LogUserId, which SetCurrentUserInfo does not set.
            ApplicationInfo.CurrentUserName = string.Empty;
            ApplicationInfo.CurrentUserId = string.Empty;
            ApplicationInfo.LogUserId = string.Empty;
            ApplicationInfo.CurrentRightsUserId = null;
       }

        /// <summary>
        /// The user ID of the user logging in.
        /// </summary>
        [DataMember]
        public string UserId
        {
            get;
            private set;
        }

        /// <summary>
        /// The user name of the user logging in.
        /// </summary>
        [DataMember]
        public string Username
        {
            get;
            private set;
        }

        /// <summary>
        /// The log on group ID of the user.
        /// </summary>
        [DataMember]
        public string LogOnGroupId
        {
            get;
            private set;
        }

        /// <summary>
        /// The ID of the environment in which to login.
        /// </summary>
        [DataMember]
        public string EnvironmentId
        {
            get;
            private set;
        }

        /// <summary>
        /// The name of the environment in which to login.
        /// </summary>
        [DataMember]
        public string EnvironmentName
        {
            get;
            private set;
        }

        /// <summary>
        /// The Roundtower token that the user received from HiX.
        /// </summary>
        [DataMember]
        public TokenReference Token { get; private set; }

        /// <summary>
        /// The connection info.
        /// </summary>
        [DataMember(IsRequired = true)]
        public ConnectionInfo ConnectionInfo { get; private set; }

        /// <summary>
        /// The datetime indicating when the token is valid.
        /// </summary>
        [DataMember]
        public DateTime ValidUntil { get; private set; }

        /// <summary>
        /// The token where token of HiXCredentials object is encrypted.
        /// </summary>
        [DataMember]
        public string EncryptedToken { get; private set; }

        /// <summary>
        /// Sets the FieldName "encryptedToken" with the encrypted value of the token.
        /// </summary>
        /// <param name="token">token</param>
        public void SetEncryptToken(string token)
        {
            // Clears the plain token, so once serialized only the encrypted form is kept.
            EncryptedToken = token;
            Token = null;
        }
    }
}
