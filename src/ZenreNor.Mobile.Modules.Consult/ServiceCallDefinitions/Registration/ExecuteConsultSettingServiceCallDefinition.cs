/*
 * Runs one plain-text predefined text setting for a consult registration part through the
 * navigation node service and returns the resulting string. Four ids and a keyword are stored at
 * construction and sent as stored, with no view options.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.Consult.Constants;
using ZenreNor.PlatformServices.Consult.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Consult.ServiceCallDefinitions.Registration {
    [RequiresHasOperation(typeof(INavigationNodeServiceAsync), nameof(INavigationNodeServiceAsync.ExecutePlainTextPredefinedTextSettingAsync))]
    internal class ExecuteConsultSettingServiceCallDefinition : HasServiceCallDefinition<INavigationNodeServiceAsync, string> {
        private readonly HiXObjectReference _settingId, _predefinedTextId, _consultRegistrationPartId, _insertSettingLogTypeCodeId;
        private readonly string _keyword;

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.IncidentalOfflineOnly;
        protected override string ResultClassId => string.Empty;


        /// <summary>
        /// The registration part id is the first parameter here, although it is the third field
        /// declared. All four ids share one type, so the compiler does not check their order.
        /// </summary>
        public ExecuteConsultSettingServiceCallDefinition(
            HiXObjectReference consultRegistrationPartId, HiXObjectReference settingId,
            HiXObjectReference predefinedTextId, HiXObjectReference insertSettingLogTypeCodeId, string keyword)
        {
            _settingId = settingId;
            _predefinedTextId = predefinedTextId;
            _consultRegistrationPartId = consultRegistrationPartId;
            _insertSettingLogTypeCodeId = insertSettingLogTypeCodeId;
            _keyword = keyword;
        }

        protected override async Task<string> ExecuteCallAsync(ServiceCallContext context) {
            // The arguments follow the constructor order, not the field declaration order.
            return await GetService(context).ExecutePlainTextPredefinedTextSettingAsync(_consultRegistrationPartId, _settingId, _predefinedTextId, _insertSettingLogTypeCodeId, _keyword);
        }
    }
}
