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
    /// Returns the existing patient menu or creates one from the given template or target group.
    /// The caller supplies view, templates and class id.
    /// </summary>
    [RequiresHasOperation(typeof(IMenuServiceAsync), "GetOrCreatePatientMenuAsync")]
    internal sealed class GetOrCreatePatientMenuServiceCallDefinition : HasObjectServiceCallDefinition<IMenuServiceAsync>
    {
        /// <summary>
        /// Only the view name is stored. The application view folder is added as a prefix at
        /// execution time.
        /// </summary>
        private string _view;
        /// <summary>
        /// Candidate data template names, newest first.
        /// </summary>
        private string[] _dataTemplates;

        /// <summary>
        /// De specifieke afwijkende aanmaken patientenmenu
        /// </summary>
        private HiXObjectReference _patientMenuId;

        /// <summary>
        /// De datum waarvan de menu informatie moet worden opgehaald
        /// </summary>
        private DateTime _date;

        /// <summary>
        /// De id van die identificeert voor verstrekk / zelfstandig bedd
        /// </summary>
        private HiXObjectReference _menuSelectionTypeCode;

        /// <summary>
        /// De id van een menu template, zoals bijvoorbeeld een patienten dieet, nuchter, extra eten, etc.
        /// </summary>
        private HiXObjectReference _menuTemplateId;

        /// <summary>
        /// Het pk van een specifieke maaltijdmoment, zoals bijvoorbeeld Ontbijt, Lunch of 's Avonds
        /// </summary>
        private HiXObjectReference _mealId;

        /// <summary>
        /// De id van een doelgroep
        /// </summary>
        private HiXObjectReference _menuTargetGroupId;

        /// <summary>
        /// Patroon van het aanmaken. MvpMenu - Geen, MvpMenuSamedaybirthday - Geen, MvpMenuSelection - Dagelijkse, MvpMenu - Wekelijks
        /// </summary>
        private HiXObjectReference _recurrencePatternId;

        /// <summary>
        /// DataAccessMode is not overridden here, unlike in CreatePatientMenu, although this call
        /// can create a menu.
        /// </summary>
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Complete;
        /// <summary>
        /// Set only by the constructor from classId.
        /// </summary>
        protected override string ResultClassId { get; }

        /// <summary>
        /// Roept de GetOrCreatePatientMenu service call aan.
        /// Elke keer aanroepen van een patientenmenu op basis van een specifiek menu of doelgroep
        /// </summary>
        /// <param name="patientMenuId">De specifieke afwijkende aanmaken patientenmenu</param>
        /// <param name="date">De datum waarvan de menu informatie moet worden opgehaald</param>
        /// <param name="menuSelectionTypeCode">De id van die identificeert voor verstrekk / zelfstandig bedd</param>
        /// <param name="mealId">Het pk van een specifieke maaltijdmoment, zoals bijvoorbeeld Ontbijt, Lunch of 's Avonds</param>
        /// <param name="menuTemplateId">De id van een specifiek menu template, zoals bijvoorbeeld een patienten dieet, nuchter, extra eten, etc.</param>
        /// <param name="menuTargetGroupId">De id van een doelgroep, zoals bijvoorbeeld een patienten dieet, nuchter, extra eten, etc.</param>
        /// <param name="recurrencePatternId">Patroon van het aanmaken. MvpMenu - Geen, MvpMenuSamedaybirthday - Geen, MvpMenuSelection - Dagelijkse, MvpMenu - Wekelijks</param>
        /// <param name="view">Query view die opgehaald moet worden</param>
        /// <param name="dataTemplates">De gewenste datatemplate versies</param>
        /// <param name="classId">De class id van hetgeen dat gecreerd moet worden</param>
        public GetOrCreatePatientMenuServiceCallDefinition(HiXObjectReference patientMenuId, DateTime date,
            HiXObjectReference menuSelectionTypeCode, HiXObjectReference mealId, HiXObjectReference menuTemplateId,
            HiXObjectReference menuTargetGroupId,
            HiXObjectReference recurrencePatternId, string view, string[] dataTemplates, string classId)
        {
            // The view, template and class settings are stored first. The menu arguments after
            // them go straight to the service call.
            _view = view;
            _dataTemplates = dataTemplates;
            ResultClassId = classId;

            // patientMenuId identifies the specific menu to get, in addition to the date and meal
            // values.
            _patientMenuId = patientMenuId;
            _date = date;
            _menuTemplateId = menuTemplateId;
            _mealId = mealId;
            _menuTargetGroupId = menuTargetGroupId;
            _recurrencePatternId = recurrencePatternId;
            _menuSelectionTypeCode = menuSelectionTypeCode;
        }

        /// <inheritdoc />
        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            // Resolves the newest template from the caller's list that the server supports.
            var dataTemplateWanted = await VersionChecker.DataTemplateVersionerAsync(_dataTemplates);

            // includebeforeaftersave asks for state before and after the save in the result.
            var options = CreateViewOptions(context, dataTemplateWanted,
                ApplicationInfo.ApplicationViewFolder + _view, ServiceDataOptions.includebeforeaftersave);

            // patientMenuId comes first, then the same arguments in the same order as
            // CreatePatientMenuAsync.
            return await GetService(context).GetOrCreatePatientMenuAsync(_patientMenuId, _date,
                _menuSelectionTypeCode, _mealId, _menuTemplateId, _menuTargetGroupId, _recurrencePatternId, options);
        }
    }
}
