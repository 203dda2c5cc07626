using System.Collections.Generic;
using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Billing.Publics.Models
{
    /// <summary>
    /// A group of billing templates from which acts are added.
    /// </summary>
    public interface ITemplateGroup : IObjectModel
    {
        /// <summary>
        /// Gets the template source code.
        /// </summary>
        string TemplateSourceCode { get; }

        /// <summary>
        /// Gets the template group code.
        /// </summary>
        string TemplateGroupCode { get; }

        /// <summary>
        /// Gets or sets the template items.
        /// </summary>
        List<ITemplateItem> TemplateItems { get; set; }

        /// <summary>
        /// Gets or sets the template group display value.
        /// </summary>
        string TemplateGroupDisplayValue { get; set; }
    }
}
