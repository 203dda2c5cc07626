/*
 * Marks a method for the Search role, once per method, inheritable.
 */
using System;

namespace ZenreNor.PlatformServices.Shared.Protocol
{
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = false, Inherited = true)]
    public sealed class ClientRegistryRegisterSearchMethodAttribute : Attribute { }
}
