using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Core.Repositories.Interfaces
{
    /// <summary>
    /// Repository that handles all communication with the 'CallService'.
    /// </summary>
    public interface ICallRepository : IRepository
    {
        /// <summary>
        /// Both methods yield a caller for a single string value from the call service.
        /// </summary>
        IServiceCaller<string> GetAnonymousCallPrefixServiceCaller();

        IServiceCaller<string> GetPhoneCountryCodeServiceCaller();
    }
}
