/*
 * Requests a page of the user's WhatsNew messages, filtered by date range, physicians, sources, a
 * clinical/policlinical code and approval state. All filters are captured once in the constructor.
 * ExecuteCallAsync picks a data template version, seeds the paging position, builds query options
 * and passes everything to GetMyMessagesAsync.
 */
using System;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.WhatsNew.Contracts;

namespace ZenreNor.Mobile.Modules.WhatsNew.ServiceCallDefinitions
{
    /// <summary>
    /// This CallDefinition calls the GetMyMessages HAS method.
    /// </summary>
    [RequiresHasOperation(typeof (IWhatsNewServiceAsync), nameof(IWhatsNewServiceAsync.GetMyMessagesAsync))]
    [RequiresHasDataTemplate("WhatsNewObject")]
    internal class GetMyMessagesServiceCallDefinition : HasPagedCollectionServiceCallDefinition<IWhatsNewServiceAsync>
    {
        private readonly DateTime _fromDate;
        private readonly DateTime _toDate;
        private readonly HiXCollectionReference _physicianIds;
        private readonly HiXCollectionReference _whatsNewSourceIds;
        private readonly HiXObjectReference _clinicalPoliclinicalCode;
        private readonly bool _onlyUnapproved;
        /// <summary>
        /// May be null; when it is null, paging keeps whatever position the paging interface
        /// already holds.
        /// </summary>
        private readonly HiXObjectReference _lastWhatsNewMessageId;
        /// <summary>
        /// The view stays on the unversioned name even when ExecuteCallAsync selects a versioned
        /// data template.
        /// </summary>
        private readonly string _viewName = ApplicationInfo.ApplicationViewFolder + "WhatsNewObject";

        /// <inheritdoc />
        protected override string ResultClassId { get; } = WhatsNew.Constants.ClassIds.WhatsNewMessage;
        
        /// <summary>
        /// Creates a new <see cref="GetMyMessagesServiceCallDefinition"/>.
        /// </summary>
        public GetMyMessagesServiceCallDefinition(DateTime fromDate, DateTime toDate, HiXCollectionReference physicianIds, HiXCollectionReference whatsNewSourceIds, HiXObjectReference clinicalPoliclinicalCode, bool onlyUnapproved, HiXObjectReference lastWhatsNewMessageId)
        {
            // The dates are stored unchecked; nothing here ensures that fromDate comes before
            // toDate.
            _fromDate = fromDate;
            _toDate = toDate;
            // The physician, source and code references must be non-null, while onlyUnapproved and
            // the last-message id are taken as given.
            _physicianIds = physicianIds ?? throw new ArgumentNullException(nameof(physicianIds));
            _whatsNewSourceIds = whatsNewSourceIds ?? throw new ArgumentNullException(nameof(whatsNewSourceIds));
            _clinicalPoliclinicalCode = clinicalPoliclinicalCode ?? throw new ArgumentNullException(nameof(clinicalPoliclinicalCode));
            _onlyUnapproved = onlyUnapproved;
            _lastWhatsNewMessageId = lastWhatsNewMessageId;
        }

        /// <inheritdoc />
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.PatientUserAction;

        /// <inheritdoc />
        protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            // Candidates are listed newest first, and VersionChecker returns the template name
            // used for this request.
            var dataTemplate = await VersionChecker.DataTemplateVersionerAsync(new[] { "WhatsNewObject_V3", "WhatsNewObject_V2", "WhatsNewObject" });
            // The last-seen message, if given, is where the first page continues after.
            ((ISupportsPaging)this).LastObjectId ??= _lastWhatsNewMessageId;
            // The paging position is set before the options are built. No ReturnData flag is
            // passed here, unlike the other collection calls in this module.
            var serviceQueryOptions = CreateQueryOptions(context, dataTemplate, _viewName, ServiceDataOptions.None);

            return await GetService(context).
                GetMyMessagesAsync(_fromDate, _toDate, _physicianIds, _whatsNewSourceIds, _clinicalPoliclinicalCode,
                    _onlyUnapproved, serviceQueryOptions);
        }
    }
}
