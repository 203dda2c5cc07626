/*
 * Declares the client log service contract twice: IClientLogService with blocking operations, and
 * IClientLogServiceAsync with twins that return a Task. Both interfaces use the same contract
 * namespace. The async interface sets its contract Name to IClientLogService and each operation
 * Name to the matching synchronous method, so both describe one set of operations on the wire. The
 * three store operations and ReportHealthInfo carry a RequiredSecurityLevel attribute, and the
 * query operations carry none. Any change to a method, its parameters or its attributes must be
 * made in both interfaces to keep them in step.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;


namespace ZenreNor.PlatformServices.ClientLog.Contracts
{
    [ServiceContract(Namespace = "http://schemas.zenrenor.com/platformservices/servicecontract")]
    public interface IClientLogService
    {
        /// <summary>
        /// MinimumLevel is set to default(ServiceSecurityLevel), the enum's zero value, rather than
        /// the attribute being left off; the same setting appears on StoreClientLogWithStackTrace,
        /// StoreLog and ReportHealthInfo.
        /// </summary>
        [OperationContract]
        [RequiredSecurityLevel(MinimumLevel = default(ServiceSecurityLevel))]
        void StoreClientLog(ClientLogItem[] items);


        [OperationContract]
        [RequiredSecurityLevel(MinimumLevel = default(ServiceSecurityLevel))]
        void StoreClientLogWithStackTrace(ClientLogItemWithStackTrace[] items);

        [OperationContract]
        [RequiredSecurityLevel(MinimumLevel = default(ServiceSecurityLevel))]
        void StoreLog(ExtendedClientLog[] logs);

        [OperationContract]
        List<ClientLogRecord> GetClientRequestLog(string appId, string clientCorrelationId);

        [OperationContract]
        List<ClientLogRecord> GetClientLogForServerCorrelationId(string serverCorrelationId);

        [OperationContract]
        List<ServerLogRecord> GetServerLogForRequestId(string requestId);

        /// <summary>
        /// appId and lastRecordId are marked AllowNull through HiXParameter, so null may be passed
        /// for them; searchOptions and amount have no such marking.
        /// </summary>
        [OperationContract]
        List<ClientLogRecord> GetClientLog([HiXParameter(AllowNull = true)]string appId, ClientLogSearchOptions searchOptions, int amount, [HiXParameter(AllowNull = true)]string lastRecordId);

        [OperationContract]
        List<ServerLogRecord> GetServerLog(ServerLogSearchOptions searchOptions, int amount, [HiXParameter(AllowNull = true)]string lastRecordId);

        /// <summary>
        /// Marked Obsolete, so calls to it raise compiler warnings. It returns plain integers,
        /// while GetClientLogCount and GetServerLogCount return LogCountData for a given
        /// LogCountRange.
        /// </summary>
        [OperationContract]
        [Obsolete]
        List<int> GetLogCount(string appId, LogCountSearchOptions searchOptions);

        /// <summary>
        /// appId may be null here as well. range takes one of the LogCountRange values, from Hour
        /// to Year.
        /// </summary>
        [OperationContract]
        List<LogCountData> GetClientLogCount([HiXParameter(AllowNull = true)]string appId, LogCountRange range, ClientLogCountSearchOptions searchOptions);

        [OperationContract]
        List<LogCountData> GetServerLogCount(LogCountRange range, ServerLogCountSearchOptions searchOptions);

        [OperationContract]
        List<CountData> GetHASRequestsCountPerHour(DateTime from, DateTime to);

        [OperationContract]
        List<EventCategoryInformation> GetEvents();

        [OperationContract]
        [RequiredSecurityLevel(MinimumLevel = default(ServiceSecurityLevel))]
        void ReportHealthInfo(List<HealthInfo> infos);

        [OperationContract]
        List<HostLog> GetLatestBackendServersLogDateTime();

        [OperationContract]
        List<HostLog> GetLatestClientHostsLogDateTime(List<string> appIds, List<string> hosts);

        /// <summary>
        /// The return value is tagged with a HiXClassId, and the async twin repeats that tag so
        /// both interfaces declare the returned ExchangeCollection the same way.
        /// </summary>
        [OperationContract]
        [return: HiXClassId("HAS_LOGPURGECONFIG")]
        ExchangeCollection GetLogLevelRetention(ServiceQueryOptions options);
    }

    /// <summary>
    /// The Name property makes this interface the same contract as IClientLogService, so both map
    /// to one set of operations on the wire.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1040:AvoidEmptyInterfaces", Justification = "Necessary for async support")]
    [ServiceContract(Namespace = "http://schemas.zenrenor.com/platformservices/servicecontract", Name = "IClientLogService")]
    public interface IClientLogServiceAsync
    {
        /// <summary>
        /// Each Name repeats a synchronous method name, so the operation keeps that name despite
        /// the Async suffix; renaming one side without the other would split the pair.
        /// </summary>
        [OperationContract(Name = "StoreClientLog")]
        [RequiredSecurityLevel(MinimumLevel = default(ServiceSecurityLevel))]
        System.Threading.Tasks.Task StoreClientLogAsync(ClientLogItem[] items);


        [OperationContract(Name = "StoreClientLogWithStackTrace")]
        [RequiredSecurityLevel(MinimumLevel = default(ServiceSecurityLevel))]
        System.Threading.Tasks.Task StoreClientLogWithStackTraceAsync(ClientLogItemWithStackTrace[] items);

        [OperationContract(Name = "StoreLog")]
        [RequiredSecurityLevel(MinimumLevel = default(ServiceSecurityLevel))]
        System.Threading.Tasks.Task StoreLogAsync(ExtendedClientLog[] logs);

        [OperationContract(Name = "GetClientRequestLog")]
        System.Threading.Tasks.Task<List<ClientLogRecord>> GetClientRequestLogAsync(string appId, string clientCorrelationId);

        [OperationContract(Name = "GetClientLogForServerCorrelationId")]
        System.Threading.Tasks.Task<List<ClientLogRecord>> GetClientLogForServerCorrelationIdAsync(string serverCorrelationId);

        [OperationContract(Name = "GetServerLogForRequestId")]
        System.Threading.Tasks.Task<List<ServerLogRecord>> GetServerLogForRequestIdAsync(string requestId);

        [OperationContract(Name = "GetClientLog")]
        System.Threading.Tasks.Task<List<ClientLogRecord>> GetClientLogAsync([HiXParameter(AllowNull = true)]string appId, ClientLogSearchOptions searchOptions, int amount, [HiXParameter(AllowNull = true)]string lastRecordId);

        [OperationContract(Name = "GetServerLog")]
        System.Threading.Tasks.Task<List<ServerLogRecord>> GetServerLogAsync(ServerLogSearchOptions searchOptions, int amount, [HiXParameter(AllowNull = true)]string lastRecordId);

        [OperationContract(Name = "GetLogCount")]
        [Obsolete]
        System.Threading.Tasks.Task<List<int>> GetLogCountAsync(string appId, LogCountSearchOptions searchOptions);

        [OperationContract(Name = "GetClientLogCount")]
        System.Threading.Tasks.Task<List<LogCountData>> GetClientLogCountAsync([HiXParameter(AllowNull = true)]string appId, LogCountRange range, ClientLogCountSearchOptions searchOptions);

        [OperationContract(Name = "GetServerLogCount")]
        System.Threading.Tasks.Task<List<LogCountData>> GetServerLogCountAsync(LogCountRange range, ServerLogCountSearchOptions searchOptions);

        [OperationContract(Name = "GetHASRequestsCountPerHour")]
        System.Threading.Tasks.Task<List<CountData>> GetHASRequestsCountPerHourAsync(DateTime from, DateTime to);

        [OperationContract(Name = "GetEvents")]
        System.Threading.Tasks.Task<List<EventCategoryInformation>> GetEventsAsync();

        [OperationContract(Name = "ReportHealthInfo")]
        [RequiredSecurityLevel(MinimumLevel = default(ServiceSecurityLevel))]
        System.Threading.Tasks.Task ReportHealthInfoAsync(List<HealthInfo> infos);

        [OperationContract(Name = "GetLatestBackendServersLogDateTime")]
        System.Threading.Tasks.Task<List<HostLog>> GetLatestBackendServersLogDateTimeAsync();

        [OperationContract(Name = "GetLatestClientHostsLogDateTime")]
        System.Threading.Tasks.Task<List<HostLog>> GetLatestClientHostsLogDateTimeAsync(List<string> appIds, List<string> hosts);

        /// <summary>
        /// The return attribute is kept identical to the one on GetLogLevelRetention.
        /// </summary>
        [OperationContract(Name = "GetLogLevelRetention")]
        [return: HiXClassId("HAS_LOGPURGECONFIG")]
        System.Threading.Tasks.Task<ExchangeCollection> GetLogLevelRetentionAsync(ServiceQueryOptions options);
    }
}
