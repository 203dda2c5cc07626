using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Nutrition.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Nutrition.ServiceCallDefinitions
{
    /// <summary>
    /// Changes a future meal: its template, meal moment, dishes, quantities and portions, or marks
    /// it as no meal.
    /// </summary>
    [RequiresHasOperation(typeof(IMenuServiceAsync), "PostPatientMenuAsync")]
    internal sealed class PostPatientMenuServiceCallDefinition :
        HasObjectServiceCallDefinition<IMenuServiceAsync>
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
        /// De patientmenu waaraan moet worden gewerkt
        /// </summary>
        private HiXObjectReference _patientMenuId
    ;

    /// <summary>
    /// De id van die identificeert voor verstrekk / zelfstandig bedd
    /// </summary>
    private HiXObjectReference _menuSelectionTypeCode
    ;

    /// <summary>
    /// De id van het extra menu
    /// </summary>
    private HiXObjectReference _menuTemplateId
    ;

    /// <summary>
    /// De id van de maaltijdstijd (Bijvoorbeeld Lunch)
    /// </summary>
    private HiXObjectReference _mealMomentId
    ;

    /// <summary>
    /// De datum waarvan de menu informatie moet worden opgehaald
    /// </summary>
    private DateTime _date;

    /// <summary>
    /// Deze geeft aan dat er geen maaltijd nodig is
    /// </summary>
    private bool _noMeal
    ;

    /// <summary>
    /// De list van de bestelbare gerechten
    /// </summary>
    private HiXCollectionReference _dishes
    ;

    /// <summary>
    /// De list van de bestelbare gerechten hoeveelheidd
    /// </summary>
    private List<double> _quantities
    ;

    /// <summary>
    /// De lijst van bestelbare portionering
    /// </summary>
    private HiXCollectionReference _portions
    ;

    /// <summary>
    /// De id van een doelgroep, zoals bijvoorbeeld een patienten dieet, nuchter, extra eten, etc.
    /// </summary>
    private HiXObjectReference _menuTargetGroupId
        ;

    /// <summary>
    /// Update mode, because this call changes an existing menu.
    /// </summary>
    protected override ServiceCallDefinitionDataAccessMode DataAccessMode { get; } =
            ServiceCallDefinitionDataAccessMode.Update;

    protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Complete;
    /// <summary>
    /// Set only by the constructor from classId.
    /// </summary>
    protected override string ResultClassId { get; }

    /// <summary>
    /// Roept de PostPatientMenu service call aan.
    /// Aanpassing van een toekomstige maaltijd.
    /// </summary>
    /// <param name="patientMenuId">De patientmenu waaraan moet worden gewerkt</param>
    /// <param name="menuSelectionTypeCode">De id van die identificeert voor verstrekk / zelfstandig bedd</param>
    /// <param name="menuTemplateId">De id van het extra menu</param>
    /// <param name="mealMomentId">De id van de maaltijdstijd (Bijvoorbeeld Lunch)</param>
    /// <param name="date">De datum waarvan de menu informatie moet worden opgehaald</param>
    /// <param name="noMeal">Deze geeft aan dat er geen maaltijd nodig is</param>
    /// <param name="dishes">De list van de bestelbare gerechten</param>
    /// <param name="quantities">De list van de bestelbare gerechten hoeveelheidd</param>
    /// <param name="portions">De lijst van bestelbare portionering</param>
    /// <param name="menuTargetGroupId">De id van een doelgroep, zoals bijvoorbeeld een patienten dieet, nuchter, extra eten, etc.</param>
    /// <param name="view">Query view die opgehaald moet worden</param>
    /// <param name="dataTemplates">De gewenste datatemplate versies</param>
    /// <param name="classId">De class id van hetgeen dat gecreerd moet worden</param>
    public PostPatientMenuServiceCallDefinition(HiXObjectReference patientMenuId, HiXObjectReference menuSelectionTypeCode, HiXObjectReference menuTemplateId,
        HiXObjectReference mealMomentId, DateTime date, bool noMeal, HiXCollectionReference dishes, List<double> quantities, HiXCollectionReference portions, HiXObjectReference menuTargetGroupId, string view, string[] dataTemplates, string classId)
        {
            // The view, template and class settings are stored first. The menu arguments after
            // them go straight to the service call.
            _view = view;
            _dataTemplates = dataTemplates;
            ResultClassId = classId;

            _patientMenuId = patientMenuId;
            _menuSelectionTypeCode = menuSelectionTypeCode;
            _menuTemplateId = menuTemplateId;
            _mealMomentId = mealMomentId;
            _date = date;
            _noMeal = noMeal;
            // Dishes, quantities and portions are separate collections sent side by side. Nothing
            // here checks that their counts match.
            _dishes = dishes;
            // The list reference is kept, not copied. Changes the caller makes before execution
            // will be sent.
            _quantities = quantities;
            _portions = portions;
            _menuTargetGroupId = menuTargetGroupId;
        }

        /// <inheritdoc />
        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            // Resolves the newest template from the caller's list that the server supports.
            var dataTemplateWanted = await VersionChecker.DataTemplateVersionerAsync(_dataTemplates);

            // includebeforeaftersave asks for state before and after the save in the result.
            var options = CreateViewOptions(context, dataTemplateWanted,
                ApplicationInfo.ApplicationViewFolder + _view, ServiceDataOptions.includebeforeaftersave);

            // The argument order matches the constructor exactly. Dishes, quantities and portions
            // stay paired by position.
            return await GetService(context).PostPatientMenuAsync(_patientMenuId,
                _menuSelectionTypeCode, _menuTemplateId, _mealMomentId,
                _date, _noMeal, _dishes, _quantities, _portions, _menuTargetGroupId, options);
        }
    }
}
