/*
 * Keeps the device's enrollments. It turns an enrollment string into a request, sends it to the
 * active enrollment cluster, and stores each returned active enrollment encrypted in the
 * persistency group "Enrollment", keyed by its account id; the activation code goes separately
 * into secure storage under a prefixed key. Every read goes through the same encryption key
 * settings, so the listing, last-used lookup, update and migration paths all decrypt what
 * PersistEnrollment wrote. Before a new enrollment is stored, existing ones may be removed after
 * the user confirms an alert. Deletion also clears healthcheck entries and per-environment secure
 * storage scopes. Healthcheck entries are rebuilt from stored enrollments and appended on each
 * successful request.
 */
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Authentication;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Encryption;
using ZenreNor.Mobile.Core.Migration.Migrators;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Authentication.Publics.Repositories;
using ZenreNor.Mobile.Modules.Enrollment.Factories;
using ZenreNor.Mobile.Modules.Enrollment.Models;
using ZenreNor.Mobile.Modules.Enrollment.Publics.Models;
using ZenreNor.Mobile.Modules.Enrollment.Publics.Repositories;
using ZenreNor.Mobile.Modules.Enrollment.ServiceCallDefinitions;
using ZenreNor.PlatformServices.Shared.Security.Credentials;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Enrollment.Repositories
{
    /// <summary>
    /// One instance serves both the repository interface and the migrator, so migration reuses the
    /// same decrypt and persist path as normal enrollment.
    /// </summary>
    internal class EnrollmentV2Repository : Core.Data.Repository, IEnrollmentV2Repository, IEnrollmentMigrator
    {
        /// <summary>
        /// Each service property asks the service locator again on every access; nothing is cached
        /// in this class.
        /// </summary>
        private IEncryptionService EncryptionService => ServiceLocator.Default.GetService<IEncryptionService>();
        private ILogService LogService => ServiceLocator.Default.GetService<ILogService>();
        private ISecureStorageService SecureStorageService => ServiceLocator.Default.GetService<ISecureStorageService>();
        private INavigationService NavigationService => ServiceLocator.Default.GetService<INavigationService>();
        private IHealthcheckStatusService HealthcheckStatusService => ServiceLocator.Default.GetService<IHealthcheckStatusService>();

        #region Constructor

        /// <summary>
        /// Registers the two known clusters, selects the active one and subscribes to
        /// authentication-completed messages, all during construction.
        /// </summary>
        public EnrollmentV2Repository()
        {
            IEnrollmentService enrollmentService = ServiceLocator.Default.GetService<IEnrollmentService>();

            enrollmentService.RegisterConnectionClusters(
                new List<IConnectionCluster>()
                    {
                        new ConnectionCluster(ResourceService.GetResource("Enrollment", "ProductionCluster_Title"), "https://enrollment-prd.example/api/", true),
                        new ConnectionCluster(ResourceService.GetResource("Enrollment", "AcceptationCluster_Title"), "https://enrollment-acc.example/api/", false)
                    });

            // The returned task is discarded, so construction does not wait for the active cluster
            // to be set and an exception from that call is not observed here. Example: with no
            // stored connection string GetEnrolledConnectionCluster gives null, so the first
            // registered cluster flagged as production is chosen.
            _ = enrollmentService.SetActiveConnectionClusterAsync(GetEnrolledConnectionCluster() ?? enrollmentService.ConnectionClusters.FirstOrDefault((IConnectionCluster cluster) => cluster.IsProductionConnection));

            // Each completed authentication passes its connection info to
            // OnAuthenticationCompletedAsync, which may rewrite the last used enrollment's stored
            // relay endpoint.
            ServiceLocator.Default.GetService<IMessagingService>().Subscribe<HiXAuthenticationCompletedMessage>(this, async msg => await OnAuthenticationCompletedAsync(msg.HiXCredentials.ConnectionInfo));
        }

        #endregion

        #region Handle Authentication

        /// <summary>
        /// Only relay connections are considered. When the provider string differs, ignoring case,
        /// from the stored endpoint of the last used enrollment's current environment, that stored
        /// value is overwritten and saved; with no last used enrollment nothing changes.
        /// </summary>
        private async Task OnAuthenticationCompletedAsync(Core.Models.ConnectionInfo connectionInfo)
        {
            if (!connectionInfo.UsingHASRelay)
            {
                return;
            }

            // Check HAS Relay url, for now only supported default environment
            Publics.Models.Enrollment enrollment = await GetLastUsedEnrollmentAsync();
            if (enrollment != null && !connectionInfo.ProviderString.Equals(enrollment.Configuration.CurrentEnvironment.HasRelay.HASRelayEndPoint, StringComparison.OrdinalIgnoreCase))
            {
                await UpdateHasRelayEndpoint(enrollment, connectionInfo.ProviderString);
            }
        }
        #endregion

        #region Shared

        /// <summary>
        /// True only when at least one stored enrollment decrypts with Active status.
        /// </summary>
        public async Task<bool> HasEnrollmentsAsync()
        {
            IList<Publics.Models.Enrollment> enrollments = await GetActivePersistedEnrollmentsAsync();
            return (enrollments != null) && (enrollments.Any());
        }

        public async Task<bool> HasAzureEnrollmentsAsync()
        {
            IList<Publics.Models.Enrollment> enrollments = await GetActivePersistedEnrollmentsAsync();

            // An enrollment counts when any of its environments has a non-null Tenant; a null
            // configuration or environment list makes the nested comparison false instead of
            // throwing.
            return enrollments?.Any(enrollment => enrollment.Configuration?.Environments?.Any(e1 => e1.Tenant != null) == true) == true;
        }

        #endregion

        #region EnrollmentRequest

        /// <summary>
        /// Builds an online call against whichever cluster is active when this is called, so a
        /// cluster switched earlier in RequestEnrollmentAsync is the one used.
        /// </summary>
        IServiceCaller<IEnrollmentResponse> IEnrollmentV2Repository.GetEnrollmentRequestServiceCaller(IEnrollmentRequest enrollmentRequest)
        {
            IConnectionCluster connectionCluster = ServiceLocator.Default.GetService<IEnrollmentService>().ActiveConnectionCluster;
            return new ServiceCaller<IEnrollmentResponse>(new OnlineServiceCall<IEnrollmentResponse>(new EnrollmentRequestServiceCallDefinition(enrollmentRequest, connectionCluster)));
        }

        /// <summary>
        /// Steps: parse the string, optionally switch cluster, resolve conflicts with stored
        /// enrollments, call the service, persist on success. A string that cannot be parsed
        /// returns status 5013 without any network call or storage change.
        /// </summary>
        async Task<IEnrollmentRequestStatus> IEnrollmentV2Repository.RequestEnrollmentAsync(string enrollmentString)
        {
            IEnrollmentRequest enrollmentRequest = await CreateEnrollmentRequestAsync(enrollmentString);
            if (enrollmentRequest == null)
            {
                return new EnrollmentRequestStatus(5013);
            }

            // An enrollment string that names its enrollment service makes that the active cluster, now and on later starts.
            if (((EnrollmentRequest)enrollmentRequest).ConnectionString is string connectionString)
            {
                // This write happens before the service call, so the stored connection string and
                // active cluster stay changed even if the request below fails or the user cancels.
                PersistencyService.PersistObject(new PersistedWrapper(connectionString, "EnrolledConnectionString", null));
                await ServiceLocator.Default.GetService<IEnrollmentService>().SetActiveConnectionClusterAsync(GetEnrolledConnectionCluster());
            }

            IEnrollmentRequestStatus result = await RequestEnrollmentAsync(enrollmentRequest);
            if (result.IsSucceeded)
            {
                LogService.LogNotice("Enrollmentrequest successfully created for " + enrollmentRequest.UserId);
                // The toast task is not awaited and is skipped when no navigation service is
                // registered; the result is returned either way.
                NavigationService?.ShowToastAsync(ResourceService.GetResource("Enrollment", "V2_EnrollmentIsPersisted"), true, 6000);
            }

            return result;
        }

        /// <summary>
        /// Conflict handling runs first because it may delete stored enrollments after user
        /// confirmation; if it returns false, status 5015 is returned and the service is never
        /// called.
        /// </summary>
        private async Task<IEnrollmentRequestStatus> RequestEnrollmentAsync(IEnrollmentRequest enrollmentRequest)
        {
            if (enrollmentRequest == null)
            {
                throw new ArgumentNullException(nameof(enrollmentRequest));
            }

            var enrollmentHandled = enrollmentRequest.EnrollmentType == EnrollmentType.UserDevice ?
                                     await HandleDeviceEnrollmentAsync() :
                                     await HandleUserEnrollmentsAsync();

            if (!enrollmentHandled)
            {
                return new EnrollmentRequestStatus(5015);
            }

            // The caller is fetched through the repository service rather than built here
            // directly, and the response is the Result of the completed call; a null response
            // becomes status 5014 in CheckEnrollmentResponse.
            IEnrollmentResponse enrollmentResponse = (await RepositoryService.GetRepository<IEnrollmentV2Repository>().GetEnrollmentRequestServiceCaller(enrollmentRequest).ExecuteAsync()).Result;

            try
            {
                Publics.Models.Enrollment enrollment;
                // The catch below covers both CreateEnrollment throwing for a missing username or
                // user code and any InvalidOperationException raised while persisting.
                var enrollmentRequestStatus = CheckEnrollmentResponse(enrollmentResponse, enrollmentRequest.EnrollmentType, out enrollment);

                if (enrollmentRequestStatus.IsSucceeded)
                {
                    // The correlation id comes from the request, not the response, and is set
                    // before encryption so it is stored with the enrollment.
                    enrollment.CorrelationId = enrollmentRequest.CorrelationId;
                    await PersistEnrollment2Async(enrollment, enrollmentRequest.AccessCode);
                }

                return enrollmentRequestStatus;
            }
            catch (InvalidOperationException e)
            {
                string msg = $"{e.GetType().Name}: [{5004}] The enrollment has no username associated.";
                LogService?.LogException(e, msg);
                return new EnrollmentRequestStatus(5004);
            }
        }

        /// <summary>
        /// Checks in order: no response gives 5014, a response without an enrollment object passes
        /// on the service's own status code, and a non-Active enrollment gives 5002. Only past
        /// those checks is the enrollment built and a healthcheck entry added, which happens before
        /// anything is persisted.
        /// </summary>
        private IEnrollmentRequestStatus CheckEnrollmentResponse(IEnrollmentResponse enrollmentResponse, EnrollmentType enrollmentType, out Publics.Models.Enrollment enrollment)
        {
            enrollment = null;
            if (enrollmentResponse == null) { return new EnrollmentRequestStatus(5014); }
            if (enrollmentResponse.EnrollmentObject == null) { return new EnrollmentRequestStatus(enrollmentResponse.StatusCode); }
            if (enrollmentResponse.EnrollmentObject.StatusData != Publics.Models.Enum.EnrollmentStatus.Active)
            {
                return new EnrollmentRequestStatus(5002);
            }

            CreateEnrollment(enrollmentResponse.EnrollmentObject, enrollmentType, out enrollment);
            AddHealthcheckEnrollment(enrollment);

            // The success status carries the enrollment's computed user description and its type
            // along with the response status code.
            return new EnrollmentRequestStatus(enrollment.CalculatedUserDescription, enrollmentType, enrollmentResponse.StatusCode);
        }

        /// <summary>
        /// Returns null instead of throwing for the four listed exception types, which the caller
        /// turns into status 5013; any other exception type still propagates.
        /// </summary>
        private async Task<IEnrollmentRequest> CreateEnrollmentRequestAsync(string enrollmentString)
        {
            IEnrollmentRequest enrollmentRequest = null;
            try
            {
                enrollmentRequest = EnrollmentRequest.Create(enrollmentString);
            }
            catch (Exception e) when (e is ArgumentNullException ||
                                      e is ArgumentException ||
                                      e is InvalidOperationException ||
                                      e is FormatException)
            {
                string message = e.GetType().Name + ": " + e.Message + ".";
                LogService?.LogException(e, message);
            }

            return enrollmentRequest;
        }

        /// <summary>
        /// Chooses the factory by case: device type first, then an LDAP response object with a
        /// non-null user code, otherwise the generic factory. The identity checked afterwards is
        /// the enrollment's user name for devices, the user code for LDAP and the response user
        /// name otherwise; an empty one throws InvalidOperationException, which the caller maps to
        /// 5004.
        /// </summary>
        private void CreateEnrollment(IResponseEnrollmentObject responseEnrollmentObject, EnrollmentType enrollmentType, out Publics.Models.Enrollment enrollment)
        {
            string email;

            if (enrollmentType == EnrollmentType.UserDevice)
            {
                enrollment = EnrollmentFactory.CreateDeviceEnrollment(responseEnrollmentObject, enrollmentType);
                email = enrollment.UserName;
            }
            else if (responseEnrollmentObject is ILdapResponseEnrollmentObject ldapResponseEnrollmentObject && ldapResponseEnrollmentObject.LdapUserCode != null)
            {
                enrollment = EnrollmentFactory.CreateLdapEnrollmentFromResponse(ldapResponseEnrollmentObject);
                email = ((LdapEnrollment)enrollment).UserCode;
            }
            else
            {
                enrollment = EnrollmentFactory.CreateFromResponse(responseEnrollmentObject);
                email = responseEnrollmentObject.UserName;
            }

            if (string.IsNullOrEmpty(email))
            {
                throw new InvalidOperationException("There is no username or usercode in the enrollment.");
            }

            // The logged name is the response's user name in every branch, including LDAP.
            LogService.LogNotice("Enrollment persisted for " + responseEnrollmentObject.UserName);
        }

        /// <summary>
        /// The interface overload forwards to the private overload that takes an activation code
        /// object; the public string overload first wraps the raw code together with the enrollment
        /// id.
        /// </summary>
        async Task IEnrollmentV2Repository.PersistEnrollment2Async(Publics.Models.Enrollment enrollment, IActivationCode activationCode)
        {
            await PersistEnrollment2Async(enrollment, activationCode);
        }

        public async Task PersistEnrollment2Async(Publics.Models.Enrollment enrollment, string activationCode)
        {
            await PersistEnrollment2Async(enrollment, ActivationCode.Create(enrollment.Id, activationCode));
        }

        /// <summary>
        /// The enrollment is written first and the activation code second, both keyed by the same
        /// account id. The cast to ActivationCode requires that concrete type; any other
        /// implementation of the interface throws InvalidCastException.
        /// </summary>
        private async Task PersistEnrollment2Async(Publics.Models.Enrollment enrollment, IActivationCode activationCode)
        {
            if (enrollment == null)
            {
                throw new ArgumentNullException("enrollment");
            }
            if (activationCode == null)
            {
                throw new NullReferenceException("Given activationcode is not valid.");
            }

            var accountId = EnrollmentUtil.GetEnrollmentAccountId(enrollment);
            await PersistEnrollment2Async(enrollment);
            await SecureStorageService.SaveItemAsync($"ActivationCodeStorageKey_{accountId}", (ActivationCode) activationCode, StorageScope.CreateForApp()).ConfigureAwait(false);
            LogService.LogNotice("Enrollmentdata has been persisted");
        }

        /// <summary>
        /// Every save through this method also marks the enrollment as last used, including saves
        /// from the authentication, relay update and migration paths.
        /// </summary>
        public async Task PersistEnrollment2Async(Publics.Models.Enrollment enrollment)
        {
            if (enrollment == null)
            {
                throw new ArgumentNullException("enrollment");
            }

            await PersistEnrollment(enrollment);
            LogService.LogNotice("Enrollment has been persisted");
            PersistLastUsedEnrollment(enrollment);
        }

        public async Task<IList<Publics.Models.Enrollment>> GetActivePersistedEnrollmentsAsync()
        {
            // fetch enrollments
            IList<Publics.Models.Enrollment> enrollments = new List<Publics.Models.Enrollment>();
            // The group holds one encrypted string per enrollment; each is decrypted with the
            // shared key settings before its status is checked.
            var enrollmentList = PersistencyService.GetCollectionForGroup<string>("Enrollment");
            if (enrollmentList == null || !enrollmentList.Any())
            {
                return enrollments;
            }
            foreach (var encryptedEnrollmentString in enrollmentList)
            {
                Publics.Models.Enrollment enrollment = await DecryptEnrollmentAsync(encryptedEnrollmentString);

                if (enrollment.StatusData == Publics.Models.Enum.EnrollmentStatus.Active)
                {
                    enrollments.Add(enrollment);
                }
            }

            // Sorted by Id so callers get an order independent of storage order; an empty group
            // returns an empty list, never null.
            return enrollments.OrderBy(e => e.Id).ToList();
        }

        /// <summary>
        /// Returns null when nothing active is stored, every active enrollment when any device
        /// enrollment exists, and otherwise only those matching the username.
        /// </summary>
        public async Task<IEnumerable<Publics.Models.Enrollment>> FindActiveEnrollmentForUser2Async(string username)
        {
            IEnumerable<Publics.Models.Enrollment> enrollments = await GetActivePersistedEnrollmentsAsync();

            if (enrollments == null)
            {
                throw new NullReferenceException("Could not get enrollments. Did you register the service correctly ?");
            }

            if (!enrollments.Any())
            {
                return null;
            }
            // Once a device enrollment is present, all active enrollments match whatever username
            // is passed.
            if (enrollments.FirstOrDefault(enrollment => enrollment is IDeviceEnrollment deviceEnrollment && (deviceEnrollment.EnrollmentType == EnrollmentType.UserDevice)) != null)
            {
                return enrollments;
            }

            return enrollments.Where((enrollment) =>
            {
                // A case-insensitive match on user name wins first. LDAP enrollments are then
                // matched by user code and domain when the username contains an '@', and by user
                // code alone otherwise; LDAP entries without a user code and all other types never
                // match.
                if (enrollment.UserName.Equals(username, StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }
                else if (enrollment is ILdapEnrollment ldapEnrollment)
                {
                    if (ldapEnrollment.UserCode == null)
                    {
                        return false;
                    }
                    else if (username.Contains("@"))
                    {
                        if (ldapEnrollment.UserCode == null && ldapEnrollment.Domain == null)
                        {
                            return false;
                        }

                        return ldapEnrollment.CheckUserCodeDomain(username);
                    }
                    else
                    {
                        return ldapEnrollment.CheckUserCode(username);
                    }
                }
                else
                {
                    return false;
                }
            }).ToList();
        }

        #endregion

        #region Handle Result

        /// <summary>
        /// A user enrollment may sit next to other user enrollments but not next to a device
        /// enrollment; only the first device enrollment found is removed, after confirmation, and
        /// cancelling returns false.
        /// </summary>
        private async Task<bool> HandleUserEnrollmentsAsync()
        {
            // user enrollment : check if a device enrollment exists
            IEnumerable<Publics.Models.Enrollment> enrollments = await GetActivePersistedEnrollmentsAsync();
            Publics.Models.Enrollment activeDeviceEnrollment = enrollments.FirstOrDefault(e => e is IDeviceEnrollment deviceEnrollment && deviceEnrollment.EnrollmentType == EnrollmentType.UserDevice);
            if (activeDeviceEnrollment == null)
            {
                return true;
            }

            // ask if you want to delete the device enrollment first
            if (!await ShowEnrollmentAlreadyExistsMessage())
            {
                return false;
            }

            // delete already found device enrollment
            await DeleteEnrollmentAsync(activeDeviceEnrollment);
            return true;
        }

        /// <summary>
        /// An existing device enrollment, once the user confirms, causes every stored active
        /// enrollment to be removed, not just the device one.
        /// </summary>
        private async Task<bool> HandleDeviceEnrollmentAsync()
        {
            // device enrollment : check if a device enrollment exists (ask for authorization) or a user enrollment exists (ask for authorization)
            IEnumerable<Publics.Models.Enrollment> activeEnrollments = await GetActivePersistedEnrollmentsAsync();
            if (activeEnrollments.FirstOrDefault(enrollment => enrollment is IDeviceEnrollment && ((IDeviceEnrollment)enrollment).EnrollmentType == EnrollmentType.UserDevice) != null)
            {
                if (!await ShowEnrollmentAlreadyExistsMessage())
                {
                    return false;
                }

                foreach (Publics.Models.Enrollment existingEnrollment in activeEnrollments)
                {
                    await DeleteEnrollmentAsync(existingEnrollment);
                }
                return true;
            }

            // Every listed enrollment is already Active, so this test is true whenever the list is
            // non-empty; an empty store is the only case that skips the alert here.
            if (!activeEnrollments.Any(enrollment => enrollment is IDeviceEnrollment deviceEnrollment && deviceEnrollment.EnrollmentType == EnrollmentType.LDAP
                                            || enrollment.StatusData == Publics.Models.Enum.EnrollmentStatus.Active))
            {
                return true;
            }

            if (!await ShowEnrollmentAlreadyExistsMessage())
            {
                return false;
            }

            // Delete enrollments
            foreach (Publics.Models.Enrollment activeEnrollment in activeEnrollments)
            {
                await DeleteEnrollmentAsync(activeEnrollment);
            }
            return true;
        }

        /// <summary>
        /// The callers treat a true result as permission to delete and false as cancel.
        /// </summary>
        private Task<bool> ShowEnrollmentAlreadyExistsMessage()
        {
            return ServiceLocator.Default.GetService<INavigationService>().DisplayAlertAsync(ResourceService.GetResource("Enrollment", "V2_EnrollmentTypeFoundTitle"),
                                                                                             ResourceService.GetResource("Enrollment", "V2_EnrollmentTypeFoundBody"),
                                                                                             ResourceService.GetResource("Commands", "RemoveCommand"),
                                                                                             ResourceService.GetResource("Commands", "CancelCommand"));
        }

        #endregion

        #region Delete enrollment methods

        /// <summary>
        /// Removal covers three places: the stored record for the account id, matching healthcheck
        /// entries, and the secure storage entries of each environment's scope.
        /// </summary>
        public async Task DeleteEnrollmentAsync(Publics.Models.Enrollment enrollment)
        {
            PersistencyService.ReleaseCollectionForObjectId<string>(EnrollmentUtil.GetEnrollmentAccountId(enrollment));

            // Remove healthchecks for the deleted enrollment.
            foreach (Core.Models.HealthcheckEnrollment healthcheckEnrollment in HealthcheckStatusService.HealthcheckEnrollments.ToList())
            {
                if (enrollment.Id == healthcheckEnrollment.Id)
                {
                    HealthcheckStatusService.HealthcheckEnrollments.Remove(healthcheckEnrollment);
                }
            }

            foreach (var env in enrollment.Configuration.Environments)
            {
                // The scope's user part differs by type: user code and domain joined by '@' for
                // LDAP, an empty string for device enrollments and the user name otherwise; only
                // the device case passes true as the last argument.
                if (enrollment is ILdapEnrollment ldapEnrollment)
                {
                    await SecureStorageService.RemoveEntriesForStorageScopeAsync(new StorageScope(env.Environment.Name, env.Environment.Id, ldapEnrollment.UserCode + "@" + ldapEnrollment.Domain, StorageScopeType.HiX), false);
                }
                else if (enrollment is IDeviceEnrollment)
                {
                    await SecureStorageService.RemoveEntriesForStorageScopeAsync(new StorageScope(env.Environment.Name, env.Environment.Id, string.Empty, StorageScopeType.HiX), true);
                }
                else
                {
                    await SecureStorageService.RemoveEntriesForStorageScopeAsync(new StorageScope(env.Environment.Name, env.Environment.Id, enrollment.UserName, StorageScopeType.HiX), false);
                }
            }
        }

        #endregion Delete enrollment methods

        #region Credentials

        /// <summary>
        /// The device id is read before the null check. The activation code saved under the
        /// prefixed account key feeds the OTP calculation, and a blank code or an OTP of 0 throws
        /// InvalidOperationException.
        /// </summary>
        public async Task<EnrollmentCredentials> GetEnrollmentCredentialsAsync(Publics.Models.Enrollment enrollment)
        {
            string deviceId = ServiceLocator.Default.GetService<IDeviceInfo>().UniqueDeviceId;
            if (enrollment == null)
            {
                throw new InvalidOperationException("Enrollment not found.");
            }

            // get activation code from ActivationCodeStorageKey
            string activationCode = (await SecureStorageService.GetItemAsync<ActivationCode>($"ActivationCodeStorageKey_{EnrollmentUtil.GetEnrollmentAccountId(enrollment)}", StorageScope.CreateForApp()).ConfigureAwait(false)).Code;
            if (string.IsNullOrWhiteSpace(activationCode))
            {
                throw new InvalidOperationException("The enrollment is not valid");
            }
            int otp = TOTPCalculator.Calculate(activationCode);
            if (otp == 0)
            {
                throw new InvalidOperationException("The enrollment check did not pass");
            }

            // Credentials pair the device id with the OTP as decimal text.
            return new EnrollmentCredentials(deviceId, otp.ToString());
        }

        /// <summary>
        /// Works on the stored copy rather than the passed object, so only the result username
        /// changes; an equal stored value, compared case-sensitively, skips the write.
        /// </summary>
        public async Task UpdateEnrollmentWithAuthenticationResultUsernameAsync(Publics.Models.Enrollment enrollment, string authenticationResultUsername)
        {
            if (enrollment == null)
            {
                throw new ArgumentNullException("enrollment");
            }

            if (string.IsNullOrWhiteSpace(authenticationResultUsername))
            {
                throw new ArgumentException($"'{nameof(authenticationResultUsername)}' cannot be null or empty", nameof(authenticationResultUsername));
            }

            try
            {
                string encryptedEnrollmentString = PersistencyService.GetObjectForGroup<string>(EnrollmentUtil.GetEnrollmentAccountId(enrollment), "Enrollment");
                Publics.Models.Enrollment encryptedEnrollment = await DecryptEnrollmentAsync(encryptedEnrollmentString);

                if (encryptedEnrollment?.AuthenticationResultUsername?.Equals(authenticationResultUsername) == true)
                {
                    return;
                }

                encryptedEnrollment.AuthenticationResultUsername = authenticationResultUsername;
                await PersistEnrollment2Async(encryptedEnrollment);
            }
            catch (Exception e)
            {
                LogService?.LogWarning("Could not update authenticationResultUsername of enrollment or enrollment does not exist " + e.Message);
            }
        }

        /// <summary>
        /// Runs only for non-device enrollments and only when the user code service reports it is
        /// available; an empty or whitespace code leaves the enrollment untouched.
        /// </summary>
        public async Task UpdateEnrollmentDataIfNeeded(Publics.Models.Enrollment enrollment)
        {
            if (!(enrollment is IDeviceEnrollment))
            {
                IServiceCaller<string> serviceCaller = RepositoryService.GetRepository<IHiXAuthenticationRepository>().GetMyLdapUserCodeServiceCaller();
                if (await serviceCaller.IsAvailableAsync())
                {
                    ServiceCallResult<string> ldapUserCode = await serviceCaller.ExecuteAsync();
                    if (!string.IsNullOrWhiteSpace(ldapUserCode))
                    {
                        try
                        {
                            string encryptedEnrollmentString = PersistencyService.GetObjectForGroup<string>(EnrollmentUtil.GetEnrollmentAccountId(enrollment), "Enrollment");
                            Publics.Models.Enrollment encryptedEnrollment = await DecryptEnrollmentAsync(encryptedEnrollmentString);

                            // A stored enrollment that is not LDAP is wrapped in a new
                            // LdapEnrollment, so after a changed user code it is saved back with
                            // the LDAP runtime type.
                            LdapEnrollment ldapEnrollment = encryptedEnrollment is ILdapEnrollment ? (LdapEnrollment)encryptedEnrollment : new LdapEnrollment(encryptedEnrollment);
                            // A write happens only when the returned code differs from the
                            // enrollment's current log-on name.
                            if (ldapUserCode != ldapEnrollment.GetLogOnName())
                            {
                                ldapEnrollment.SetUserCodeAndDomain(ldapUserCode);
                                await PersistEnrollment2Async(ldapEnrollment);
                            }
                        }
                        catch (Exception e)
                        {
                            LogService?.LogWarning("Could not update usercode and domain of enrollment: " + e.Message);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Changes the passed object in place before persisting, so the caller's instance keeps the
        /// new endpoint even if saving fails and only a warning is logged.
        /// </summary>
        public async Task UpdateHasRelayEndpoint(Publics.Models.Enrollment enrollment, string hasRelayEndPoint)
        {
            try
            {
                enrollment.Configuration.CurrentEnvironment.HasRelay.HASRelayEndPoint = hasRelayEndPoint;
                await PersistEnrollment2Async(enrollment);
            }
            catch (Exception e)
            {
                LogService?.LogWarning("Could not update HAS Relay endpoint of enrollment: " + e.Message);
            }
        }

        #endregion Credentials

        #region Last used enrollment retrieval

        /// <summary>
        /// Builds a cluster whose title and address are both the stored connection string and which
        /// is flagged as production; returns null when nothing was stored.
        /// </summary>
        private IConnectionCluster GetEnrolledConnectionCluster()
        {
            string connectionString = PersistencyService.GetObject<PersistedWrapper, string>("EnrolledConnectionString");
            return string.IsNullOrEmpty(connectionString) ? null : new ConnectionCluster(connectionString, connectionString, true);
        }

        public void PersistLastUsedEnrollment(Publics.Models.Enrollment enrollment)
        {
            // Stores only the account id; GetLastUsedEnrollmentAsync uses it to look up the
            // encrypted record.
            PersistencyService.PersistObject(new PersistedWrapper(EnrollmentUtil.GetEnrollmentAccountId(enrollment), "LastUsedEnrollment", null));
        }

        /// <summary>
        /// Returns null when no last-used id is stored or when no record exists under that id in
        /// the Enrollment group.
        /// </summary>
        public async Task<Publics.Models.Enrollment> GetLastUsedEnrollmentAsync()
        {
            string optionalActiveEnrollmentId = PersistencyService.GetObject<PersistedWrapper, string>("LastUsedEnrollment");
            if (string.IsNullOrEmpty(optionalActiveEnrollmentId))
            {
                return null;
            }

            string encryptedEnrollmentString = PersistencyService.GetObjectForGroup<string>(optionalActiveEnrollmentId, "Enrollment");
            if (string.IsNullOrEmpty(encryptedEnrollmentString))
            {
                return null;
            }

            return await DecryptEnrollmentAsync(encryptedEnrollmentString);
        }

        #endregion Last used enrollment retrieval

        #region Private methods

        /// <summary>
        /// Encryption and decryption must use identical key settings, or stored records cannot be
        /// read back.
        /// </summary>
        private Task<string> EncryptEnrollmentAsync(Publics.Models.Enrollment enrollment)
        {
            return EncryptionService.EncryptDataAsync(enrollment, new EncryptionKeyStorageSettings("EnrollmentEncryptionKeyStorageKey", EncryptionKeyCachingStrategy.AlwaysRetrieveKeyFromSecureStorage, StorageScope.CreateForApp()));
        }

        private Task<Publics.Models.Enrollment> DecryptEnrollmentAsync(string encryptedEnrollment)
        {
            return EncryptionService.DecryptDataAsync<Publics.Models.Enrollment>(encryptedEnrollment, new EncryptionKeyStorageSettings("EnrollmentEncryptionKeyStorageKey", EncryptionKeyCachingStrategy.AlwaysRetrieveKeyFromSecureStorage, StorageScope.CreateForApp()));
        }

        private async Task PersistEnrollment(Publics.Models.Enrollment enrollment)
        {
            string encryptedEnrollmentString = await EncryptEnrollmentAsync(enrollment);

            // Stored under the account id in the Enrollment group together with the runtime type,
            // so subtypes such as LdapEnrollment are recorded as such.
            PersistencyService.PersistObject(new PersistedWrapper(encryptedEnrollmentString, EnrollmentUtil.GetEnrollmentAccountId(enrollment), enrollment.GetType()), "Enrollment");
        }

        #endregion Private methods

        #region EnrollmentMigrator

        /// <summary>
        /// Two passes: first decrypt every stored record and keep the active ones, then re-save
        /// each and move its activation code from the bare account-id key to the prefixed key.
        /// Non-active records are left as they are. The old code is deleted only after the new one
        /// is saved, and a missing old code skips both steps.
        /// </summary>
        async Task IEnrollmentMigrator.MigrateAsync()
        {
            var olderSchemaEnrollments = new List<Publics.Models.Enrollment>();
            var enrollmentsList = PersistencyService.GetCollectionForGroup<string>("Enrollment") ?? new List<string>();
            foreach (var encryptedEnrollmentString in enrollmentsList)
            {
                Publics.Models.Enrollment enrollment = await DecryptEnrollmentAsync(encryptedEnrollmentString);

                if (enrollment.StatusData == Publics.Models.Enum.EnrollmentStatus.Active)
                {
                    olderSchemaEnrollments.Add(enrollment);
                }
            }

            // Re-persist the enrollment after we read it from persistency. This causes the credentials to be re-mapped to the new StorageScope values.
            foreach (Publics.Models.Enrollment enrollment in olderSchemaEnrollments)
            {
                await PersistEnrollment2Async(enrollment);

                var activationCode = await SecureStorageService.GetNonVersionedItemAsync<ActivationCode>(EnrollmentUtil.GetEnrollmentAccountId(enrollment), StorageScope.CreateForApp()).ConfigureAwait(false);
                if (activationCode != null)
                {
                    await SecureStorageService.SaveItemAsync($"ActivationCodeStorageKey_{EnrollmentUtil.GetEnrollmentAccountId(enrollment)}", activationCode, StorageScope.CreateForApp()).ConfigureAwait(false);
                    await SecureStorageService.DeleteItemAsync(EnrollmentUtil.GetEnrollmentAccountId(enrollment), StorageScope.CreateForApp());
                }
            }
        }
        #endregion EnrollmentMigrator

        #region Healchecks

        /// <summary>
        /// The list is replaced rather than added to before refilling, so any earlier entries are
        /// dropped and only current active enrollments remain.
        /// </summary>
        public async Task SetupHealthCheckEnrollmentsAsync()
        {
            IList<Publics.Models.Enrollment> healthcheckEnrollments = await GetActivePersistedEnrollmentsAsync();
            HealthcheckStatusService.HealthcheckEnrollments = new List<Core.Models.HealthcheckEnrollment>();
            foreach (Publics.Models.Enrollment enrollment in healthcheckEnrollments)
            {
                AddHealthcheckEnrollment(enrollment);
            }
        }

        /// <summary>
        /// Collects description, internet and intranet address per environment in the same order,
        /// so index i of each list refers to the same environment. Example: an enrollment with two
        /// environments yields three lists of two items each, under the description "username,
        /// institution".
        /// </summary>
        private void AddHealthcheckEnrollment(Publics.Models.Enrollment enrollment)
        {
            string userDescription = enrollment.UserName + ", " + enrollment.HealthcareInstitutionName;

            IList<string> healthcareInstitutions = new List<string>();
            IList<string> internetUrls = new List<string>();
            IList<string> intranetUrls = new List<string>();
            foreach (var env in enrollment.Configuration.Environments)
            {
                healthcareInstitutions.Add(env.Environment.Description);
                internetUrls.Add(env.Environment.Internet);
                intranetUrls.Add(env.Environment.Intranet);
            }

            HealthcheckStatusService.HealthcheckEnrollments.Add(new Core.Models.HealthcheckEnrollment(
                                                               enrollment.Id,
                                                               userDescription,
                                                               healthcareInstitutions,
                                                               internetUrls,
                                                               intranetUrls));
        }
        #endregion
    }
}
