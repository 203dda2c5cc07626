/*
 * A client-side IClientLogService that does no work itself. Each operation packs its name, its
 * request and response action URIs, each argument with its name, declared type and value, and its
 * return type into an ActionInfo. It then passes that ActionInfo to the synchronous work delegate
 * given at construction. The delegate's result is cast to the operation's return type, or ignored
 * for void operations. NewProxy and NewProxyDelegate let a factory build instances from a pair of
 * delegates without referring to this class.
 */
using System;
using System.Threading.Tasks;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Utilities;
using ZenreNor.PlatformServices.ClientLog.Contracts;
using ZenreNor.PlatformServices.Diagnostics;
using System.Collections.Generic;

namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
	public sealed class IClientLogServiceProxy : IClientLogService, IServiceProxy
	{
		/// <summary>
		/// Performs every operation of this class; its return value is what the typed operations
		/// cast and return.
		/// </summary>
		private readonly Func<ActionInfo, object> _workFunc;
		private readonly Func<ActionInfo, Task<object>> _workAsyncFunc;

		/// <summary>
		/// Returns the NewProxy method group converted to CreateServiceProxyDelegate, so a proxy
		/// factory can hold and call it.
		/// </summary>
		public static CreateServiceProxyDelegate NewProxyDelegate() { return NewProxy; }

		public static IServiceProxy NewProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
		{
			return new IClientLogServiceProxy(workFunc, workAsyncFunc);
		}

		/// <summary>
		/// Neither delegate is checked, so a null workFunc shows up only as a
		/// NullReferenceException on the first operation call.
		/// </summary>
		public IClientLogServiceProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
		{
			_workFunc = workFunc;
			_workAsyncFunc = workAsyncFunc;
		}
		
		// Service operations
		
		public void StoreClientLog(ClientLogItem[] items)
		{
			// The action URIs follow one pattern: contract namespace, interface name and operation
			// name, with Response appended for the reply. Every operation below repeats it, so a
			// renamed or added operation needs both strings changed in step.
			var actionInfo = new ActionInfo("StoreClientLog",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IClientLogService/StoreClientLog",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IClientLogService/StoreClientLogResponse",
				new [] {
					new ActionParameterInfo("items", typeof(ClientLogItem[]), items)
				}, typeof(void), null);
			// The result is discarded because the operation returns void; exceptions from the
			// delegate reach the caller unchanged.
			_workFunc(actionInfo);
		}
		public void StoreClientLogWithStackTrace(ClientLogItemWithStackTrace[] items)
		{
			// The parameter type is the declared array type; elements of a more derived type rely
			// on the KnownType attributes on the contract classes to be accepted.
			var actionInfo = new ActionInfo("StoreClientLogWithStackTrace",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IClientLogService/StoreClientLogWithStackTrace",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IClientLogService/StoreClientLogWithStackTraceResponse",
				new [] {
					new ActionParameterInfo("items", typeof(ClientLogItemWithStackTrace[]), items)
				}, typeof(void), null);
			_workFunc(actionInfo);
		}
		public void StoreLog(ExtendedClientLog[] logs)
		{
			// Same shape as the two store operations above, but with the parameter named logs,
			// matching this operation's argument name.
			var actionInfo = new ActionInfo("StoreLog",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IClientLogService/StoreLog",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IClientLogService/StoreLogResponse",
				new [] {
					new ActionParameterInfo("logs", typeof(ExtendedClientLog[]), logs)
				}, typeof(void), null);
			_workFunc(actionInfo);
		}
		public List<ClientLogRecord> GetClientRequestLog(string appId, string clientCorrelationId)
		{
			var actionInfo = new ActionInfo("GetClientRequestLog",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IClientLogService/GetClientRequestLog",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IClientLogService/GetClientRequestLogResponse",
				new [] {
					new ActionParameterInfo("appId", typeof(string), appId),
					new ActionParameterInfo("clientCorrelationId", typeof(string), clientCorrelationId)
				}, typeof(List<ClientLogRecord>), null);
			// A direct cast: a null result is returned as null, and a result of any other type
			// throws InvalidCastException here.
			return (List<ClientLogRecord>)_workFunc(actionInfo);
		}
		public List<ClientLogRecord> GetClientLogForServerCorrelationId(string serverCorrelationId)
		{
			var actionInfo = new ActionInfo("GetClientLogForServerCorrelationId",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IClientLogService/GetClientLogForServerCorrelationId",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IClientLogService/GetClientLogForServerCorrelationIdResponse",
				new [] {
					new ActionParameterInfo("serverCorrelationId", typeof(string), serverCorrelationId)
				}, typeof(List<ClientLogRecord>), null);
			// Only the server correlation id is sent, and it travels as a string, while the
			// contract classes hold their correlation ids as Guid.
			return (List<ClientLogRecord>)_workFunc(actionInfo);
		}
		public List<ServerLogRecord> GetServerLogForRequestId(string requestId)
		{
			var actionInfo = new ActionInfo("GetServerLogForRequestId",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IClientLogService/GetServerLogForRequestId",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IClientLogService/GetServerLogForRequestIdResponse",
				new [] {
					new ActionParameterInfo("requestId", typeof(string), requestId)
				}, typeof(List<ServerLogRecord>), null);
			return (List<ServerLogRecord>)_workFunc(actionInfo);
		}
		/// <summary>
		/// The HiXParameter marks allow null for appId and lastRecordId only; searchOptions and
		/// amount carry no such mark.
		/// </summary>
		public List<ClientLogRecord> GetClientLog([HiXParameter(AllowNull = true)] string appId, ClientLogSearchOptions searchOptions, int amount, [HiXParameter(AllowNull = true)] string lastRecordId)
		{
			// Parameters are listed in the method's own order with the same names, so the
			// ActionInfo mirrors the signature exactly.
			var actionInfo = new ActionInfo("GetClientLog",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IClientLogService/GetClientLog",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IClientLogService/GetClientLogResponse",
				new [] {
					new ActionParameterInfo("appId", typeof(string), appId),
					new ActionParameterInfo("searchOptions", typeof(ClientLogSearchOptions), searchOptions),
					new ActionParameterInfo("amount", typeof(int), amount),
					new ActionParameterInfo("lastRecordId", typeof(string), lastRecordId)
				}, typeof(List<ClientLogRecord>), null);
			return (List<ClientLogRecord>)_workFunc(actionInfo);
		}
		/// <summary>
		/// Mirrors GetClientLog without an app id and with server search options; only lastRecordId
		/// is marked as allowed to be null.
		/// </summary>
		public List<ServerLogRecord> GetServerLog(ServerLogSearchOptions searchOptions, int amount, [HiXParameter(AllowNull = true)] string lastRecordId)
		{
			var actionInfo = new ActionInfo("GetServerLog",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IClientLogService/GetServerLog",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IClientLogService/GetServerLogResponse",
				new [] {
					new ActionParameterInfo("searchOptions", typeof(ServerLogSearchOptions), searchOptions),
					new ActionParameterInfo("amount", typeof(int), amount),
					new ActionParameterInfo("lastRecordId", typeof(string), lastRecordId)
				}, typeof(List<ServerLogRecord>), null);
			return (List<ServerLogRecord>)_workFunc(actionInfo);
		}
		public List<int> GetLogCount(string appId, LogCountSearchOptions searchOptions)
		{
			var actionInfo = new ActionInfo("GetLogCount",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IClientLogService/GetLogCount",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IClientLogService/GetLogCountResponse",
				new [] {
					new ActionParameterInfo("appId", typeof(string), appId),
					new ActionParameterInfo("searchOptions", typeof(LogCountSearchOptions), searchOptions)
				}, typeof(List<int>), null);
			return (List<int>)_workFunc(actionInfo);
		}
		/// <summary>
		/// Here appId may be null, unlike in GetLogCount, whose appId carries no HiXParameter mark.
		/// </summary>
		public List<LogCountData> GetClientLogCount([HiXParameter(AllowNull = true)] string appId, LogCountRange range, ClientLogCountSearchOptions searchOptions)
		{
			var actionInfo = new ActionInfo("GetClientLogCount",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IClientLogService/GetClientLogCount",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IClientLogService/GetClientLogCountResponse",
				new [] {
					new ActionParameterInfo("appId", typeof(string), appId),
					new ActionParameterInfo("range", typeof(LogCountRange), range),
					new ActionParameterInfo("searchOptions", typeof(ClientLogCountSearchOptions), searchOptions)
				}, typeof(List<LogCountData>), null);
			return (List<LogCountData>)_workFunc(actionInfo);
		}
		public List<LogCountData> GetServerLogCount(LogCountRange range, ServerLogCountSearchOptions searchOptions)
		{
			var actionInfo = new ActionInfo("GetServerLogCount",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IClientLogService/GetServerLogCount",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IClientLogService/GetServerLogCountResponse",
				new [] {
					new ActionParameterInfo("range", typeof(LogCountRange), range),
					new ActionParameterInfo("searchOptions", typeof(ServerLogCountSearchOptions), searchOptions)
				}, typeof(List<LogCountData>), null);
			return (List<LogCountData>)_workFunc(actionInfo);
		}
		public List<CountData> GetHASRequestsCountPerHour(DateTime from, DateTime to)
		{
			// from and to are passed as given, with whatever DateTime Kind the caller set; the
			// proxy converts neither.
			var actionInfo = new ActionInfo("GetHASRequestsCountPerHour",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IClientLogService/GetHASRequestsCountPerHour",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IClientLogService/GetHASRequestsCountPerHourResponse",
				new [] {
					new ActionParameterInfo("from", typeof(DateTime), from),
					new ActionParameterInfo("to", typeof(DateTime), to)
				}, typeof(List<CountData>), null);
			return (List<CountData>)_workFunc(actionInfo);
		}
		public List<EventCategoryInformation> GetEvents()
		{
			// The array type is written out because an empty implicitly typed array has no element
			// to infer its type from. An empty array, not null, is passed.
			var actionInfo = new ActionInfo("GetEvents",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IClientLogService/GetEvents",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IClientLogService/GetEventsResponse",
				new ActionParameterInfo[] {
				}, typeof(List<EventCategoryInformation>), null);
			return (List<EventCategoryInformation>)_workFunc(actionInfo);
		}
		public void ReportHealthInfo(List<HealthInfo> infos)
		{
			var actionInfo = new ActionInfo("ReportHealthInfo",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IClientLogService/ReportHealthInfo",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IClientLogService/ReportHealthInfoResponse",
				new [] {
					new ActionParameterInfo("infos", typeof(List<HealthInfo>), infos)
				}, typeof(void), null);
			_workFunc(actionInfo);
		}
		public List<HostLog> GetLatestBackendServersLogDateTime()
		{
			// Uses the same empty, explicitly typed parameter array as GetEvents.
			var actionInfo = new ActionInfo("GetLatestBackendServersLogDateTime",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IClientLogService/GetLatestBackendServersLogDateTime",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IClientLogService/GetLatestBackendServersLogDateTimeResponse",
				new ActionParameterInfo[] {
				}, typeof(List<HostLog>), null);
			return (List<HostLog>)_workFunc(actionInfo);
		}
		public List<HostLog> GetLatestClientHostsLogDateTime(List<string> appIds, List<string> hosts)
		{
			// Both lists are passed by reference as given, without null or emptiness checks.
			var actionInfo = new ActionInfo("GetLatestClientHostsLogDateTime",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IClientLogService/GetLatestClientHostsLogDateTime",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IClientLogService/GetLatestClientHostsLogDateTimeResponse",
				new [] {
					new ActionParameterInfo("appIds", typeof(List<string>), appIds),
					new ActionParameterInfo("hosts", typeof(List<string>), hosts)
				}, typeof(List<HostLog>), null);
			return (List<HostLog>)_workFunc(actionInfo);
		}
		public ExchangeCollection GetLogLevelRetention(ServiceQueryOptions options)
		{
			var actionInfo = new ActionInfo("GetLogLevelRetention",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IClientLogService/GetLogLevelRetention",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IClientLogService/GetLogLevelRetentionResponse",
				new [] {
					new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
				}, typeof(ExchangeCollection), null);
			// ExchangeCollection is cast like the list results: null passes through, and another
			// type throws.
			return (ExchangeCollection)_workFunc(actionInfo);
		}
	}
}
