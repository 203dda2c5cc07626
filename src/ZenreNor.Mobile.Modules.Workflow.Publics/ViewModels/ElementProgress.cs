namespace ZenreNor.Mobile.Modules.Workflow.Publics.ViewModels
{
    /// <summary>
    /// De mogelijke statussen van een workflow element.
    /// </summary>
    public enum ElementProgress
    {
        /// <summary>
        /// Optie om aan te geven dat een workflow geannuleerd is.
        /// </summary>
        Canceled,

        /// <summary>
        /// Optie om aan te geven dat een workflow compleet is.
        /// </summary>
        Completed,

        /// <summary>
        /// Optie om aan te geven dat een workflow element (nog) niet gestart is.
        /// </summary>
        NotStarted,

        /// <summary>
        /// Optie om aan te geven dat de status van een workflow element onbekend is.
        /// </summary>
        Unknown,

        /// <summary>
        /// Optie om aan te geven dat een workflow element gestart is.
        /// </summary>
        Started
    }
}
