namespace ZenreNor.Mobile.Core.Services.Interface
{
    /// <summary>
    /// Create returns a new communication service instance on each call.
    /// </summary>
    public interface IHasCommunicationServiceFactory
    {
        /// <summary>
        /// Creates an instance of the communication service. 
        /// </summary>
        /// <returns>New instance of communication service</returns>
        IHasCommunicationService Create();
    }
}
