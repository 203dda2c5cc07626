 using System.Collections.Generic;
using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Core.XF.Presentation.Controls.PresentationTemplates
{
    /// <summary>
    ///     Provides an interface for parsing presentation template XML data and generating
    ///     default presentation templates.
    /// </summary>
    internal interface IPresentationTemplateService
    {
        /// <summary>
        ///     Queries presentation template data bound to the given class id and view type.
        /// </summary>
        /// <param name="classId">Presentation template class id.</param>
        /// <param name="viewType">Presentation template viewtype.</param>
        /// <returns>
        ///     A <see cref="PresentationTemplateData" /> object containing queried data or a
        ///     <see langword="null" /> if there is no data queryable.
        /// </returns>
        PresentationTemplateData GetPresentationTemplateData(string classId, PresentationTemplateViewType viewType, string context = null);

        /// <summary>
        ///     Creates a presentation template from the given data.
        /// </summary>
        /// <param name="data">The data containing a presentation template.</param>
        /// <returns>
        ///     A <see cref="PresentationTemplate" /> based on the given data or a
        ///     <see langword="null" /> if no valid data is provided.
        /// </returns>
        PresentationTemplate CreatePresentationTemplate(PresentationTemplateData data);

        /// <summary>
        ///     Generates a presentation template from the given object model fields.
        /// </summary>
        /// <param name="fields">The fields of a specific object model.</param>
        /// <param name="viewType">The viewtype to generate the template for.</param>
        /// <returns>A generated <see cref="PresentationTemplate" />.</returns>
        PresentationTemplate GeneratePresentationTemplate(IEnumerable<IObjectModelField> fields,
            PresentationTemplateViewType viewType);
    }
}
