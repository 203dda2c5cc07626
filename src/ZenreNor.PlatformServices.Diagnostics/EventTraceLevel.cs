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
        VerboseEx = 200,
#else
        [EnumMember]
        VerboseEx = 200,
#endif

        // The members below were added later. Lower numbers are more severe, so each one is
        // numbered to sit at its place on that scale. Warn, Info and Normal are other names for
        // Warning and Information and carry no EnumMember, so a data contract keeps one name per
        // value.

        /// <summary>
        /// Severe event that the service survives, between Fatal and Error.
        /// </summary>
#if NET40
        Critical = 12,
#else
        [EnumMember]
        Critical = 12,
#endif

        /// <summary>
        /// Same level as Warning.
        /// </summary>
        Warn = Warning,

        /// <summary>
        /// Same level as Information.
        /// </summary>
        Info = Information,

        /// <summary>
        /// Basic operational event, above plain information.
        /// </summary>
#if NET40
        Basic = 40,
#else
        [EnumMember]
        Basic = 40,
#endif

        /// <summary>
        /// Normal informational event, the same level as Information.
        /// </summary>
        Normal = Information,

        /// <summary>
        /// Debugging detail, between Verbose and VerboseEx.
        /// </summary>
#if NET40
        Debug = 150,
#else
        [EnumMember]
        Debug = 150,
#endif

        /// <summary>
        /// Tracing detail, below VerboseEx.
        /// </summary>
#if NET40
        Trace = 250,
#else
        [EnumMember]
        Trace = 250,
#endif

        /// <summary>
        /// No level: logs nothing.
        /// </summary>
#if NET40
        Off = -1
#else
        [EnumMember]
        Off = -1
#endif
    }
}
