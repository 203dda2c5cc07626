using System;

namespace ZenreNor.Mobile.Modules.ResourcePlanning.Publics.Interfaces
{
    /// <summary>
    /// This interface provides a DateTime object based on the specified provider.
    /// This provider can for example always return a specified date or return DateTime's Now.
    /// </summary>
    public interface IStartDateTimeProvider
    {
        /// <summary>
        /// This method provides a DateTime object for the use it is intended.
        /// </summary>
        /// <returns>A DateTime provided by the implementing provider.</returns>
        DateTime ProvideStartDateTime();
    }
}
