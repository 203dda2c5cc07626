using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Authentication.Services
{
    /// <summary>
    /// Application with access to the modules authentication. Needs to pair the modules services for logging object uses en sessions with the logging service of the application.
    /// </summary>
    public interface ILogOnLoggingService
    {
        /// <summary>
        /// Subscribes to successfull logon messages internally. Relay this to the implementor of this interface.
        /// </summary>
        Task LogSuccessfulLogOn();
    }
}
