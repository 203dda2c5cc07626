using System;
using System.Runtime.Serialization;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Core.Services;
using ZenreNor.Mobile.Core.Services.Interface;

namespace ZenreNor.Mobile.Core.Data
{
    /// <summary>
    /// Stores the scope of the storage
    /// </summary>
    [DataContract]
    public class StorageScope
    {
        /// <summary>
        /// Gets the <see cref="StorageScopeType"/>
        /// </summary>
        /// <value>
        /// The <see cref="StorageScopeType"/>
        /// </value>
        [DataMember]
        public StorageScopeType StorageScopeType { get;private set; }

        /// <summary>
        /// Gets the name of the environment.
        /// </summary>
        [DataMember]
        public string EnvironmentName { get; private set; } = string.Empty;

        /// <summary>
        /// Gets the environment identifier.
        /// </summary>
        [DataMember]
        public string EnvironmentId { get; private set; } = string.Empty;

        /// <summary>
        /// Gets the username.
        /// </summary>
        [DataMember]
        public string Username { get; private set; } = string.Empty;

        /// <summary>
        /// Parameterless constructor for serialization; every field stays at its default, with
        /// empty strings.
        /// </summary>
        public StorageScope()
        { }

        /// <summary>
        /// Null values are rejected only for user scopes; other scope types accept nulls as given.
        /// </summary>
        public StorageScope(string environmentName, string environmentId, string username, StorageScopeType storageScopeType = StorageScopeType.User)
        {
            if (storageScopeType == StorageScopeType.User)
            {
                if (environmentName == null) throw new ArgumentNullException("environmentName");
                if (environmentId == null) throw new ArgumentNullException("environmentId");
                if (username == null) throw new ArgumentNullException("username");
            }
            
            StorageScopeType = storageScopeType;
            EnvironmentName = environmentName;
            EnvironmentId = environmentId;
            Username = username;
        }

        /// <summary>
        /// Fills in only what the scope type needs, from the selected environment and the current
        /// user.
        /// </summary>
        private StorageScope(StorageScopeType storageScopeType)
        {
            StorageScopeType = storageScopeType;

            // This relies on the enum order placing Environment, User and RightsUser at or above
            // Environment, with App below.
            if (storageScopeType >= StorageScopeType.Environment)
            {
                EnvironmentName = GetSelectedEnvironment().Name;
                EnvironmentId = GetSelectedEnvironment().Id;
            }

            if (storageScopeType == StorageScopeType.User)
                Username = ApplicationInfo.CurrentUserName ?? throw new ArgumentNullException(nameof(Username));

            // A rights user scope takes the rights user id as Username, which may be null.
            if (StorageScopeType == StorageScopeType.RightsUser)
                Username = ApplicationInfo.CurrentRightsUserId;
        }

        /// <summary>
        /// Returns <see cref="SelectedEnvironment"/>
        /// </summary>
        private SelectedEnvironment GetSelectedEnvironment()
        {
            var service = ServiceLocator.Default.GetService<IEnrollmentService>();
            var environment = service.SelectedEnvironment;

            if (environment == null)
            {
                var message = "selectedEnvironment was null";
                service.LogSelectedEnviromentChangeHistory(message);
                throw new Exception(message);
            }
            if (environment.Name == null)
            {
                var message = "selectedEnvironment name was null";
                service.LogSelectedEnviromentChangeHistory(message);
                throw new Exception(message);
            }
            if (environment.Id == null)
            {
                var message = "selectedEnvironment id was null";
                service.LogSelectedEnviromentChangeHistory(message);
                throw new Exception(message);
            }
            return environment;
        }

        /// <summary>
        /// Creates a <see cref="StorageScope"/> with the type of <see cref="StorageScopeType.App"/>
        /// </summary>
        /// <returns>A new instance of <see cref="StorageScope"/></returns>
        public static StorageScope CreateForApp()
        {
            return new StorageScope(StorageScopeType.App);
        }

        /// <summary>
        /// Creates a <see cref="StorageScope"/> with the type of <see cref="StorageScopeType.Environment"/>
        /// </summary>
        /// <returns>A new instance of <see cref="StorageScope"/></returns>
        public static StorageScope CreateForEnvironment()
        {
            return new StorageScope(StorageScopeType.Environment);
        }

        /// <summary>
        /// Creates a <see cref="StorageScope"/> with the type of <see cref="StorageScopeType.User"/>
        /// </summary>
        /// <returns>A new instance of <see cref="StorageScope"/></returns>
        public static StorageScope CreateForUser()
        {
            return new StorageScope(StorageScopeType.User);
        }

        /// <summary>
        /// Creates a <see cref="StorageScope"/> with the type of <see cref="StorageScopeType.RightsUser"/>
        /// </summary>
        /// <returns>A new instance of <see cref="StorageScope"/></returns>
        public static StorageScope CreateForRightsUser()
        {
            return new StorageScope(StorageScopeType.RightsUser);
        }

        /// <summary>
        /// Gets the storage prefix.
        /// </summary>
        /// <returns>
        /// A string containing the prefix
        /// </returns>
        public string GetStoragePrefix()
        {
            // Environment scope gives "Name_Id", user and rights user scopes give "Name_Id_User",
            // and App scope gives an empty prefix.
            switch (StorageScopeType)
            {
                case StorageScopeType.Environment:
                    return EnvironmentName + "_" + EnvironmentId;
                case StorageScopeType.User:
                case StorageScopeType.RightsUser:
                    return EnvironmentName + "_" + EnvironmentId + "_" + Username;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Gets the environment storage prefix.
        /// </summary>
        /// <returns>
        /// A string containing the prefix
        /// </returns>
        public string GetEnvironmentStoragePrefix()
        {
            // Built from the currently selected environment, not from this instance's own fields.
            return CreateForEnvironment().GetStoragePrefix();
        }

        /// <summary>
        /// Gets the user storage prefix.
        /// </summary>
        /// <returns>
        /// A string containing the prefix
        /// </returns>
        public string GetUserStoragePrefix()
        {
            // Uses the current user and environment, whatever this instance's scope is.
            return CreateForUser().GetStoragePrefix();
        }
    }
}
