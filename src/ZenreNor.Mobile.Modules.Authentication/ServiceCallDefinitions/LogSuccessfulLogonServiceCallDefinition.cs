/*
 * Sends a record of a successful logon to a web service as a write-only call, posting the request
 * object as UTF-8 JSON. The constructor replaces the request's user ID with the lowercase hex
 * SHA-256 of its lowercased form. That hashed ID then feeds the Basic authorization value, which
 * hashes organisation ID, user ID and application ID joined by pipes. Execution goes straight to
 * the HTTP path; on an HTTP exception, the last used enrollment is fetched and the failure is
 * logged with enrollment, app, user and tenant details.
 */
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Authentication.Models;
using ZenreNor.Mobile.Modules.Authentication.Publics.Models;
using ZenreNor.Mobile.Modules.Enrollment.Publics.Repositories;

namespace ZenreNor.Mobile.Modules.Authentication.ServiceCallDefinitions
{
    /// <inheritdoc />
    public class LogSuccessfulLogonServiceCallDefinition : AzureWebServiceCallDefinition
    {
        private readonly ISuccessfulLogOnRequest _request;

        protected override string Resource { get; } = "logging/logon";

        protected override string Version => "2.0";
        protected override bool IncludeHeaderAppId => true;

        private ILogService LogService => ServiceLocator.Default.GetService<ILogService>();
        private IRepositoryService RepositoryService => ServiceLocator.Default.GetService<IRepositoryService>();

        protected override ServiceCallDefinitionDataAccessMode DataAccessMode =>
            ServiceCallDefinitionDataAccessMode.WriteOnly;

        public LogSuccessfulLogonServiceCallDefinition(ISuccessfulLogOnRequest request)
        {
            // A null UserId throws in the lowercasing step below, and the authorization header
            // later hashes this already hashed value a second time.
            _request = request;

            // Anonymize the user ID: sha256(lower(userId))
            _request.UserId = SHA256Encode(_request.UserId.ToLowerInvariant());
        }


        protected override AuthenticationHeaderValue GetAuthenticationHeaderValue()
        {
            return new AuthenticationHeaderValue("Basic", GetAuthorizationHeader());
        }

        protected override HttpContent GetBodyHttpContent(string bodyContent)
        {
            // The body is always the serialized request, ignoring bodyContent, and the cast throws
            // InvalidCastException for any other implementation of the interface.
            return new StringContent(MobileJsonSerializer.Serialize((SuccessfulLogonRequest)_request),
                Encoding.UTF8, "application/json");
        }

        protected override Task ExecuteCallAsync(ServiceCallContext context)
        {
            return ExecuteHttpAsync();
        }

        protected override async Task OnExecuteHttpException(Exception exception)
        {
            // Only this failure path resolves the repository; the enrollment supplies the ID and
            // tenant shown in the log message.
            var enrollment = await RepositoryService.GetRepository<IEnrollmentV2Repository>()
                .GetLastUsedEnrollmentAsync();
            LogService.LogException(exception,
                $"Failed logging successful logon. Enrollment: '{enrollment.Id}', " +
                $"App: {ApplicationInfo.ApplicationId}, Version: {ApplicationInfo.ApplicationVersion}, " +
                $"User: {ApplicationInfo.CurrentUserId}, " +
                $"Tenant: '{enrollment.Configuration.CurrentEnvironment.Tenant}'");
        }

        /// <summary>
        /// Sha256(organisationId | userId | applicationId)
        /// </summary>
        private string GetAuthorizationHeader()
        {
            var authorizationHeader = $"{_request.OrganisationId}|{_request.UserId}|{ApplicationInfo.ApplicationId}";
            return SHA256Encode(authorizationHeader);
        }

        private string SHA256Encode(string target)
        {
            using (var SHA256 = System.Security.Cryptography.SHA256.Create())
            {
                var hashBytes = SHA256.ComputeHash(Encoding.UTF8.GetBytes(target));
                var hashString = new StringBuilder();

                foreach (var hashByte in hashBytes)
                {
                    // The x2 format gives two lowercase hex digits per byte, so the 32 hash bytes
                    // become 64 characters, for example byte 0x0A becomes "0a".
                    hashString.Append(hashByte.ToString("x2"));
                }

                return hashString.ToString();
            }
        }
    }
}
