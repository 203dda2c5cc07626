using System;

namespace ZenreNor.Mobile.Core.Models
{
    /// <summary>
    /// Class for containing logentries and as a viewmodel
    /// </summary>
    internal sealed class LogItem : Notifier
    {
        /// <summary>
        /// Only the visibility toggle raises a notification; the other properties are fixed when
        /// the item is built.
        /// </summary>
        private bool _stackTraceVisible;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="persistedLog">the log that hold all the information</param>
        public LogItem(PersistedLogItem persistedLog)
        {
            // A null persistedLog throws a NullReferenceException here.
            Level = persistedLog.Level;
            Message = persistedLog.Message;
            Time = persistedLog.Time;
            StackTrace = persistedLog.StackTrace;
        }

        /// <summary>
        /// the level of the log
        /// </summary>
        public LogLevel Level { get; private set; }

        /// <summary>
        /// the information about the log
        /// </summary>
        public string Message { get; private set; }

        /// <summary>
        /// The location where this log occured
        /// </summary>
        public string StackTrace { get; private set; }

        /// <summary>
        /// determines wether the stacktrace propery of the viewmodel is visible
        /// </summary>
        public bool StackTraceVisible
        {
            // Setting the same value again still raises PropertyChanged.
            get { return _stackTraceVisible; }
            set
            {
                _stackTraceVisible = value;
                RaisePropertyChanged(nameof(StackTraceVisible));
            }
        }

        /// <summary>
        /// The time in Utc
        /// </summary>
        public DateTime Time { get; private set; }

        /// <summary>
        /// gives the local time of the log
        /// </summary>
        public DateTime LocalTime => Time.ToLocalTime();
    }
}
