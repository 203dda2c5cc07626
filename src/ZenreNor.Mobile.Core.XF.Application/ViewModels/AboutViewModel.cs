/*
 * Backs an about screen that, at construction, reads version, build, certification and device
 * details from located services and sets up its commands. It also decides from the user mode and
 * the registered healthcheck enrollments whether the healthcheck panel is shown. That panel is a
 * chain of dependent selections: choosing an enrollment resets the address, and a changed address
 * or version rebuilds two URLs in SetURL. Each URL assignment starts a background status request,
 * and its result lands in a response code property. A separate connection cluster picker builds a
 * cluster URL and fetches its status the same way, and tapping the title five times switches the
 * app into power user mode and closes the screen.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using ZenreNor.MacAllan;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Core.Repositories.Interfaces;
using ZenreNor.Mobile.Core.Services.Interface;
using Xamarin.Essentials;

namespace ZenreNor.Mobile.Core.XF.Application.ViewModels
{
    //Note: ViewModel naming convention for navigation to work
    public class AboutViewModel : ViewModel, IViewDisappearingAware, IViewAppearingAware
    {
        #region Observables

        private string _versionNumber;
        private string _internalVersion;
        private string _buildDate;

        private bool _showCEMarking;
        private bool _hasHealthcheck;

        public string ApplicationTitle { get; }
        public string ReleaseMode { get; }

        public string VersionNumber
        {
            get => _versionNumber;
            set
            {
                _versionNumber = value;
                RaisePropertyChanged(nameof(VersionNumber));
            }
        }

        public string InternalVersion
        {
            get => _internalVersion;
            private set
            {
                _internalVersion = value;
                RaisePropertyChanged(nameof(InternalVersion));
            }
        }

        public string BuildDate
        {
            get => _buildDate;
            private set
            {
                _buildDate = value;
                RaisePropertyChanged(nameof(BuildDate));
            }
        }

        public bool ShowCEMarking
        {
            get => _showCEMarking;
            private set
            {
                _showCEMarking = value;
                RaisePropertyChanged(nameof(ShowCEMarking));
            }
        }

        public bool HasHealthcheck
        {
            get => _hasHealthcheck;
            set
            {
                _hasHealthcheck = value;
                RaisePropertyChanged(nameof(HasHealthcheck));
            }
        }

        #endregion

        /// <summary>
        /// Both services are looked up from the locator on every access rather than cached, so each
        /// read returns whatever the locator holds at that moment.
        /// </summary>
        private IEnrollmentService EnrollmentService => ServiceLocator.Default.GetService<IEnrollmentService>();
        private IHealthcheckStatusService HealthcheckStatusService => ServiceLocator.Default.GetService<IHealthcheckStatusService>();

        public AboutViewModel()
        {
            var appVersionService = ServiceLocator.Default.GetService<IApplicationVersionRetriever>();
            var deviceInfo = ServiceLocator.Default.GetService<IDeviceInfo>();
            // A null enrollment list on the shared service is replaced with an empty one, because
            // the Enrollments and Adresses getters iterate it without a null check. The panel is
            // shown only when at least one enrollment exists and the user mode is Advanced or
            // PowerUser.
            if(HealthcheckStatusService.HealthcheckEnrollments == null || HealthcheckStatusService.HealthcheckEnrollments.Count == 0)
            {
                if (HealthcheckStatusService.HealthcheckEnrollments == null) HealthcheckStatusService.HealthcheckEnrollments = new List<HealthcheckEnrollment>();
                HasHealthcheck = false;
            }
            else
            {
                if(CanSeeTechnicalMetadata)
                {
                    HasHealthcheck = true;
                }
            }
            // The about screen opens without asking the user to authenticate.
            IsUserAuthenticationRequired = false;

            ApplicationTitle = ApplicationInfo.ApplicationTitle;
            ReleaseMode = ApplicationInfo.ReleaseMode;

            VersionNumber = appVersionService.Version;
            InternalVersion = appVersionService.InternalVersion;
            BuildDate = appVersionService.BuildDate;

            ShowCEMarking = ApplicationInfo.AppIsCECertified;

            DeviceId = deviceInfo.UniqueDeviceId;
            // Example: family Android, version 13 and architecture arm64 give "Android 13
            // (arm64)".
            DeviceOS = deviceInfo.SystemFamily + " " + deviceInfo.SystemVersion + " (" + deviceInfo.SystemArchitecture + ")";
            DeviceModel = deviceInfo.DeviceModel + " (" + deviceInfo.DeviceManufacturer + ")";

            // Each tap counts toward the hidden enrollment. The command reports that it cannot
            // execute once the count reaches MaxEnrollmentTaps.
            HiddenEnrollmentCommand = new AsyncCommand(async obj => await IncrementHiddenEnrollmentTaps(), obj => CanDoIncrementHiddenEnrollmentTaps());

            ShowLogViewCommand = new AsyncCommand(async obj =>
            {
                var navigationService = NavigationService;
                // The log page view and view model pair is resolved through the action link first
                // and then navigated to.
                await navigationService.NavigateToAsync(await ActionLink.ExecuteAsync<IViewViewModelPair>("Logging/GetLogPage"), true);
            }, obj => true);

            //Navigate to the AppStorageMenuView
            AppStorageMenuCommand = new AsyncCommand(async obj =>
            {
                await ActionLink.ExecuteAsync("App/ShowAppStorageMenuView");
            });

            OpenHyperLinkCommand = new AsyncCommand(async obj =>
            {
                // Opens a fixed privacy page in the browser the system prefers.
                await Browser.OpenAsync("https://www.softwarevendor.example/nl-NL/privacy-mobile", BrowserLaunchMode.SystemPreferred);
            });
        }

        #region MenuItemCommands
        public ICommand ShowLogViewCommand { private set; get; }
        public ICommand OpenHyperLinkCommand { private set; get; }
        public ICommand AppStorageMenuCommand { private set; get; }
        #endregion

        #region HiddenEnrollment

        /// <summary>
        /// Example: taps one to four only increment the counter. The fifth makes it 5, which meets
        /// the limit and triggers activation, and after that CanDoIncrementHiddenEnrollmentTaps
        /// returns false.
        /// </summary>
        private const int MaxEnrollmentTaps = 5;

        private int _currentEnrollmentTaps;

        /// <summary>
        /// The command triggered when the user taps on the title of the AboutView.
        /// </summary>
        public ICommand HiddenEnrollmentCommand { private set; get; }

        /// <summary>
        /// Increments the number of taps and activates the hidden enrollment when the maximum is reached.
        /// </summary>
        /// <returns>An awaitable task.</returns>
        private async Task IncrementHiddenEnrollmentTaps()
        {
            _currentEnrollmentTaps++;

            if (_currentEnrollmentTaps >= MaxEnrollmentTaps)
            {
                await ActivateHiddenEnrollmentAsync();
            }
        }

        private bool CanDoIncrementHiddenEnrollmentTaps()
        {
            return _currentEnrollmentTaps < MaxEnrollmentTaps;
        }

        private async Task ActivateHiddenEnrollmentAsync()
        {
            // The alert is awaited before the user mode changes, and the screen is committed and
            // closed only after PowerUser has been set.
            await NavigationService.DisplayAlertAsync(ResourceService.GetResource("Enrollment", "HiddenEnrollmentAlert_Title"), ResourceService.GetResource("Enrollment", "HiddenEnrollmentAlert_Message"), null, null);
            ApplicationInfo.ApplicationUserMode = ApplicationUserMode.PowerUser;
            await CommitAndCloseAsync();
        }
        #endregion
        #region Info

        #region General

        public string ApplicationUserModus => ApplicationInfo.ApplicationUserMode.ToString();

        public string ApplicationDataModus => ApplicationInfo.AppIsWorkingOffline ? "Offline" : "Online";

        /// <summary>
        /// The current year is substituted into the first format placeholder of the localized
        /// notice.
        /// </summary>
        public string CopyrightNotice => string.Format(ResourceService.GetResource("Application", "Copyright_notice"), DateTime.Now.Year);

        /// <summary>
        /// These paths are appended to a base URL in SetURL: the first for the first entry of
        /// Versions, the second for the others. SetResponseCodeAsync also treats a URL that begins
        /// with either path as having no base address.
        /// </summary>
        public string HasHealthcheckUrl => "/healthcheck/ready";
        public string OldHasHealthcheckUrl => "/healthcheck/healthcheck";
        /// <summary>
        /// Appended directly to the cluster connection string, with no separator added.
        /// </summary>
        public string ClusterHealthcheckUrl => "enrollments/healthcheck";
        /// <summary>
        /// Advanced and PowerUser both unlock technical data, and the hidden enrollment sets
        /// PowerUser.
        /// </summary>
        public bool CanSeeTechnicalMetadata => ApplicationInfo.ApplicationUserMode == ApplicationUserMode.Advanced ||
            ApplicationInfo.ApplicationUserMode == ApplicationUserMode.PowerUser;

        #endregion

        #region Device Info

        private string _deviceId;

        public string DeviceId
        {
            get => _deviceId;
            private set
            {
                _deviceId = value;
                RaisePropertyChanged(nameof(DeviceId));
            }
        }

        public string DeviceOS { get; private set; }

        /// <summary>
        /// Rebuilt from the service on every read: the same list instance is cleared and refilled
        /// with each enrollment's name. Its order therefore matches HealthcheckEnrollments, which
        /// SetURL relies on when it maps a name back to an index.
        /// </summary>
        public IList<string> Enrollments
        {
            get
            {
                _enrollments.Clear();
                foreach (var tempHealthCheckEnrollment in HealthcheckStatusService.HealthcheckEnrollments)
                {
                    _enrollments.Add(tempHealthCheckEnrollment.EnrollmentName);
                }
                return _enrollments;
            }
        }
        IList<String> _enrollments = new List<String>
        {
            
        };

        /// <summary>
        /// Returns the address list of the enrollment whose name equals ActiveEnrollment. When no
        /// enrollment matches, the list returned by the previous read is kept.
        /// </summary>
        public IList<string> Adresses
        {
            get
            {
                foreach (var tempHealthCheckEnrollment in HealthcheckStatusService.HealthcheckEnrollments)
                {
                    if(ActiveEnrollment == tempHealthCheckEnrollment.EnrollmentName)
                    {
                        _adresses = tempHealthCheckEnrollment.EnrollmentAdresses;
                        break;
                    }
                }
                return _adresses;
            }
        }

        IList<String> _adresses = new List<String>
        {
        };

        private string _activeEnrollment;
        private string _activeAdress;
        private string _activeVersion;

        public string ActiveEnrollment
        {
            get
            {
                // Lazily defaults to the first enrollment name, and stays null while there are
                // none.
                if (_activeEnrollment == null)
                {
                    _activeEnrollment = Enrollments.FirstOrDefault();
                }
                return _activeEnrollment;
            }
            set
            {
                // Changing the enrollment invalidates the address. The backing field is cleared
                // and the setter is given null, so it falls back to the new enrollment's first
                // address and rebuilds the URLs.
                if(value != _activeEnrollment)
                {
                    _activeEnrollment = value;
                    RaisePropertyChanged("ActiveEnrollment");
                    RaisePropertyChanged(nameof(Adresses));
                    _activeAdress = null;
                    ActiveAdress = null;
                    RaisePropertyChanged(nameof(ActiveAdress));
                }
            }
        }

        public string ActiveAdress
        {
            get
            {
                if (_activeAdress == null)
                {
                    _activeAdress = Adresses.FirstOrDefault();
                }
                return _activeAdress;
            }
            set
            {
                // Null means pick the default, which is the first address of the active
                // enrollment.
                if (value == null) value = Adresses.FirstOrDefault();
                
                if (value != _activeAdress)
                {
                    _activeAdress = value;
                    RaisePropertyChanged("ActiveAdress");
                }
                // SetURL runs even when the address is unchanged, so setting the same address
                // again still rebuilds the URLs and restarts the status requests.
                SetURL();
                RaisePropertyChanged(nameof(ActiveInternetUrl));
                RaisePropertyChanged(nameof(ActiveIntranetUrl));
            }
        }
        public IList<string> Versions
        {
            get
            {
                // Filled on first read with two fixed entries. SetURL treats the first entry as
                // the current version.
                if(_versions.Count == 0)
                {
                    _versions.Add("6.3+");
                    _versions.Add("6.2");
                }
                return _versions;
            }
        }
        IList<String> _versions = new List<String>
        {
        };

        public string ActiveVersion
        {
            get
            {
                if (_activeVersion == null)
                {
                    // Defaults to the first entry, "6.3+".
                    _activeVersion = Versions.FirstOrDefault();
                }
                return _activeVersion;
            }
            set
            {
                if (value != _activeVersion)
                {
                    _activeVersion = value;
                    SetURL();
                    RaisePropertyChanged("ActiveVersion");
                    RaisePropertyChanged(nameof(ActiveInternetUrl));
                    RaisePropertyChanged(nameof(ActiveIntranetUrl));
                }
            }
        }

        public void SetURL()
        {
            // Both URLs are looked up by position. The active enrollment's index in Enrollments
            // selects the enrollment, and the active address's index in Adresses selects the
            // matching entry in its internet and intranet URL lists, so those lists must be
            // parallel to the address list.
            var tempInternetUrl = HealthcheckStatusService.HealthcheckEnrollments.ElementAt(Enrollments.IndexOf(ActiveEnrollment)).EnrollmentInternetUrls.ElementAt(Adresses.IndexOf(ActiveAdress));

            var newIntranetUrl = HealthcheckStatusService.HealthcheckEnrollments.ElementAt(Enrollments.IndexOf(ActiveEnrollment)).EnrollmentIntranetUrls.ElementAt(Adresses.IndexOf(ActiveAdress));

            // The raw intranet URL is assigned first, which starts a status request, and its null
            // check decides whether a trailing slash is trimmed. The final value, with the path
            // added, is assigned below.
            ActiveIntranetUrl = newIntranetUrl;
            if (ActiveIntranetUrl != null)
            {
                newIntranetUrl = CheckURL(newIntranetUrl);
            }
            if(tempInternetUrl != null)
            {
                tempInternetUrl = CheckURL(tempInternetUrl);
            }           
            
            // Example: a base "host/" with version "6.3+" becomes "host/healthcheck/ready", and
            // with "6.2" it becomes "host/healthcheck/healthcheck". A null base yields just the
            // path, which SetResponseCodeAsync reports as no URL available.
            if (ActiveVersion == Versions.FirstOrDefault())
            {
                ActiveInternetUrl = tempInternetUrl + HasHealthcheckUrl;
                ActiveIntranetUrl = newIntranetUrl + HasHealthcheckUrl;
            }
            else
            {
                ActiveInternetUrl = tempInternetUrl + OldHasHealthcheckUrl;
                ActiveIntranetUrl = newIntranetUrl + OldHasHealthcheckUrl;
            }

        }

        public string CheckURL(string url)
        {
            // TrimEnd removes every trailing slash, so "host//" becomes "host". Callers check for
            // null before calling.
            if (url.EndsWith("/"))
            {
                return url.TrimEnd('/');
            }
            else
            {
                return url;
            }
        }

        private string _activeInternetUrl;
        private string _activeIntranetUrl;
        private string _internetResponseCode;
        private string _intranetResponseCode;

        public string ActiveInternetUrl
        {
            get
            {
                return _activeInternetUrl;
            }
            set
            {
                _activeInternetUrl = value;
                // The request is started without awaiting. SetResponseCodesAsync discards results
                // from requests that a newer one has superseded.
                _ = GetResponseCodeAsync();
                RaisePropertyChanged("ActiveInternetUrl");
            }
        }

        public string ActiveIntranetUrl
        {
            get
            {
                return _activeIntranetUrl;
            }
            set
            {
                _activeIntranetUrl = value;
                _ = GetResponseCodeAsync();
                RaisePropertyChanged("ActiveIntranetUrl");
            }
        }

        public string InternetResponseCode
        {
            get
            {
                return _internetResponseCode;
            }
            set
            {
                _internetResponseCode = value;
                RaisePropertyChanged("InternetResponseCode");
            }
        }

        public string IntranetResponseCode
        {
            get
            {
                return _intranetResponseCode;
            }
            set
            {
                _intranetResponseCode = value;
                RaisePropertyChanged("IntranetResponseCode");
            }
        }

        public async Task GetResponseCodeAsync()
        {

            // In multi-environment mode the selected environment's session is registered, and one
            // status refresh runs per returned context. Otherwise both codes are first set to the
            // localized loading text and then refreshed once.
            if (ApplicationInfo.MultiEnvironmentMode)
            {
                IServerSessionService serverSessionService = ServiceLocator.Default.GetService<IServerSessionService>();
                serverSessionService.RegisterSessions(new List<ServerSession>() { EnrollmentService.SelectedEnvironment.Session });
                foreach (var serverContext in serverSessionService.GetContexts())
                {
                    await SetResponseCodesAsync();
                }
            }
            else
            {
                InternetResponseCode = string.Format(ResourceService.GetResource("Application", "Loading"));
                IntranetResponseCode = string.Format(ResourceService.GetResource("Application", "Loading"));
                await SetResponseCodesAsync();
            }
        }

        private int _responseCodeRequest;

        public async Task SetResponseCodesAsync()
        {
            // Each call takes a new request number and, after each await, gives up if another call
            // has started meanwhile, so only the latest request writes its codes. Example: call A
            // takes 1, then call B takes 2 while A waits; when A resumes it sees 2 and returns
            // without writing. The internet code is written before the intranet request begins.
            var request = ++_responseCodeRequest;
            var internetCode = await SetResponseCodeAsync(ActiveInternetUrl);
            if (request != _responseCodeRequest) return;
            InternetResponseCode = internetCode;
            var intranetCode = await SetResponseCodeAsync(ActiveIntranetUrl);
            if (request != _responseCodeRequest) return;
            IntranetResponseCode = intranetCode;
        }

        public string DeviceModel { get; private set; }

        public IEnumerable<IConnectionCluster> ConnectionClusters => EnrollmentService.ConnectionClusters;

        public IConnectionCluster ActiveConnectionCluster
        {
            get
            {
                return EnrollmentService.ActiveConnectionCluster;
            }
            set
            {
                // The cluster change is started without awaiting. Setting ClusterString then
                // starts the status request for the new cluster.
                _ = EnrollmentService.SetActiveConnectionClusterAsync(value);
                RaisePropertyChanged("ActiveConnectionCluster");
                // Example: connection string "host/" gives "host/enrollments/healthcheck".
                ClusterString = value.ConnectionString + ClusterHealthcheckUrl;
                RaisePropertyChanged("ClusterString");
            }
        }

        private string _clusterString;
        private string _clusterStatus;

        public string ClusterString
        {
            get
            {
                return _clusterString;
            }
            set
            {
                _clusterString = value;
                _ = GetConnectionClusterStatusAsync();           
                RaisePropertyChanged("ClusterString");
            }
        }

        public string ClusterStatus
        {
            get
            {
                return _clusterStatus;
            }
            set
            {
                _clusterStatus = value;
                RaisePropertyChanged("ClusterStatus");
            }
        }

        public async Task GetConnectionClusterStatusAsync()
        {
            // Follows the same pattern as GetResponseCodeAsync, but for the single cluster URL.
            // Outside multi-environment mode, the status shows the loading text until the request
            // completes.
            if (ApplicationInfo.MultiEnvironmentMode)
            {
                IServerSessionService serverSessionService = ServiceLocator.Default.GetService<IServerSessionService>();
                serverSessionService.RegisterSessions(new List<ServerSession>() { EnrollmentService.SelectedEnvironment.Session });
                foreach (var serverContext in serverSessionService.GetContexts())
                {
                    ClusterStatus = await SetResponseCodeAsync(ClusterString);
                }
            }
            else
            {
                ClusterStatus = string.Format(ResourceService.GetResource("Application", "Loading"));
                ClusterStatus = await SetResponseCodeAsync(ClusterString);
            }
        }

        public async Task<string> SetResponseCodeAsync(string url)
        {
            // A null or empty URL, or one that is only a healthcheck path because its base was
            // null, gets the localized no-URL text instead of a request.
            if (string.IsNullOrEmpty(url) || url.StartsWith(HasHealthcheckUrl) || url.StartsWith(OldHasHealthcheckUrl))
            {
                return string.Format(ResourceService.GetResource("Enrollment", "NoUrlAvailable"));
            }

            // The repository's healthcheck call definition for this URL is executed, and its
            // result is cast to a string.
            var repository = ServiceLocator.Default.GetService<IRepositoryService>().GetRepository<IHealthcheckStatusRepository>();
            return (string)await repository
                .HealthcheckServiceCallDefinition(url)
                .ExecuteAsync();
        }
        #endregion

        #endregion
        public void OnViewAppearing()
        {
            // Tints the screen with the active cluster's color while it is visible.
            // OnViewDisappearing resets the scheme by passing null.
            EnrollmentService.SetColorScheme(ActiveConnectionCluster.ClusterColor);
        }

        public void OnViewDisappearing()
        {
            EnrollmentService.SetColorScheme(null);
        }
    }
}
