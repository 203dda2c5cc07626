using System;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Lab.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Lab.ServiceCallDefinitions
{
    /// <summary>
    /// A <see cref="ServiceCallDefinitionBase{TType,TActionHelperBase}"/> for getting the
    /// laboratory examinations.
    /// </summary>
    [RequiresHasOperation(
        typeof(ILabServiceAsync),
        nameof(ILabServiceAsync.GetPatientRequestsAsync))]
    [RequiresHasDataTemplate(DataTemplate)]
    internal class GetExaminationsServiceCallDefinition : HasCollectionServiceCallDefinition<ILabServiceAsync>
    {
        /// <summary>
        /// This template must match the one named in the RequiresHasDataTemplate attribute.
        /// </summary>
        private const string DataTemplate = "LabRequestTemplate_v2";

        private DateTime _startDate;
        private DateTime _endDate;
        private HiXObjectReference _templateId;
        private int _maxNumberOfExaminations;

        /// <inheritdoc />
        protected override string ResultClassId =>
            "LAB_HUIDIGE_UITSLAG";

        /// <inheritdoc />
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Reloading;

        /// <summary>
        /// Constructs a new <see cref="GetExaminationsServiceCallDefinition"/> with given Period, Template and
        /// Maximum Number of Examinations.
        /// </summary>
        /// <param name="startDate">The requested date</param>
        /// <param name="endDate">The requested end date</param>
        /// <param name="templateId">The template OID for which the examinations must be retrieved</param>
        /// <param name="maxNumberOfExaminations">The maximum number of examinations to retrieve</param>
        public GetExaminationsServiceCallDefinition(DateTime startDate, DateTime endDate, HiXObjectReference templateId, int maxNumberOfExaminations) : base()
        {
            _startDate = startDate;
            _endDate = endDate;
            _templateId = templateId;
            _maxNumberOfExaminations = maxNumberOfExaminations;
        }

        /// <inheritdoc />
        protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            var options = CreateQueryOptions(context, DataTemplate, null, ServiceDataOptions.Queryable);
            // Newest first: sorted by date, then by time within one date, both descending.
            options.SortOptions = new SortOptionItems
            {
                new SortOption("AfDatum", SortDirection.Descending),
                new SortOption("AfTijd", SortDirection.Descending)
            };
            // The page size caps the result at the requested maximum; with the descending sort, a
            // backward page direction decides which end of the list is returned.
            options.PageOptions = new FixedSizePageOptions
            {
                PageSize = _maxNumberOfExaminations,
                PageDirection = PageDirection.Backward
            };

            // The lab source is fixed and the trailing 0 is passed as is, so only the period, the
            // template and the options vary per call.
            return await GetService(context).GetPatientRequestsAsync(
                new HiXObjectReference("LAB_BRON", "LABBR1"),
                _templateId,
                _startDate,
                _endDate,
                0,
                options);
        }
    }
}
