using System;

namespace ZenreNor.Mobile.Modules.WhatsNew.Publics.Models
{
    /// <summary>
    /// The what's new messages of one day.
    /// </summary>
    public interface IWhatsNewDay
    {
        /// <summary>
        /// The day.
        /// </summary>
        DateTime Date { get; set; }

        /// <summary>
        /// The day as text (day-month-year).
        /// </summary>
        string DateOfMessage { get; }
    }
}
