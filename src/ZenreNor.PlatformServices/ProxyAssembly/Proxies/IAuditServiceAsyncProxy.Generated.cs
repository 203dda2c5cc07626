/*
 * Implements the asynchronous audit service contract by turning each call into a description of
 * the remote operation and handing it to a caller-supplied asynchronous worker. Every method packs
 * several things into an ActionInfo: its method name, the request and response action URIs, each
 * argument with its declared type and value, and the return type with its default. It then awaits
 * the worker and casts the boxed result back to the contract's return type. The two delegates set
 * at construction are the only state, so transport, serialization and error handling all sit
 * behind _workAsyncFunc. Instances come from NewProxy, directly or through the delegate
 * NewProxyDelegate returns.
 */
using System;
using System.Threading.Tasks;
using ZenreNor.PlatformServices.Audit.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Security;
using ZenreNor.PlatformServices.Shared.Utilities;

namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
    /// <summary>
    /// Implements both the service contract and IServiceProxy, so the one instance serves as the
    /// typed service and as a generic proxy.
    /// </summary>
    public sealed class IAuditServiceAsyncProxy : IAuditServiceAsync, IServiceProxy
    {
        /// <summary>
        /// Synchronous worker, taken in through the same factory signature as the synchronous
        /// proxy; the methods in this class dispatch through _workAsyncFunc instead.
        /// </summary>
        private readonly Func<ActionInfo, object> _workFunc;
        /// <summary>
        /// Asynchronous worker that receives every ActionInfo built below; its task result is the
        /// boxed reply that each method casts to its return type.
        /// </summary>
        private readonly Func<ActionInfo, Task<object>> _workAsyncFunc;

        /// <summary>
        /// Returns the NewProxy method group converted to CreateServiceProxyDelegate, so code
        /// holding only that delegate can build this proxy.
        /// </summary>
        public static CreateServiceProxyDelegate NewProxyDelegate()
        {
            return NewProxy;
        }

        /// <summary>
        /// Returns the new proxy typed as IServiceProxy; the same object also implements
        /// IAuditServiceAsync, which is how service calls reach it.
        /// </summary>
        public static IServiceProxy NewProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
        {
            return new IAuditServiceAsyncProxy(workFunc, workAsyncFunc);
        }

        /// <summary>
        /// Stores both delegates as given with no null check, so a null worker fails only when a
        /// method invokes it.
        /// </summary>
        public IAuditServiceAsyncProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
        {
            _workFunc = workFunc;
            _workAsyncFunc = workAsyncFunc;
        }

        /// <summary>
        /// The attributes mark objectId as nullable and exempt from class-id validation, and
        /// requestInformation as non-null; this method enforces neither and passes every argument
        /// through unchanged.
        /// </summary>
        public async Task<SeeLogResult> LogObjectAsync(String code, [DisableHiXClassIdValidation, HiXParameter(AllowNull = true)]HiXObjectReference objectId, [HiXParameter(AllowNull = false)]AuditRequestInformation requestInformation)
        {
            // The first string is this proxy's method name, while the action URI ends in LogObject
            // without the Async suffix, so this call and the synchronous LogObject address the
            // same service operation.
            var actionInfo = new ActionInfo("LogObjectAsync", @"http://schemas.zenrenor.com/platformservices/servicecontract/IAuditService/LogObject", @"http://schemas.zenrenor.com/platformservices/servicecontract/IAuditService/LogObjectResponse", new[] {new ActionParameterInfo("code", typeof(String), code),
            new ActionParameterInfo("objectId", typeof(HiXObjectReference), objectId),
            new ActionParameterInfo("requestInformation", typeof(AuditRequestInformation), requestInformation)}, typeof(SeeLogResult), default(SeeLogResult));
            // ConfigureAwait(false) lets the cast run on whichever thread completes the worker's
            // task instead of resuming on the caller's synchronization context; a reply of another
            // type makes the cast throw InvalidCastException.
            return (SeeLogResult)await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }

        public async Task<SeeLogResult> LogCollectionAsync(String code, [DisableHiXClassIdValidation, HiXParameter(AllowNull = true)]HiXCollectionReference collectionId, [HiXParameter(AllowNull = false)]AuditRequestInformation requestInformation)
        {
            var actionInfo = new ActionInfo("LogCollectionAsync", @"http://schemas.zenrenor.com/platformservices/servicecontract/IAuditService/LogCollection", @"http://schemas.zenrenor.com/platformservices/servicecontract/IAuditService/LogCollectionResponse", new[] {new ActionParameterInfo("code", typeof(String), code),
            new ActionParameterInfo("collectionId", typeof(HiXCollectionReference), collectionId),
            new ActionParameterInfo("requestInformation", typeof(AuditRequestInformation), requestInformation)}, typeof(SeeLogResult), default(SeeLogResult));
            // Same shape as LogObjectAsync, with a collection reference in place of the object
            // reference and LogCollection URIs selecting the operation.
            return (SeeLogResult)await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }

        public async Task<SeeLogResult> LogCollectionObjectsAsync(String code, [DisableHiXClassIdValidation, HiXParameter(AllowNull = true)]HiXCollectionReference collectionId, [HiXParameter(AllowNull = false)]AuditRequestInformation requestInformation)
        {
            var actionInfo = new ActionInfo("LogCollectionObjectsAsync", @"http://schemas.zenrenor.com/platformservices/servicecontract/IAuditService/LogCollectionObjects", @"http://schemas.zenrenor.com/platformservices/servicecontract/IAuditService/LogCollectionObjectsResponse", new[] {new ActionParameterInfo("code", typeof(String), code),
            new ActionParameterInfo("collectionId", typeof(HiXCollectionReference), collectionId),
            new ActionParameterInfo("requestInformation", typeof(AuditRequestInformation), requestInformation)}, typeof(SeeLogResult), default(SeeLogResult));
            return (SeeLogResult)await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }

        /// <summary>
        /// isDay is recorded with typeof(Boolean), the runtime type behind bool, and theDate is
        /// boxed as a DateTime; the worker receives both values exactly as the caller passed them.
        /// </summary>
        public async Task<ExchangeCollection> GetFileAccessDatesCollectionAsync(DateTime theDate, bool isDay, ServiceQueryOptions options)
        {
            var actionInfo = new ActionInfo("GetFileAccessDatesCollectionAsync", @"http://schemas.zenrenor.com/platformservices/servicecontract/IAuditService/GetFileAccessDatesCollection", @"http://schemas.zenrenor.com/platformservices/servicecontract/IAuditService/GetFileAccessDatesCollectionResponse", new[] {new ActionParameterInfo("theDate", typeof(DateTime), theDate),
            new ActionParameterInfo("isDay", typeof(Boolean), isDay),
            new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)}, typeof(ExchangeCollection), default(ExchangeCollection));
            return (ExchangeCollection)await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }

        /// <summary>
        /// firstDate and lastDate are forwarded as given; nothing here checks that firstDate falls
        /// on or before lastDate.
        /// </summary>
        public async Task<ExchangeCollection> GetFileAccessCountCollectionAsync(DateTime firstDate, DateTime lastDate, ServiceQueryOptions options)
        {
            var actionInfo = new ActionInfo("GetFileAccessCountCollectionAsync", @"http://schemas.zenrenor.com/platformservices/servicecontract/IAuditService/GetFileAccessCountCollection", @"http://schemas.zenrenor.com/platformservices/servicecontract/IAuditService/GetFileAccessCountCollectionResponse", new[] {new ActionParameterInfo("firstDate", typeof(DateTime), firstDate),
            new ActionParameterInfo("lastDate", typeof(DateTime), lastDate),
            new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)}, typeof(ExchangeCollection), default(ExchangeCollection));
            return (ExchangeCollection)await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }

        /// <summary>
        /// Only two parameters are described, so the ActionParameterInfo array has two entries in
        /// declaration order.
        /// </summary>
        public async Task<ExchangeCollection> GetAuditUsersForDateAsync(DateTime theDate, ServiceQueryOptions options)
        {
            var actionInfo = new ActionInfo("GetAuditUsersForDateAsync", @"http://schemas.zenrenor.com/platformservices/servicecontract/IAuditService/GetAuditUsersForDate", @"http://schemas.zenrenor.com/platformservices/servicecontract/IAuditService/GetAuditUsersForDateResponse", new[] {new ActionParameterInfo("theDate", typeof(DateTime), theDate),
            new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)}, typeof(ExchangeCollection), default(ExchangeCollection));
            return (ExchangeCollection)await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }

        public async Task<ExchangeCollection> GetAuditUsersForPeriodAsync(DateTime firstDate, DateTime endDate, ServiceQueryOptions options)
        {
            var actionInfo = new ActionInfo("GetAuditUsersForPeriodAsync", @"http://schemas.zenrenor.com/platformservices/servicecontract/IAuditService/GetAuditUsersForPeriod", @"http://schemas.zenrenor.com/platformservices/servicecontract/IAuditService/GetAuditUsersForPeriodResponse", new[] {new ActionParameterInfo("firstDate", typeof(DateTime), firstDate),
            new ActionParameterInfo("endDate", typeof(DateTime), endDate),
            new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)}, typeof(ExchangeCollection), default(ExchangeCollection));
            return (ExchangeCollection)await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }

        /// <summary>
        /// options is the sole argument, so the array holds a single ActionParameterInfo.
        /// </summary>
        public async Task<ExchangeCollection> GetAuditUsersWithListRelativeIdAsync(ServiceQueryOptions options)
        {
            var actionInfo = new ActionInfo("GetAuditUsersWithListRelativeIdAsync", @"http://schemas.zenrenor.com/platformservices/servicecontract/IAuditService/GetAuditUsersWithListRelativeId", @"http://schemas.zenrenor.com/platformservices/servicecontract/IAuditService/GetAuditUsersWithListRelativeIdResponse", new[] {new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)}, typeof(ExchangeCollection), default(ExchangeCollection));
            return (ExchangeCollection)await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }

        public async Task<ExchangeCollection> GetAuditUsersForPeriodWithListRelativeIdAsync(DateTime startDate, DateTime endDate, ServiceQueryOptions options)
        {
            // Each name string repeats the C# parameter name, here startDate rather than the
            // firstDate used by GetAuditUsersForPeriodAsync, so renaming a parameter also changes
            // the name the worker sees.
            var actionInfo = new ActionInfo("GetAuditUsersForPeriodWithListRelativeIdAsync", @"http://schemas.zenrenor.com/platformservices/servicecontract/IAuditService/GetAuditUsersForPeriodWithListRelativeId", @"http://schemas.zenrenor.com/platformservices/servicecontract/IAuditService/GetAuditUsersForPeriodWithListRelativeIdResponse", new[] {new ActionParameterInfo("startDate", typeof(DateTime), startDate),
            new ActionParameterInfo("endDate", typeof(DateTime), endDate),
            new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)}, typeof(ExchangeCollection), default(ExchangeCollection));
            return (ExchangeCollection)await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }
    }
}
