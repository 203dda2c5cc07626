/*
 * Changes the date-time and text of an existing nursing report through
 * INursingServiceAsync.UpdateReportAsync and returns the result as one object tagged
 * VPK_PROBREGDIENST, the same class id the legacy report queries use. Report id, date-time and
 * text are fixed at construction. ExecuteCallAsync builds data-only view options with
 * NursingReportDataTemplate_v2 and the nursing report view.
 */
using System;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.Nursing.Constants;
using ZenreNor.PlatformServices.Nursing.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Nursing.ServiceCallDefinitions.Reports
{
	[RequiresHasOperation(typeof(INursingServiceAsync), "UpdateReportAsync")]
	[RequiresHasDataTemplate("NursingReportDataTemplate_v2")]
	public class UpdateNursingReportServiceCallDefinition : HasObjectServiceCallDefinition<INursingServiceAsync>
	{
		private readonly HiXObjectReference _reportId;
		private readonly DateTime _dateTime;
		private readonly string _text;
		private static readonly string _nursingReportView = Views.NursingReportView;

		protected override string ResultClassId { get; } = "VPK_PROBREGDIENST";
		protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Create;
		/// <summary>
		/// Uses UpdateDataCacheOnNotPerformOnOfflineSubject rather than the
		/// UpdateDataCacheOnSucceed mode of the goal registration reads.
		/// </summary>
		protected override ServiceCallDefinitionDataAccessMode DataAccessMode { get; } = ServiceCallDefinitionDataAccessMode.UpdateDataCacheOnNotPerformOnOfflineSubject;

		public UpdateNursingReportServiceCallDefinition(HiXObjectReference reportId, DateTime dateTime, string text)
		{
			_reportId = reportId;
			_dateTime = dateTime;
			_text = text;
		}

		protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
		{
			// The template is fixed to _v2, matching the RequiresHasDataTemplate attribute, with
			// no version check of the kind the legacy report queries make.
			var serviceViewOptions = CreateViewOptions(context, "NursingReportDataTemplate_v2", _nursingReportView, ServiceDataOptions.DataOnly);
			return await GetService(context).UpdateReportAsync(_reportId, _dateTime, _text, serviceViewOptions).ConfigureAwait(false);
		}
	}
}
