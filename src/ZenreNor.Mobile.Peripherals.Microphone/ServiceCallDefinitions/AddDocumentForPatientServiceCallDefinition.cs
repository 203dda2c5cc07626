/*
 * Describes one write call that adds a multimedia document for a patient. The constructor captures
 * the configuration reference and the raw bytes. ExecuteCallAsync passes both, with data view
 * options, to AddDocumentForPatientAsync on the resolved service. The result is typed by the
 * "MULTIMED_MULTMDOC" class id.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.MultiMedia.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using System;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Peripherals.Microphone.ServiceCallDefinitions
{
    /// <summary>
    /// Declares that this definition depends on AddDocumentForPatientAsync being offered by the
    /// service.
    /// </summary>
    [RequiresHasOperation(typeof(IMultimediaDocumentServiceAsync), nameof(IMultimediaDocumentServiceAsync.AddDocumentForPatientAsync))]
    public class AddDocumentForPatientServiceCallDefinition : HasServiceCallDefinition<IMultimediaDocumentServiceAsync, ExchangeObject>
    {
        private readonly HiXObjectReference _configId;
        private readonly byte[] _bytes;
        protected override string ResultClassId => "MULTIMED_MULTMDOC";
        /// <summary>
        /// Transient level and Write access mode mark this as a one-off modifying call.
        /// </summary>
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Transient;
        protected override ServiceCallDefinitionDataAccessMode DataAccessMode { get; } = ServiceCallDefinitionDataAccessMode.Write;

        public AddDocumentForPatientServiceCallDefinition(HiXObjectReference configId, byte[] bytes)
        {
            // Both arguments are checked up front, so a null fails at construction instead of
            // during the service call.
            _configId = configId ?? throw new ArgumentNullException(nameof(configId));
            _bytes = bytes ?? throw new ArgumentNullException(nameof(bytes));
        }

        protected override Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            // Requests the data part of a "MultiMediaDocument" view for the returned object.
            var options = CreateViewOptions(context, "MultiMediaDocument", null, ServiceDataOptions.Data);
            return GetService(context).AddDocumentForPatientAsync(_configId, _bytes, options);
        }
    }
}
