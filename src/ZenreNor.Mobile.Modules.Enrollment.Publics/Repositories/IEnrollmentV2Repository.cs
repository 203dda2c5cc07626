/*
 * Declares the asynchronous store for enrollments: checking whether any exist, listing active
 * ones, requesting, persisting and deleting enrollments, fetching their credentials and tracking
 * the last used one. PersistEnrollment2Async has three overloads, taking an activation code as a
 * string, as an IActivationCode, or not at all. PersistLastUsedEnrollment is the only synchronous
 * write, read back through GetLastUsedEnrollmentAsync.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Enrollment.Publics.Models;
using ZenreNor.PlatformServices.Shared.Security.Credentials;

namespace ZenreNor.Mobile.Modules.Enrollment.Publics.Repositories
{
	public interface IEnrollmentV2Repository : IRepository
	{
		Task<bool> HasEnrollmentsAsync();
		
		Task<bool> HasAzureEnrollmentsAsync();

		Task<IList<Models.Enrollment>> GetActivePersistedEnrollmentsAsync();

		IServiceCaller<IEnrollmentResponse> GetEnrollmentRequestServiceCaller( IEnrollmentRequest enrollmentRequest );

		Task<IEnrollmentRequestStatus> RequestEnrollmentAsync( string enrollmentString );

		/// <summary>
		/// Returns a sequence, so one username can match more than one active enrollment.
		/// </summary>
		Task<IEnumerable<Models.Enrollment>> FindActiveEnrollmentForUser2Async( string username );
		Task PersistEnrollment2Async( Models.Enrollment enrollment, string activationCode );
		Task PersistEnrollment2Async( Models.Enrollment enrollment, IActivationCode activationCode );
		Task PersistEnrollment2Async( Models.Enrollment enrollment );
		Task DeleteEnrollmentAsync( Models.Enrollment enrollment );
		Task<EnrollmentCredentials> GetEnrollmentCredentialsAsync( Models.Enrollment enrollment );
		
		Task UpdateEnrollmentDataIfNeeded( Models.Enrollment enrollment );

		void PersistLastUsedEnrollment( Models.Enrollment enrollment );
		Task<Models.Enrollment> GetLastUsedEnrollmentAsync();
		Task UpdateEnrollmentWithAuthenticationResultUsernameAsync( Models.Enrollment enrollment, string authenticationResultUsername );
		Task SetupHealthCheckEnrollmentsAsync();
	}
}
