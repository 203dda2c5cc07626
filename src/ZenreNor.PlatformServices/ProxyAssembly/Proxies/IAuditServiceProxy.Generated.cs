/*
 * Implements the synchronous audit service contract by describing each call as an ActionInfo and
 * passing it to a caller-supplied blocking worker. Each method records its method name, the
 * request and response action URIs, each argument with its declared type and value, and the return
 * type with its default, then casts the object the worker returns. The action URIs match the ones
 * the asynchronous proxy sends, so both proxies reach the same service operations and differ only
 * in the method name string and in which delegate they call. The two delegates passed at
 * construction are the only state.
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
    /// Implements IAuditService and IServiceProxy; each contract member is a thin wrapper that
    /// builds an ActionInfo and calls _workFunc.
    /// </summary>
    public sealed class IAuditServiceProxy : IAuditService, IServiceProxy
    {
        /// <summary>
        /// Blocking worker that receives every ActionInfo built here and returns the reply boxed as
        /// object.
        /// </summary>
        private readonly Func<ActionInfo, object> _workFunc;
        /// <summary>
        /// Asynchronous worker, accepted so the constructor matches the shared factory signature;
        /// every method in this class dispatches through _workFunc instead.
        /// </summary>
        private readonly Func<ActionInfo, Task<object>> _workAsyncFunc;

        /// <summary>
        /// Hands out NewProxy as a CreateServiceProxyDelegate, so code holding only that delegate
        /// can build this proxy.
        /// </summary>
        public static CreateServiceProxyDelegate NewProxyDelegate()
        {
            return NewProxy;
        }

        public static IServiceProxy NewProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
        {
            return new IAuditServiceProxy(workFunc, workAsyncFunc);
        }

        /// <summary>
        /// Assigns both delegates without validation; a null _workFunc surfaces as a
        /// NullReferenceException on the first call.
        /// </summary>
        public IAuditServiceProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
        {
            _workFunc = workFunc;
            _workAsyncFunc = workAsyncFunc;
        }

        /// <summary>
        /// The nullability and validation attributes only describe the parameters; the proxy
        /// records objectId even when it is null and leaves enforcement to whatever runs behind the
        /// worker.
        /// </summary>
        public SeeLogResult LogObject(String code, [DisableHiXClassIdValidation, HiXParameter(AllowNull = true)]HiXObjectReference objectId, [HiXParameter(AllowNull = false)]AuditRequestInformation requestInformation)
        {
            var actionInfo = new ActionInfo("LogObject", @"http://schemas.zenrenor.com/platformservices/servicecontract/IAuditService/LogObject", @"http://schemas.zenrenor.com/platformservices/servicecontract/IAuditService/LogObjectResponse", new[] {new ActionParameterInfo("code", typeof(String), code),
            new ActionParameterInfo("objectId", typeof(HiXObjectReference), objectId),
            new ActionParameterInfo("requestInformation", typeof(AuditRequestInformation), requestInformation)}, typeof(SeeLogResult), default(SeeLogResult));
            // Blocks the calling thread for as long as the worker takes; a reply that is not a
            // SeeLogResult makes the cast throw InvalidCastException.
            return (SeeLogResult)_workFunc(actionInfo);
        }

        public SeeLogResult LogCollection(String code, [DisableHiXClassIdValidation, HiXParameter(AllowNull = true)]HiXCollectionReference collectionId, [HiXParameter(AllowNull = false)]AuditRequestInformation requestInformation)
        {
            var actionInfo = new ActionInfo("LogCollection", @"http://schemas.zenrenor.com/platformservices/servicecontract/IAuditService/LogCollection", @"http://schemas.zenrenor.com/platformservices/servicecontract/IAuditService/LogCollectionResponse", new[] {new ActionParameterInfo("code", typeof(String), code),
            new ActionParameterInfo("collectionId", typeof(HiXCollectionReference), collectionId),
            new ActionParameterInfo("requestInformation", typeof(AuditRequestInformation), requestInformation)}, typeof(SeeLogResult), default(SeeLogResult));
            return (SeeLogResult)_workFunc(actionInfo);
        }

        /// <summary>
        /// Takes the same arguments as LogCollection and differs only in the method name and action
        /// URIs, which are what tell the worker which operation to run.
        /// </summary>
        public SeeLogResult LogCollectionObjects(String code, [DisableHiXClassIdValidation, HiXParameter(AllowNull = true)]HiXCollectionReference collectionId, [HiXParameter(AllowNull = false)]AuditRequestInformation requestInformation)
        {
            var actionInfo = new ActionInfo("LogCollectionObjects", @"http://schemas.zenrenor.com/platformservices/servicecontract/IAuditService/LogCollectionObjects", @"http://schemas.zenrenor.com/platformservices/servicecontract/IAuditService/LogCollectionObjectsResponse", new[] {new ActionParameterInfo("code", typeof(String), code),
            new ActionParameterInfo("collectionId", typeof(HiXCollectionReference), collectionId),
            new ActionParameterInfo("requestInformation", typeof(AuditRequestInformation), requestInformation)}, typeof(SeeLogResult), default(SeeLogResult));
            return (SeeLogResult)_workFunc(actionInfo);
        }

        /// <summary>
        /// The default(ExchangeCollection) passed last goes with typeof(ExchangeCollection), so the
        /// ActionInfo carries both the reply type and its default value.
        /// </summary>
        public ExchangeCollection GetFileAccessDatesCollection(DateTime theDate, bool isDay, ServiceQueryOptions options)
        {
            var actionInfo = new ActionInfo("GetFileAccessDatesCollection", @"http://schemas.zenrenor.com/platformservices/servicecontract/IAuditService/GetFileAccessDatesCollection", @"http://schemas.zenrenor.com/platformservices/servicecontract/IAuditService/GetFileAccessDatesCollectionResponse", new[] {new ActionParameterInfo("theDate", typeof(DateTime), theDate),
            new ActionParameterInfo("isDay", typeof(Boolean), isDay),
            new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)}, typeof(ExchangeCollection), default(ExchangeCollection));
            return (ExchangeCollection)_workFunc(actionInfo);
        }

        public ExchangeCollection GetFileAccessCountCollection(DateTime firstDate, DateTime lastDate, ServiceQueryOptions options)
        {
            var actionInfo = new ActionInfo("GetFileAccessCountCollection", @"http://schemas.zenrenor.com/platformservices/servicecontract/IAuditService/GetFileAccessCountCollection", @"http://schemas.zenrenor.com/platformservices/servicecontract/IAuditService/GetFileAccessCountCollectionResponse", new[] {new ActionParameterInfo("firstDate", typeof(DateTime), firstDate),
            new ActionParameterInfo("lastDate", typeof(DateTime), lastDate),
            new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)}, typeof(ExchangeCollection), default(ExchangeCollection));
            return (ExchangeCollection)_workFunc(actionInfo);
        }

        /// <summary>
        /// Describes two parameters, so its ActionParameterInfo array has two entries in
        /// declaration order.
        /// </summary>
        public ExchangeCollection GetAuditUsersForDate(DateTime theDate, ServiceQueryOptions options)
        {
            var actionInfo = new ActionInfo("GetAuditUsersForDate", @"http://schemas.zenrenor.com/platformservices/servicecontract/IAuditService/GetAuditUsersForDate", @"http://schemas.zenrenor.com/platformservices/servicecontract/IAuditService/GetAuditUsersForDateResponse", new[] {new ActionParameterInfo("theDate", typeof(DateTime), theDate),
            new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)}, typeof(ExchangeCollection), default(ExchangeCollection));
            return (ExchangeCollection)_workFunc(actionInfo);
        }

        public ExchangeCollection GetAuditUsersForPeriod(DateTime firstDate, DateTime endDate, ServiceQueryOptions options)
        {
            var actionInfo = new ActionInfo("GetAuditUsersForPeriod", @"http://schemas.zenrenor.com/platformservices/servicecontract/IAuditService/GetAuditUsersForPeriod", @"http://schemas.zenrenor.com/platformservices/servicecontract/IAuditService/GetAuditUsersForPeriodResponse", new[] {new ActionParameterInfo("firstDate", typeof(DateTime), firstDate),
            new ActionParameterInfo("endDate", typeof(DateTime), endDate),
            new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)}, typeof(ExchangeCollection), default(ExchangeCollection));
            return (ExchangeCollection)_workFunc(actionInfo);
        }

        /// <summary>
        /// options is the only argument, so the parameter array holds a single entry.
        /// </summary>
        public ExchangeCollection GetAuditUsersWithListRelativeId(ServiceQueryOptions options)
        {
            var actionInfo = new ActionInfo("GetAuditUsersWithListRelativeId", @"http://schemas.zenrenor.com/platformservices/servicecontract/IAuditService/GetAuditUsersWithListRelativeId", @"http://schemas.zenrenor.com/platformservices/servicecontract/IAuditService/GetAuditUsersWithListRelativeIdResponse", new[] {new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)}, typeof(ExchangeCollection), default(ExchangeCollection));
            return (ExchangeCollection)_workFunc(actionInfo);
        }

        /// <summary>
        /// Each name string repeats the C# parameter name, here startDate rather than the firstDate
        /// used by GetAuditUsersForPeriod, so renaming a parameter also changes the name the worker
        /// sees.
        /// </summary>
        public ExchangeCollection GetAuditUsersForPeriodWithListRelativeId(DateTime startDate, DateTime endDate, ServiceQueryOptions options)
        {
            var actionInfo = new ActionInfo("GetAuditUsersForPeriodWithListRelativeId", @"http://schemas.zenrenor.com/platformservices/servicecontract/IAuditService/GetAuditUsersForPeriodWithListRelativeId", @"http://schemas.zenrenor.com/platformservices/servicecontract/IAuditService/GetAuditUsersForPeriodWithListRelativeIdResponse", new[] {new ActionParameterInfo("startDate", typeof(DateTime), startDate),
            new ActionParameterInfo("endDate", typeof(DateTime), endDate),
            new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)}, typeof(ExchangeCollection), default(ExchangeCollection));
            return (ExchangeCollection)_workFunc(actionInfo);
        }
    }
}
