/*
 * Shared flow for the legacy nursing report calls, which return paged collections tagged
 * VPK_PROBREGDIENST. ExecuteCallAsync picks a data template, builds data-only query options for
 * the nursing report view, applies at most one filter and replaces the sorting. It then hands the
 * options to the abstract GetReportsAsync, where each subclass makes its own service call.
 */
using System;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.Nursing.Constants;
using ZenreNor.PlatformServices.Nursing.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Protocol.Filters;

namespace ZenreNor.Mobile.Modules.Nursing.ServiceCallDefinitions.Reports.Legacy
{
	[RequiresHasOperation(typeof(INursingServiceAsync), "GetNursingDiagnosisCategoriesAsync")]
	[RequiresHasDataTemplate("NursingReportDataTemplate")]
	public abstract class NursingReportBaseServiceCallDefinition : HasPagedCollectionServiceCallDefinition<INursingServiceAsync>
	{
		protected abstract Task<ExchangeCollection> GetReportsAsync(ServiceCallContext context, ServiceQueryOptions serviceQueryOptions);

		protected DateTime StartDateTime { get; }
		protected DateTime EndDateTime { get; }
		protected HiXCollectionReference DesiredViewIds { get; }
		protected HiXObjectReference NursingDiagnosisId { get; }
		protected FilterSet CareInstanceTypeFilterSet { get; }

		private string _nursingReportView = Views.NursingReportView;
		protected override string ResultClassId { get; } = "VPK_PROBREGDIENST";

		public NursingReportBaseServiceCallDefinition(
			DateTime startDateTime,
			DateTime endDateTime,
			HiXObjectReference desiredViewIds,
			HiXObjectReference nursingDiagnosisId = null,
			FilterSet filter = null
		)
		{
			StartDateTime = startDateTime;
			EndDateTime = endDateTime;
			// The single view reference is wrapped, through the collection initializer, in a
			// collection reference of class VPK_CPVIEW, the type the report operations receive.
			DesiredViewIds = new HiXCollectionReference("VPK_CPVIEW") {
				desiredViewIds
			};
			NursingDiagnosisId = nursingDiagnosisId;
			CareInstanceTypeFilterSet = filter;
		}

		protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Create;


		/// <summary>
		/// Zet het sorteren op datum & tijd en op registratieId.
		/// Door alleen op datum & tijd te sorteren krijg je niet-deterministische volgordes bij velden
		/// waarbij de datumtijd altijd precies hetzelfde is. Daarom wordt er eerst gesorteerd op become at
		/// (datum & tijd) en vervolgens op registratieId.
		/// </summary>
		private void SetSortOptions(ServiceQueryOptions serviceQueryOptions)
		{
			// A fresh SortOptionItems discards any sort that CreateQueryOptions may have set, so
			// the order is exactly the keys added below.
			serviceQueryOptions.SortOptions = new SortOptionItems();
			serviceQueryOptions.SortOptions.Add(new SortOption("DatumTijd", SortDirection.Descending));
			serviceQueryOptions.SortOptions.Add(new SortOption("RegistratieID", SortDirection.Ascending));
			// This third key breaks the remaining ties: of two reports with equal DatumTijd and
			// RegistratieID, ProbRegDienstID 10 sorts before 11.
			serviceQueryOptions.SortOptions.Add(new SortOption("ProbRegDienstID", SortDirection.Ascending));
		}

		private void SetFilterOptions(HiXObjectReference nursingDiagnosisId, ServiceQueryOptions serviceQueryOptions)
		{
			var filter = new FilterSet(FilterType.Custom);
			// A non-null but void reference filters for reports with no RegistratieID rather than
			// dropping the filter.
			if (nursingDiagnosisId.IsVoid)
			{
				filter.Filters.Add(new FilterExpression("RegistratieID", FilterOperator.IsVoid, null));
			}
			else
			{
				// Only the first object id is compared, so any further ids in the reference are
				// ignored.
				filter.Filters.Add(new FilterExpression("RegistratieID", FilterOperator.Equal, new FilterStringValue(nursingDiagnosisId.ObjectIds[0])));
			}

			serviceQueryOptions.FilterOptions = filter;
		}

		private async Task<string> DetermineDataTemplateAsync()
		{
			// The _v4 template is tried only when a care instance type filter was given, even if
			// that filter is later passed over for a diagnosis filter.
			if (CareInstanceTypeFilterSet != null)
			{
				if (await VersionChecker.DataTemplatesExistsAsync("NursingReportDataTemplate_v4").ConfigureAwait(false))
				{
					return "NursingReportDataTemplate_v4";
				}
			}

			return await VersionChecker.DataTemplateVersionerAsync("NursingReportDataTemplate_v3", "NursingReportDataTemplate_v2", "NursingReportDataTemplate").ConfigureAwait(false);
		}

		protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
		{
			string dataTemplate = await DetermineDataTemplateAsync().ConfigureAwait(false);

			var serviceQueryOptions = CreateQueryOptions(
				context: context,
				dataTemplate: dataTemplate,
				viewName: _nursingReportView,
				dataOptions: ServiceDataOptions.DataOnly
			);
			// The diagnosis filter takes precedence: when both it and CareInstanceTypeFilterSet
			// are set, SetFilterOptions assigns a new FilterSet and the care instance type filter
			// is not applied, so the two never combine.
			if (NursingDiagnosisId != null)
			{
				SetFilterOptions(NursingDiagnosisId, serviceQueryOptions);
			}
			else if (CareInstanceTypeFilterSet != null)
			{
				serviceQueryOptions.FilterOptions = CareInstanceTypeFilterSet;
			}
			SetSortOptions(serviceQueryOptions);
			return await GetReportsAsync(context, serviceQueryOptions).ConfigureAwait(false);
		}
	}
}
