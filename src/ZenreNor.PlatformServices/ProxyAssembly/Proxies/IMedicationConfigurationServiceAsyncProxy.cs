/*
 * Forwards each call of the asynchronous medication configuration contract to a delegate supplied
 * at construction, so the class does no work itself and only describes the call. Each method packs
 * its operation name, a request and a response action URI, its arguments with their declared types
 * and the expected result type into an ActionInfo. It then awaits the async delegate with that
 * ActionInfo and casts the returned object back to the contract's return type. The static factory
 * methods let callers create proxies through a CreateServiceProxyDelegate without naming this
 * type.
 */
namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
    using ZenreNor.PlatformServices.Medication.Contracts;
    using ZenreNor.PlatformServices.Shared.Protocol;
    using ZenreNor.PlatformServices.Shared.Utilities;
    using System;
    using System.Threading.Tasks;

    public sealed class IMedicationConfigurationServiceAsyncProxy : IMedicationConfigurationServiceAsync, IServiceProxy
    {
        private readonly Func<ActionInfo, object> _workFunc;
        /// <summary>
        /// Runs every operation below: it receives the ActionInfo, and its task result is cast to
        /// the calling method's return type, so it must yield an object of that type.
        /// </summary>
        private readonly Func<ActionInfo, Task<object>> _workAsyncFunc;

        public static CreateServiceProxyDelegate NewProxyDelegate()
        {
            // NewProxy converts to this delegate because its signature matches, so the factory can
            // be stored and later used to build proxies from any pair of work delegates.
            return new CreateServiceProxyDelegate(NewProxy);
        }

        public static IServiceProxy NewProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
        {
            return new IMedicationConfigurationServiceAsyncProxy(workFunc, workAsyncFunc);
        }

        /// <summary>
        /// Stores both delegates without checking for null; a null async delegate fails only when a
        /// method is first called.
        /// </summary>
        public IMedicationConfigurationServiceAsyncProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
        {
            this._workFunc = workFunc;
            this._workAsyncFunc = workAsyncFunc;
        }

        public async Task<ExchangeCollection> GetPrescriptionTypesAsync(ServiceQueryOptions options)
        {
            // The final null argument is passed the same way by every method here. Each parameter
            // entry carries the argument's name, declared type and value, so the delegate still
            // sees the type when the value is null.
            ActionInfo info = new ActionInfo("GetPrescriptionTypesAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IMedicationConfigurationService/GetPrescriptionTypes", "http://schemas.zenrenor.com/platformservices/servicecontract/IMedicationConfigurationService/GetPrescriptionTypesResponse", new ActionParameterInfo[] { new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeCollection), null);
            // ConfigureAwait(false) lets the continuation resume on any thread instead of the
            // caller's context; a result of another type makes the cast throw
            // InvalidCastException.
            return (ExchangeCollection) await this._workAsyncFunc(info).ConfigureAwait(false);
        }

        public async Task<ExchangeObject> GetPrescriptionTypeAsync([HiXClassId("MEDICAT_VOORSCHRTP")] HiXObjectReference prescriptionType, ServiceViewOptions options)
        {
            // The entries follow the method signature's order, prescriptionType before options.
            ActionInfo info = new ActionInfo("GetPrescriptionTypeAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IMedicationConfigurationService/GetPrescriptionType", "http://schemas.zenrenor.com/platformservices/servicecontract/IMedicationConfigurationService/GetPrescriptionTypeResponse", new ActionParameterInfo[] { 
                new ActionParameterInfo("prescriptionType", typeof(HiXObjectReference), prescriptionType),
                new ActionParameterInfo("options", typeof(ServiceViewOptions), options)
             }, typeof(ExchangeObject), null);
            // Same pattern as above, but the awaited result is cast to ExchangeObject rather than
            // ExchangeCollection.
            return (ExchangeObject) await this._workAsyncFunc(info).ConfigureAwait(false);
        }

        public async Task<ExchangeCollection> GetRegistrationTypesAsync(ServiceQueryOptions options)
        {
            ActionInfo info = new ActionInfo("GetRegistrationTypesAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IMedicationConfigurationService/GetRegistrationTypes", "http://schemas.zenrenor.com/platformservices/servicecontract/IMedicationConfigurationService/GetRegistrationTypesResponse", new ActionParameterInfo[] { new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeCollection), null);
            return (ExchangeCollection) await this._workAsyncFunc(info).ConfigureAwait(false);
        }

        public async Task<ExchangeObject> GetRegistrationTypeAsync([HiXClassId("MEDICAT_REGTYPE")] HiXObjectReference registrationType, ServiceViewOptions options)
        {
            ActionInfo info = new ActionInfo("GetRegistrationTypeAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IMedicationConfigurationService/GetRegistrationType", "http://schemas.zenrenor.com/platformservices/servicecontract/IMedicationConfigurationService/GetRegistrationTypeResponse", new ActionParameterInfo[] {
                new ActionParameterInfo("registrationType", typeof(HiXObjectReference), registrationType),
                new ActionParameterInfo("options", typeof(ServiceViewOptions), options)
             }, typeof(ExchangeObject), null);
            return (ExchangeObject) await this._workAsyncFunc(info).ConfigureAwait(false);
        }

        /// <summary>
        /// GetRegistrationTypes2 has its own action URIs, distinct from GetRegistrationTypes, so
        /// the two operations stay separate although their signatures match.
        /// </summary>
        public async Task<ExchangeCollection> GetRegistrationTypes2Async(ServiceQueryOptions options)
        {
            ActionInfo info = new ActionInfo("GetRegistrationTypes2Async", "http://schemas.zenrenor.com/platformservices/servicecontract/IMedicationConfigurationService/GetRegistrationTypes2", "http://schemas.zenrenor.com/platformservices/servicecontract/IMedicationConfigurationService/GetRegistrationTypes2Response", new ActionParameterInfo[] { new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeCollection), null);
            return (ExchangeCollection) await this._workAsyncFunc(info).ConfigureAwait(false);
        }

        public async Task<ExchangeCollection> GetStandardStopMotivationsAsync(string text, ServiceQueryOptions options)
        {
            // The text entry is declared as typeof(string) explicitly, so a null text still
            // reaches the delegate with its type known.
            ActionInfo info = new ActionInfo("GetStandardStopMotivationsAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IMedicationConfigurationService/GetStandardStopMotivations", "http://schemas.zenrenor.com/platformservices/servicecontract/IMedicationConfigurationService/GetStandardStopMotivationsResponse", new ActionParameterInfo[] { 
                new ActionParameterInfo("text", typeof(string), text),
                new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
             }, typeof(ExchangeCollection), null);
            return (ExchangeCollection) await this._workAsyncFunc(info).ConfigureAwait(false);
        }
    }
}
