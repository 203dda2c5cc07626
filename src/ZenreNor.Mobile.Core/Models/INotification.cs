namespace ZenreNor.Mobile.Core.Models
{
    /// <summary>
    /// Sent date and time are separate strings, so ordering notifications needs both parsed
    /// together; Read follows the notification service rather than local state.
    /// </summary>
    public interface INotification
    {
        /// <summary>
        /// The notification identifier.
        /// </summary>
        string Id { get; }

        /// <summary>
        /// The notification title.
        /// </summary>
        string Title { get; }

        /// <summary>
        /// The notification message.
        /// </summary>
        string Message { get; }

        /// <summary>
        /// The date the notifcation was send. Format: date
        /// </summary>
        string SentDate { get; }

        /// <summary>
        /// The time the notifiacation was send. Format: time
        /// </summary>
        string SentTime { get; }

        /// <summary>
        /// Wether the notification has been read.
        /// The state is dependent on the notification service.
        /// </summary>
        bool Read { get; }
    }
}
