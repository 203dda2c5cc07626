namespace ZenreNor.Mobile.Modules.ReportGenerator.Publics.Models
{
    /// <summary>
    /// The question a reference answers.
    /// </summary>
    public interface IReferenceQuestion
    {
        /// <summary>
        /// Gets the id of the category of the question.
        /// </summary>
        string CategorieID { get; }
    }
}
