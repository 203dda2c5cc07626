/*
 * Marks a method with the minimum ServiceSecurityLevel it requires. Only one is allowed per
 * method, it is inherited by overrides, and it defaults to AuthenticatedUser when MinimumLevel is
 * not set.
 */
using System;

namespace ZenreNor.PlatformServices.Shared.Protocol
{
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = false, Inherited = true)]
    public sealed class RequiredSecurityLevelAttribute : Attribute
    {
        private ServiceSecurityLevel _minimumLevel = ServiceSecurityLevel.AuthenticatedUser;

        public RequiredSecurityLevelAttribute() { }

        public ServiceSecurityLevel MinimumLevel
        {
            get { return _minimumLevel; }
            set { _minimumLevel = value; }
        }
    }
}
