/*
 * Serves as the base for tabular measurement calls against the measurements service; its
 * parameterless ExecuteCallAsync always requests a first page of three rows. The constructor
 * rejects template references of an unsupported class, then stores the references, data template
 * and view. ExecuteCallAsync builds query options, fixes the paging and hands the options to the
 * abstract overload. Each subclass implements that overload with its specific service operation.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Measurements.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Measurements.ServiceCallDefinitions
{
    internal abstract class MeasurementsTabularServiceCaller : HasServiceCallDefinition<IMeasurementsServiceAsync, ExchangeObject>, IPerformLiveCallDuringOfflineMode
    {
        private readonly string _dataTemplate;
        private readonly string _view;

        protected HiXObjectReference _templateId;
        protected HiXObjectReference _contextObjectId;

        protected override string ResultClassId { get; } = "DYN_MEAS_TABULAR";

        protected abstract Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context, ServiceQueryOptions options);

        internal MeasurementsTabularServiceCaller(HiXObjectReference templateId, HiXObjectReference contextObjectId, string dataTemplate, string view)
        {
            // A null templateId is accepted. Otherwise its ClassId must match one of the two
            // listed values exactly, using case-sensitive comparison, so a ClassId of
            // "METINGEN_INVSJABL" throws.
            if (templateId != null && !new[] {"METINGEN_PARSJABL", "METINGEN_SJABVERZ"}.Contains(templateId.ClassId))
            {
                throw new ArgumentException($"ClassId \"{templateId.ClassId}\" is not supported by MeasurementsTabularServiceCaller");
            }

            _templateId = templateId;
            _contextObjectId = contextObjectId;
            _dataTemplate = dataTemplate;
            _view = view;
        }

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.LevelTwoLive;

        protected override Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            var options = CreateQueryOptions(context, _dataTemplate, _view);
            options.PageOptions = new FixedSizePageOptions() {PageSize = 3, PageDirection = PageDirection.FirstPageFromBeginning};
            return ExecuteCallAsync(context, options);
        }
    }
}
