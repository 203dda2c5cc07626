/*
 * Holds one shared object that tracks the patient dossier being viewed and reconnects the
 * communication service. Reconnecting closes the current connection, opens the new one, then
 * clears the view cache; exceptions are logged instead of thrown, so the returned task completes
 * without error even when connecting fails.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Services;
using ZenreNor.Mobile.Core.Services.Interface;
using System;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Models;

namespace ZenreNor.Mobile.Core
{
    public class ApplicationServices
    {
        private static ApplicationServices _instance;

        public static ApplicationServices Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new ApplicationServices();
                }
                return _instance;
            }
        }

        /// <summary>
        /// Both services are looked up from the locator on every access, not stored.
        /// </summary>
        private IHasCommunicationService CommunicationService => ServiceLocator.Default.GetService<IHasCommunicationService>();
        private ILogService LogService => ServiceLocator.Default.GetService<ILogService>();

        public IObjectModel CurrentPatientDossier { get; set; }
        /// <summary>
        /// Null when no dossier is set or it is not an IPatientDossier.
        /// </summary>
        public string CurrentPatientId => (CurrentPatientDossier as IPatientDossier)?.Id;

        public async Task InitializeConnectionAsync(ConnectionInfo connectionInfo)
        {
            try
            {
                CommunicationService?.CloseConnection();
                await CommunicationService.InitializeConnectionAsync(connectionInfo);
                // Runs only after the new connection opens; if opening throws, the cache is left
                // as it was.
                ViewCaching.ResetViewCache();
            }
            catch (Exception exception)
            {
                LogService.LogException(exception);
            }
        }
    }
}
