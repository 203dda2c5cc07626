/*
 * Queries a patient's diagnoses page by page through GetDiagnosesForPatientAsync on the Diagnosis
 * service. One constructor flag picks between two shapes of the same query. When it is false, the
 * query uses the standard data template with no extra filter. When it is true, it uses a second
 * template plus a filter that keeps only rows whose Vervallen field is false. Results are always
 * sorted newest StartDatumTijd first, and the flag is exposed as the single cache input.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Cache;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.Dossier.Constants;
using ZenreNor.PlatformServices.DCR.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Protocol.Filters;

namespace ZenreNor.Mobile.Modules.Dossier.ServiceCallDefinitions
{
    /// <summary>
    /// Definition for getting the Diagnoses for a patient.
    /// </summary>
    internal class GetPatientDiagnosesServiceCallDefinition : HasPagedCollectionServiceCallDefinition<IDiagnosisServiceAsync>, ISupportsCache
    {
        /// <summary>
        /// Passed to CreateQueryOptions on every call and then replaced when
        /// _hasExpiredFilterDataTemplate is true.
        /// </summary>
        private const string StandardDataTemplate = "DiagnosisDataTemplate";
        /// <summary>
        /// The default patient diagnose view
        /// </summary>
        public static readonly string PatientDiagnosisView = ApplicationInfo.ApplicationViewFolder + "PatientDcrList";
        /// <summary>
        /// Fixed at construction; it decides both the data template and whether the Vervallen
        /// filter is added.
        /// </summary>
        private readonly bool _hasExpiredFilterDataTemplate;


        /// <inheritdoc cref="ServiceCallDefinition2.ResultClassId"/>
        protected override string ResultClassId => ObjectClassIds.DossierEpddiag;

        /// <inheritdoc cref="ServiceCallDefinition2.Level"/>
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Dynamic;

        /// <summary>
        /// Yields exactly one CacheInput carrying the flag, because the flag is the only value that
        /// changes the query this definition builds.
        /// </summary>
        public IEnumerable<CacheInput> Inputs
        {
            get
            {
                yield return CacheInput.For("hasExpiredFilterDataTemplate", _hasExpiredFilterDataTemplate);
            }
        }

        /// <summary>
        /// Constructor for the <see cref="GetPatientDiagnosesServiceCallDefinition"/>.
        /// </summary>
        /// <param name="hasExpiredFilterDataTemplate"> Whether or not a expired filter data template is used </param>
        public GetPatientDiagnosesServiceCallDefinition(bool hasExpiredFilterDataTemplate)
        {
            _hasExpiredFilterDataTemplate = hasExpiredFilterDataTemplate;
        }

        /// <inheritdoc cref="HasPagedCollectionServiceCallDefinition&lt;T, TService&gt;.ExecuteCallAsync"/>
        protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            ServiceQueryOptions options = CreateQueryOptions(context, dataTemplate: StandardDataTemplate, viewName: PatientDiagnosisView, dataOptions: ServiceDataOptions.ProcessResults);
            // Sorts by StartDatumTijd descending, then by Diag_ID ascending to order rows that
            // share a start time; for example, two diagnoses starting at the same moment with
            // Diag_ID 7 and 3 come back as 3, then 7.
            options.SortOptions = new SortOptionItems
            {
                new SortOption("StartDatumTijd", SortDirection.Descending),
                new SortOption("Diag_ID", SortDirection.Ascending)
            };

            if (_hasExpiredFilterDataTemplate)
            {
                // Set after CreateQueryOptions so that it overrides the StandardDataTemplate
                // passed there.
                options.DataTemplate = "DcrRegistrationTemplate2";
                // The set holds one expression, so AllConditionsMustBeMet comes down to that
                // single condition: Vervallen equal to false.
                FilterSet filterSet = new FilterSet(FilterType.AllConditionsMustBeMet);
                filterSet.Filters.Add(new FilterExpression("Vervallen", FilterOperator.EqualTo, new FilterBooleanValue(false)));
                // Appended to the filters already on the options, not replacing them.
                options.FilterOptions.Filters.Add(filterSet);
            }

            return await GetService(context).GetDiagnosesForPatientAsync(options);
        }
    }
}
