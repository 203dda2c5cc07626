namespace ZenreNor.PlatformServices.Diagnostics
{
#if !NET40
    using System.Runtime.Serialization;
#endif

/// <summary>
/// Trace levels as a part of the software reliability strategy.
/// Specifies even types according to severity.
/// </summary>
/// <filterpriority>2</filterpriority>
#if NET40
    public enum EventTraceLevel
#else
    [DataContract(Name = "EventTraceLevel")]
    public enum EventTraceLevel
#endif
    {
        /// <summary>
        /// Event severity unassigned.
        /// </summary>
#if NET40
        Unassigned,
#else
        [EnumMember]
        Unassigned,
#endif

        /// <summary>
        /// Non-recoverable, service terminating event.
        /// </summary>
#if NET40
        Fatal = 10,
#else
        [EnumMember]
        Fatal = 10,
#endif

        /// <summary>
        /// Exception that can be handled within a service.
        /// </summary>
#if NET40
        Error = 15,
#else
        [EnumMember]
        Error = 15,
#endif

        /// <summary>
        /// Non-fatal event.
        /// </summary>
#if NET40
        Warning = 20,
#else
        [EnumMember]
        Warning = 20,
#endif

        /// <summary>
        /// Informational statement.
        /// </summary>
#if NET40
        Information = 50,
#else
        [EnumMember]
        Information = 50,
#endif

        /// <summary>
        /// Verbose information.
        /// </summary>
#if NET40
        Verbose = 100,
#else
        [EnumMember]
        Verbose = 100,
#endif

        /// <summary>
        /// Extra verbose.
        /// </summary>
#if NET40
        VerboseEx = 200
#else
        [EnumMember]
        VerboseEx = 200
#endif
    }
}
