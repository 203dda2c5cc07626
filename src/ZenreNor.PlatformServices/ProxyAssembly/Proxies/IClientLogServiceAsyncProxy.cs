/*
 * Client-side proxy for the client log service contract. Each contract method packs five things
 * into an ActionInfo: its own name, a request action URI, the matching response action URI, its
 * arguments in signature order, and its declared return type. It hands that ActionInfo to the
 * asynchronous work delegate supplied at construction and awaits the result. Methods with a result
 * cast the returned object back to the contract type, while methods returning a plain Task discard
 * it. Instances come from the constructor or from NewProxy, which NewProxyDelegate exposes as a
 * CreateServiceProxyDelegate. The two stored delegates are the only state and never change after
 * construction.
 */
#pragma warning disable CS1591
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.PlatformServices.Diagnostics;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Utilities;
using ZenreNor.PlatformServices.ClientLog.Contracts;

namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
    /// <summary>
    /// Holds no per-call state, because each call builds its own ActionInfo and parameter array.
    /// Concurrent calls therefore share only the two delegates.
    /// </summary>
    public sealed class IClientLogServiceAsyncProxy : IClientLogServiceAsync, IServiceProxy
    {
        /// <summary>
        /// Returns NewProxy as a method group. This compiles only while NewProxy's parameter and
        /// return types fit CreateServiceProxyDelegate, so changing either signature means changing
        /// the other.
        /// </summary>
        public static CreateServiceProxyDelegate NewProxyDelegate()
        {
            return NewProxy;
        }
        
        /// <summary>
        /// Has the shape the factory delegate expects. It passes both work functions straight to
        /// the constructor and returns the new proxy typed as IServiceProxy.
        /// </summary>
        public static IServiceProxy NewProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
        {
            return new IClientLogServiceAsyncProxy(workFunc, workAsyncFunc);
        }
        
        /// <summary>
        /// Stores the delegates without checking them. A null workAsyncFunc only shows up on the
        /// first contract call, as a task faulted with NullReferenceException.
        /// </summary>
        public IClientLogServiceAsyncProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
        {
            this._workFunc = workFunc;
            this._workAsyncFunc = workAsyncFunc;
        }
        public async Task StoreClientLogAsync(ClientLogItem[] items)
        {
            // The two URI strings are the request action and its reply action, where the reply is
            // the request URI with Response appended. typeof(void) records that no result is
            // expected, and the final argument is null. Every other method follows this same
            // layout.
            var ps = new ActionInfo("StoreClientLogAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IClientLogService/StoreClientLog", "http://schemas.zenrenor.com/platformservices/servicecontract/IClientLogService/StoreClientLogResponse", new ActionParameterInfo[] { new ActionParameterInfo("items", typeof(ClientLogItem[]), items) }, typeof(void), null);
            // ConfigureAwait(false) keeps the continuation off the caller's synchronization
            // context. An exception thrown by the delegate or its task reaches the caller through
            // this await, and the object the task yields is discarded.
            await this._workAsyncFunc(ps).ConfigureAwait(false);
        }

        public async Task StoreClientLogWithStackTraceAsync(ClientLogItemWithStackTrace[] items)
        {
            // Same pattern as StoreClientLogAsync, differing only in the action names and the
            // element type written for items. That type is spelled out by hand and has to match
            // the method's parameter type.
            var ps = new ActionInfo("StoreClientLogWithStackTraceAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IClientLogService/StoreClientLogWithStackTrace", "http://schemas.zenrenor.com/platformservices/servicecontract/IClientLogService/StoreClientLogWithStackTraceResponse", new ActionParameterInfo[] { new ActionParameterInfo("items", typeof(ClientLogItemWithStackTrace[]), items) }, typeof(void), null);
            await this._workAsyncFunc(ps).ConfigureAwait(false);
        }

        public async Task StoreLogAsync(ExtendedClientLog[] logs)
        {
            // The parameter name recorded here is "logs", matching this method's argument, rather
            // than "items" as in the two store methods above.
            var ps = new ActionInfo("StoreLogAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IClientLogService/StoreLog", "http://schemas.zenrenor.com/platformservices/servicecontract/IClientLogService/StoreLogResponse", new ActionParameterInfo[] { new ActionParameterInfo("logs", typeof(ExtendedClientLog[]), logs) }, typeof(void), null);
            await this._workAsyncFunc(ps).ConfigureAwait(false);
        }

        public async Task<List<ClientLogRecord>> GetClientRequestLogAsync(string appId, string clientCorrelationId)
        {
            var ps = new ActionInfo("GetClientRequestLogAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IClientLogService/GetClientRequestLog", "http://schemas.zenrenor.com/platformservices/servicecontract/IClientLogService/GetClientRequestLogResponse", new ActionParameterInfo[] { new ActionParameterInfo("appId", typeof(string), appId), new ActionParameterInfo("clientCorrelationId", typeof(string), clientCorrelationId) }, typeof(List<ClientLogRecord>), null);
            // The cast expects the delegate to yield a List<ClientLogRecord> or null. Null comes
            // back as a null list, and any other object type makes the await end in
            // InvalidCastException.
            return (List<ClientLogRecord>)await this._workAsyncFunc(ps).ConfigureAwait(false);
        }

        public async Task<List<ClientLogRecord>> GetClientLogForServerCorrelationIdAsync(string serverCorrelationId)
        {
            // Takes a single correlation id. It is forwarded as given, including null or empty
            // strings.
            var ps = new ActionInfo("GetClientLogForServerCorrelationIdAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IClientLogService/GetClientLogForServerCorrelationId", "http://schemas.zenrenor.com/platformservices/servicecontract/IClientLogService/GetClientLogForServerCorrelationIdResponse", new ActionParameterInfo[] { new ActionParameterInfo("serverCorrelationId", typeof(string), serverCorrelationId) }, typeof(List<ClientLogRecord>), null);
            return (List<ClientLogRecord>)await this._workAsyncFunc(ps).ConfigureAwait(false);
        }

        public async Task<List<ServerLogRecord>> GetServerLogForRequestIdAsync(string requestId)
        {
            // Mirrors the client-side lookup but records ServerLogRecord lists as the result type.
            // The cast below therefore needs that element type.
            var ps = new ActionInfo("GetServerLogForRequestIdAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IClientLogService/GetServerLogForRequestId", "http://schemas.zenrenor.com/platformservices/servicecontract/IClientLogService/GetServerLogForRequestIdResponse", new ActionParameterInfo[] { new ActionParameterInfo("requestId", typeof(string), requestId) }, typeof(List<ServerLogRecord>), null);
            return (List<ServerLogRecord>)await this._workAsyncFunc(ps).ConfigureAwait(false);
        }

        /// <summary>
        /// The AllowNull attributes mark appId and lastRecordId. The proxy itself forwards every
        /// argument, null or not, without checking it.
        /// </summary>
        public async Task<List<ClientLogRecord>> GetClientLogAsync([HiXParameter(AllowNull=true)]string appId, ClientLogSearchOptions searchOptions, int amount, [HiXParameter(AllowNull=true)]string lastRecordId)
        {
            // amount and lastRecordId are passed through unchanged, so a zero or negative amount
            // reaches the service exactly as given. The four parameters are listed in the same
            // order as the method signature.
            var ps = new ActionInfo("GetClientLogAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IClientLogService/GetClientLog", "http://schemas.zenrenor.com/platformservices/servicecontract/IClientLogService/GetClientLogResponse", new ActionParameterInfo[] { new ActionParameterInfo("appId", typeof(string), appId), new ActionParameterInfo("searchOptions", typeof(ClientLogSearchOptions), searchOptions), new ActionParameterInfo("amount", typeof(int), amount), new ActionParameterInfo("lastRecordId", typeof(string), lastRecordId) }, typeof(List<ClientLogRecord>), null);
            return (List<ClientLogRecord>)await this._workAsyncFunc(ps).ConfigureAwait(false);
        }

        public async Task<List<ServerLogRecord>> GetServerLogAsync(ServerLogSearchOptions searchOptions, int amount, [HiXParameter(AllowNull=true)]string lastRecordId)
        {
            // Same as GetClientLogAsync but without an appId, so only lastRecordId carries
            // AllowNull. searchOptions is a ServerLogSearchOptions here.
            var ps = new ActionInfo("GetServerLogAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IClientLogService/GetServerLog", "http://schemas.zenrenor.com/platformservices/servicecontract/IClientLogService/GetServerLogResponse", new ActionParameterInfo[] { new ActionParameterInfo("searchOptions", typeof(ServerLogSearchOptions), searchOptions), new ActionParameterInfo("amount", typeof(int), amount), new ActionParameterInfo("lastRecordId", typeof(string), lastRecordId) }, typeof(List<ServerLogRecord>), null);
            return (List<ServerLogRecord>)await this._workAsyncFunc(ps).ConfigureAwait(false);
        }

        public async Task<List<int>> GetLogCountAsync(string appId, LogCountSearchOptions searchOptions)
        {
            // Records List<int> as the result type. The delegate's object must be that list or
            // null, or the cast below fails.
            var ps = new ActionInfo("GetLogCountAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IClientLogService/GetLogCount", "http://schemas.zenrenor.com/platformservices/servicecontract/IClientLogService/GetLogCountResponse", new ActionParameterInfo[] { new ActionParameterInfo("appId", typeof(string), appId), new ActionParameterInfo("searchOptions", typeof(LogCountSearchOptions), searchOptions) }, typeof(List<int>), null);
            return (List<int>)await this._workAsyncFunc(ps).ConfigureAwait(false);
        }

        public async Task<List<LogCountData>> GetClientLogCountAsync([HiXParameter(AllowNull=true)]string appId, LogCountRange range, ClientLogCountSearchOptions searchOptions)
        {
            // range is forwarded as a LogCountRange value alongside the options. appId may be
            // null, as its AllowNull attribute states.
            var ps = new ActionInfo("GetClientLogCountAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IClientLogService/GetClientLogCount", "http://schemas.zenrenor.com/platformservices/servicecontract/IClientLogService/GetClientLogCountResponse", new ActionParameterInfo[] { new ActionParameterInfo("appId", typeof(string), appId), new ActionParameterInfo("range", typeof(LogCountRange), range), new ActionParameterInfo("searchOptions", typeof(ClientLogCountSearchOptions), searchOptions) }, typeof(List<LogCountData>), null);
            return (List<LogCountData>)await this._workAsyncFunc(ps).ConfigureAwait(false);
        }

        public async Task<List<LogCountData>> GetServerLogCountAsync(LogCountRange range, ServerLogCountSearchOptions searchOptions)
        {
            // Server counterpart of GetClientLogCountAsync. It has no appId and takes a
            // ServerLogCountSearchOptions instead.
            var ps = new ActionInfo("GetServerLogCountAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IClientLogService/GetServerLogCount", "http://schemas.zenrenor.com/platformservices/servicecontract/IClientLogService/GetServerLogCountResponse", new ActionParameterInfo[] { new ActionParameterInfo("range", typeof(LogCountRange), range), new ActionParameterInfo("searchOptions", typeof(ServerLogCountSearchOptions), searchOptions) }, typeof(List<LogCountData>), null);
            return (List<LogCountData>)await this._workAsyncFunc(ps).ConfigureAwait(false);
        }

        public async Task<List<CountData>> GetHASRequestsCountPerHourAsync(DateTime from, DateTime to)
        {
            // from and to are forwarded unchanged with no ordering check. A from later than to
            // reaches the service as given.
            var ps = new ActionInfo("GetHASRequestsCountPerHourAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IClientLogService/GetHASRequestsCountPerHour", "http://schemas.zenrenor.com/platformservices/servicecontract/IClientLogService/GetHASRequestsCountPerHourResponse", new ActionParameterInfo[] { new ActionParameterInfo("from", typeof(DateTime), from), new ActionParameterInfo("to", typeof(DateTime), to) }, typeof(List<CountData>), null);
            return (List<CountData>)await this._workAsyncFunc(ps).ConfigureAwait(false);
        }

        public async Task<List<EventCategoryInformation>> GetEventsAsync()
        {
            // Takes no arguments, so the parameter array is empty rather than null. The same
            // applies to GetLatestBackendServersLogDateTimeAsync.
            var ps = new ActionInfo("GetEventsAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IClientLogService/GetEvents", "http://schemas.zenrenor.com/platformservices/servicecontract/IClientLogService/GetEventsResponse", new ActionParameterInfo[0], typeof(List<EventCategoryInformation>), null);
            return (List<EventCategoryInformation>)await this._workAsyncFunc(ps).ConfigureAwait(false);
        }

        public async Task ReportHealthInfoAsync(List<HealthInfo> infos)
        {
            // The argument is a List rather than an array, and the recorded parameter type is
            // List<HealthInfo> to match.
            var ps = new ActionInfo("ReportHealthInfoAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IClientLogService/ReportHealthInfo", "http://schemas.zenrenor.com/platformservices/servicecontract/IClientLogService/ReportHealthInfoResponse", new ActionParameterInfo[] { new ActionParameterInfo("infos", typeof(List<HealthInfo>), infos) }, typeof(void), null);
            await this._workAsyncFunc(ps).ConfigureAwait(false);
        }

        public async Task<List<HostLog>> GetLatestBackendServersLogDateTimeAsync()
        {
            // Returns HostLog entries with no filter arguments. Compare
            // GetLatestClientHostsLogDateTimeAsync, which narrows the query by appIds and hosts.
            var ps = new ActionInfo("GetLatestBackendServersLogDateTimeAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IClientLogService/GetLatestBackendServersLogDateTime", "http://schemas.zenrenor.com/platformservices/servicecontract/IClientLogService/GetLatestBackendServersLogDateTimeResponse", new ActionParameterInfo[0], typeof(List<HostLog>), null);
            return (List<HostLog>)await this._workAsyncFunc(ps).ConfigureAwait(false);
        }

        public async Task<List<HostLog>> GetLatestClientHostsLogDateTimeAsync(List<string> appIds, List<string> hosts)
        {
            // Both lists are passed as the same list objects the caller supplied, in
            // appIds-then-hosts order. Null lists are forwarded too.
            var ps = new ActionInfo("GetLatestClientHostsLogDateTimeAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IClientLogService/GetLatestClientHostsLogDateTime", "http://schemas.zenrenor.com/platformservices/servicecontract/IClientLogService/GetLatestClientHostsLogDateTimeResponse", new ActionParameterInfo[] { new ActionParameterInfo("appIds", typeof(List<string>), appIds), new ActionParameterInfo("hosts", typeof(List<string>), hosts) }, typeof(List<HostLog>), null);
            return (List<HostLog>)await this._workAsyncFunc(ps).ConfigureAwait(false);
        }

        public async Task<ExchangeCollection> GetLogLevelRetentionAsync(ServiceQueryOptions options)
        {
            // The result is cast to ExchangeCollection. The options argument is the only input and
            // is forwarded as is.
            var ps = new ActionInfo("GetLogLevelRetentionAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IClientLogService/GetLogLevelRetention", "http://schemas.zenrenor.com/platformservices/servicecontract/IClientLogService/GetLogLevelRetentionResponse", new ActionParameterInfo[] { new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeCollection), null);
            return (ExchangeCollection)await this._workAsyncFunc(ps).ConfigureAwait(false);
        }

        /// <summary>
        /// Synchronous work delegate received from the constructor and kept alongside the
        /// asynchronous one.
        /// </summary>
        private readonly Func<ActionInfo, object> _workFunc;
        /// <summary>
        /// Asynchronous work delegate. Every contract method in this class invokes it exactly once
        /// per call, passing the ActionInfo that method built.
        /// </summary>
        private readonly Func<ActionInfo, Task<object>> _workAsyncFunc;
    }
}
