using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Lab.Publics.Models
{
    /// <summary>
    /// The user's choices for the lab overview: template, chart and number of examinations.
    /// </summary>
    public interface ILabFilterOptions
    {
        /// <summary>
        /// The selected template.
        /// </summary>
        IObjectModel SelectedTemplate { get; }

        /// <summary>
        /// Whether the chart is shown.
        /// </summary>
        bool IsChartEnabled { get; }

        /// <summary>
        /// The number of examinations shown.
        /// </summary>
        int MaxNumberOfExaminations { get; }
    }
}
