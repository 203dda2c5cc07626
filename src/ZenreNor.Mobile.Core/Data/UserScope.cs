/*
 * Holds a username and environment id, both fixed at construction and not null; empty strings are
 * still accepted.
 */
using System;

namespace ZenreNor.Mobile.Core.Data
{
    public sealed class UserScope : IUserScope
    {
        private readonly string _username;
        private readonly string _environmentId;

        public UserScope(string username, string environmentId)
        {
	        // The username is checked first, so when both are null the username is the one
	        // reported.
	        _username = username ?? throw new ArgumentNullException("username");
	        _environmentId = environmentId ?? throw new ArgumentNullException("environmentId");
        }

        public string Username
        {
            get { return _username; }
        }

        public string EnvironmentId
        {
            get { return _environmentId; }
        }
    }
}
