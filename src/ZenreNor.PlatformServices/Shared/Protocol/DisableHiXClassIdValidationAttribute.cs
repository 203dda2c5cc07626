/*
 * Marker for fields, parameters, properties and return values, applied at most once and inherited.
 */
using System;

namespace ZenreNor.PlatformServices.Shared.Protocol
{
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Parameter | AttributeTargets.Property | AttributeTargets.ReturnValue, AllowMultiple = false, Inherited = true)]
    public sealed class DisableHiXClassIdValidationAttribute : Attribute { }
}
