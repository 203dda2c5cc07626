using System;
using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Billing.Publics.Models
{
    /// <summary>
    /// A registered act (billed procedure) of a patient.
    /// </summary>
    public interface IActInfo : IObjectModel
    {
        /// <summary>
        /// Gets or sets how often the act was executed.
        /// </summary>
        int Number { get; set; }

        /// <summary>
        /// Gets the date of the act.
        /// </summary>
        DateTime Date { get; }

        /// <summary>
        /// Gets the date as shown: "today" or the formatted date.
        /// </summary>
        string DateString { get; }

        /// <summary>
        /// Gets the description of the act.
        /// </summary>
        string Description { get; }

        /// <summary>
        /// Gets or sets a value indicating whether the act is deleted.
        /// </summary>
        bool Deleted { get; set; }

        /// <summary>
        /// Gets whether the user is allowed to edit the act.
        /// </summary>
        bool CanEdit { get; }

        /// <summary>
        /// Gets whether the user is allowed to delete the act.
        /// </summary>
        bool CanDelete { get; }
    }
}
