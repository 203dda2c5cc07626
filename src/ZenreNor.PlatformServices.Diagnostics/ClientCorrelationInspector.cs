/*
 * Holds a client correlation id per async flow: a value set in one flow is seen by code that
 * continues from it, and is Guid.Empty until set. Only this assembly can set or clear it.
 */
namespace ZenreNor.PlatformServices.Diagnostics
{
    using System;
    using System.Threading;

    public sealed class ClientCorrelationInspector
    {
        private static AsyncLocal<Guid> _currentCorrelationId = new AsyncLocal<Guid>();

        public static Guid CurrentCorrelationId => _currentCorrelationId.Value;

        internal static void Set(Guid newValue) => _currentCorrelationId.Value = newValue;

        internal static void Clear() => _currentCorrelationId.Value = Guid.Empty;
    }
}
