using System;
using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Billing.Publics.Models
{
    /// <summary>
    /// One procedure line of a billing template group; posting it adds an act.
    /// </summary>
    public interface ITemplateItem : IObjectModel
    {
        /// <summary>
        /// Gets or sets the group the item belongs to.
        /// </summary>
        ITemplateGroup TemplateGroup { get; set; }

        /// <summary>
        /// Gets or sets the number of the patient the act is added for.
        /// </summary>
        string PatientId { get; set; }

        /// <summary>
        /// Gets or sets the act added from this item, or null.
        /// </summary>
        IActInfo Act { get; set; }

        /// <summary>
        /// Gets or sets whether the item is selected.
        /// </summary>
        bool Selected { get; set; }

        /// <summary>
        /// Gets or sets whether the item is shown (matches the search).
        /// </summary>
        bool Visible { get; set; }

        /// <summary>
        /// Gets the code of the action.
        /// </summary>
        string ActionCode { get; }

        /// <summary>
        /// Gets the code of the item.
        /// </summary>
        string Code { get; }

        /// <summary>
        /// Gets the quantity.
        /// </summary>
        int Number { get; }

        /// <summary>
        /// Gets or sets the quantity the item was posted with (the default before that).
        /// </summary>
        int OrgNumber { get; set; }

        /// <summary>
        /// Gets the description.
        /// </summary>
        string Description { get; }

        /// <summary>
        /// Gets or sets the date of the act.
        /// </summary>
        DateTime Date { get; set; }

        /// <summary>
        /// Gets or sets the code of the applicant.
        /// </summary>
        string ApplicantCode { get; set; }

        /// <summary>
        /// Gets or sets the name of the applicant.
        /// </summary>
        string ApplicantName { get; set; }

        /// <summary>
        /// Gets or sets the code of the executor.
        /// </summary>
        string ExecutorCode { get; set; }

        /// <summary>
        /// Gets or sets the name of the executor.
        /// </summary>
        string ExecutorName { get; set; }

        /// <summary>
        /// Gets or sets the code of the location/department.
        /// </summary>
        string LocationCode { get; set; }
    }
}
