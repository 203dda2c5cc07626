using System;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Nutrition.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Nutrition.ServiceCallDefinitions
{
    /// <summary>
    /// Collection of patient menus for one date, filtered by selection type and target group.
    /// </summary>
    [RequiresHasOperation(typeof(IMenuServiceAsync), "GetPatientMenusAsync")]
    internal sealed class
        GetPatientMenusServiceCallDefinition : HasCollectionServiceCallDefinition<IMenuServiceAsync>
    {
        /// <summary>
        /// Only the view name is stored. The application view folder is added as a prefix at
        /// execution time.
        /// </summary>
        private string _view;
        /// <summary>
        /// A single template name, unlike the sibling definitions, which take a list of versions.
        /// </summary>
        private string _dataTemplate;

        /// <summary>
        /// De datum waarvan de maaltijd informatie moet worden opgehaald
        /// </summary>
        private DateTime _date;

        /// <summary>
        /// De id van een doelgroep, zoals bijvoorbeeld een patienten dieet, nuchter, extra eten, etc.
        /// </summary>
        private HiXObjectReference _menuTargetGroupId;

        /// <summary>
        /// De id van die identificeert voor verstrekk / zelfstandig bedd
        /// </summary>
        private HiXObjectReference _menuSelectionTypeCode;

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Complete;
        /// <summary>
        /// Set only by the constructor from classId.
        /// </summary>
        protected override string ResultClassId { get; }

        /// <summary>
        /// Roept de GetPatientMenus service call aan.
        /// </summary>
        /// <param name="date">De datum waarvan de menu informatie moet worden opgehaald</param>
        /// <param name="menuSelectionTypeCode">De id van die identificeert voor verstrekk / zelfstandig bedd</param>
        /// <param name="view">Query view die opgehaald moet worden</param>
        /// <param name="dataTemplate">De gewenste datatemplate versie</param>
        /// <param name="classId">De class id van hetgeen dat gecreerd moet worden</param>
        public GetPatientMenusServiceCallDefinition(DateTime date, HiXObjectReference menuSelectionTypeCode, HiXObjectReference menuTargetGroupId, string view, string dataTemplate, string classId)
        {
            // The constructor takes menuSelectionTypeCode before menuTargetGroupId. Callers must
            // pass them in that order, because both have the same type.
            _view = view;
            _dataTemplate = dataTemplate;
            ResultClassId = classId;

            _date = date;
            _menuTargetGroupId = menuTargetGroupId;
            _menuSelectionTypeCode = menuSelectionTypeCode;
        }

        /// <inheritdoc />
        protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            // The view name carries the folder prefix.
            var options = CreateQueryOptions(context, _dataTemplate, $"{ApplicationInfo.ApplicationViewFolder}{_view}");
            // Selection type is sent before target group, matching the constructor order.
            return await GetService(context).GetPatientMenusAsync(_date, _menuSelectionTypeCode, _menuTargetGroupId, options);
        }
    }
}
