using ZenreNor.Mobile.Core.Data;

using System.Threading.Tasks;

#pragma warning disable CS1573
#pragma warning disable CS1591

namespace ZenreNor.Mobile.Core.Extensions.Unsafe
{
    /// <summary>
    /// Provides extension methods for <see cref="ServiceCallContext"/>.
    /// </summary>
    public static class ServiceCallerContextExtensions
    {
        /// <summary>
        /// The context is always live (IsOffline false) and is sealed before it is returned, after
        /// the optional patient id has been set.
        /// </summary>
        public static async Task<ServiceCallContext> CreateLivePatientContextAsync(string patientNumber = null)
        {
            // Create live context
            var patientContext = new ServiceCallContext
            {
                IsOffline = false
            };

            // A null or empty patient number leaves the context with no patient.
            if (!string.IsNullOrEmpty(patientNumber))
            {
                await patientContext.SetPatientIdAsync(patientNumber);
            }

            // Sealing comes after the patient id has been set, so the id must be assigned before
            // this call.
            patientContext.Seal();

            return patientContext;
        }

        /// <summary>
        /// This is the same as a live patient context with no patient number.
        /// </summary>
        public static async Task<ServiceCallContext> CreateLiveContextAsync()
        {
            // Create live context
            return await CreateLivePatientContextAsync();
        }

        /// <summary>
        /// Sets current context to a context that makes a call to the HiX server For Live and Real data.
        /// </summary>
        /// <param name="serviceCaller">The <see cref="ServiceCaller"/>.</param>
        /// <param name="patientNumber">The patient number for the patient.</param>
        public static async Task<IServiceCaller> SetLiveContextAsync(this IServiceCaller serviceCaller, string patientNumber = null)
        {
            // The caller's existing context is replaced, and the same caller is returned so calls
            // can be chained.
            serviceCaller.Context = await CreateLivePatientContextAsync(patientNumber);
            return serviceCaller;
        }

        /// <summary>
        /// Sets current context to a context that makes a call to the HiX server For Live and Real data.
        /// </summary>
        /// <param name="serviceCaller">The <see cref="ServiceCaller{T}"/>.</param>
        /// <param name="patientNumber">The patient number for the patient.</param>
        public static async Task<IServiceCaller<T>> SetLiveContextAsync<T>(this IServiceCaller<T> serviceCaller, string patientNumber = null)
        {
            serviceCaller.Context = await CreateLivePatientContextAsync(patientNumber);
            return serviceCaller;
        }
    }
}
