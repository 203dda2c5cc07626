using System;
using System.Runtime.Serialization;

namespace ZenreNor.Mobile.Core
{
    /// <summary>
    /// Represents a log item within the <see cref="ILogService"/> <see cref="ILogService.PersistedLogs"/>>
    /// </summary>
    [DataContract]
    public class PersistedLogItem : ISupportsPersistency
    {
        /// <summary>
        /// Ensure empty constructor for serialization
        /// </summary>
        public PersistedLogItem()
        {
        }

        /// <summary>
        /// Create a persisted log item
        /// </summary>
        public PersistedLogItem(LogLevel level, DateTime time, string message, string stackTrace, string logUserId, string action, string exceptionType = null)
        {
            // Level, Message and Time have private setters, so only the constructors or the
            // serializer set them.
            this.Level = level;
            this.Message = message;
            // Time and Message together form ObjectId, so two entries logged with equal time and
            // text share an id.
            this.Time = time;
            this.StackTrace = stackTrace;
            this.LogUserId = logUserId;
            this.Action = action;
            this.ExceptionType = exceptionType;
        }

        /// <inheritdoc />
        [IgnoreDataMember]
        public object Data => this;

        /// <summary>
        /// Gets the log level.
        /// </summary>
        [DataMember]
        public LogLevel Level { get; private set; }

        /// <summary>
        /// Gets the log message.
        /// </summary>
        [DataMember]
        public string Message { get; private set; }

        /// <inheritdoc />
        [IgnoreDataMember]
        public string ObjectId => $"{this.Time}_{this.Message}";

        /// <summary>
        /// Gets the stack trace.
        /// </summary>
        [DataMember]
        public string StackTrace { get; set; }

        /// <summary>
        /// Gets the action that is logged when providing one.
        /// </summary>
        [DataMember]
        public string Action { get; set; }

        /// <summary>
        /// The user id is serialized with the entry and, unlike Level and Message, can be changed
        /// after construction.
        /// </summary>
        [DataMember]
        public string LogUserId { get; set; }

        /// <summary>
        /// Gets the exception type that is logged when providing one
        /// When there's no exception, this is likely to be empty.
        /// </summary>
        [DataMember]
        public string ExceptionType { get; set; }

        /// <summary>
        /// Gets the time at which the message was logged.
        /// </summary>
        [DataMember]
        public DateTime Time { get; private set; }

        /// <summary>
        /// Returns the log message in a human-readable format.
        /// </summary>
        public override string ToString()
        {
            // Time is rendered with the current culture's default DateTime format, so the text
            // differs per device culture.
            return $"{this.Time}: ({this.GetLogLevelDisplayValue(this.Level)}) {this.Message}";
        }

        private string GetLogLevelDisplayValue(LogLevel level)
        {
            switch (level)
            {
                case LogLevel.Error:
                    return "Error";
                case LogLevel.Warning:
                    return "Warning";
                case LogLevel.Unhandled:
                    return "Unhandled";
                case LogLevel.Verbose:
                    return "Verbose";
                default:
                    // Any level not listed above, including unnamed values, shows as Notice.
                    return "Notice";
            }
        }
    }
}
