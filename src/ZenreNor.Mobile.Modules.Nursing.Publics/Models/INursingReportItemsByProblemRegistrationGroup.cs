namespace ZenreNor.Mobile.Modules.Nursing.Publics.Models
{
    /// <summary>
    /// Interface for a group.
    /// </summary>
    public interface INursingReportItemsByProblemRegistrationGroup
    {
        /// <summary>
        /// Gets or sets a value indicating whether to show the new report editor.
        /// </summary>
        bool ShowNewReportEditor { get; set; }
    }
}
