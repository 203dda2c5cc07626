using System;

namespace ZenreNor.Mobile.Core.XF.Platform.Droid
{
    /// <summary>
    /// Message sent when an exception went unhandled, with the correlation id under which it was reported, so that
    /// the exception dialog can show that id.
    /// </summary>
    public sealed class UnhandledExceptionMessage : IMessage
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="UnhandledExceptionMessage"/> class.
        /// </summary>
        /// <param name="guid">The correlation id of the report.</param>
        public UnhandledExceptionMessage(Guid guid)
        {
            Guid = guid;
        }

        /// <summary>
        /// Gets the correlation id of the report.
        /// </summary>
        public Guid Guid { get; }
    }
}
