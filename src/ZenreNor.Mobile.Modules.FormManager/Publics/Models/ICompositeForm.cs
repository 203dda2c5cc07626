using System.Collections.Generic;
using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.FormManager.Publics.Models
{
    /// <summary>
    /// A composite form: a form definition built of panels and parameters.
    /// </summary>
    public interface ICompositeForm : IObjectModel
    {
        /// <summary>
        /// The ID of the form.
        /// </summary>
        string CompositeFormId { get; }

        /// <summary>
        /// The description of the form.
        /// </summary>
        string Description { get; }

        /// <summary>
        /// The title of the form on mobile; when empty, the description is shown.
        /// </summary>
        string MobileTitle { get; }

        /// <summary>
        /// Whether the form is deprecated.
        /// </summary>
        bool Deprecated { get; }

        /// <summary>
        /// The parameters of the form.
        /// </summary>
        IEnumerable<ICompositeFormParameter> Parameters { get; }

        /// <summary>
        /// Whether the form is about the current patient.
        /// </summary>
        bool PatientFocused { get; }

        /// <summary>
        /// The category of the form, or null.
        /// </summary>
        ICompositeFormCategory Category { get; }

        /// <summary>
        /// Whether the form is published.
        /// </summary>
        bool IsPublished { get; }
    }
}
