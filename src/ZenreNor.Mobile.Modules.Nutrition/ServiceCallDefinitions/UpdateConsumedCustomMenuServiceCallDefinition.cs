/*
 * Sends the dishes a patient consumed from a custom menu to the patient menu service and returns
 * the service's exchange object. The constructor stores the menu reference, the dish list and the
 * approval flag. ExecuteCallAsync then reads those fields once. It builds view options from the
 * call context, picks a data template, names the edit view and passes everything to
 * UpdateConsumedPatientMenuAsync.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Nutrition.Contracts;
using ZenreNor.PlatformServices.Nutrition.Contracts.Dishes;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Nutrition.ServiceCallDefinitions
{
    /// <summary>
    /// The attribute names the same service operation that ExecuteCallAsync invokes, so the two
    /// must change together.
    /// </summary>
    [RequiresHasOperation(typeof(IPatientMenuServiceAsync), nameof(IPatientMenuServiceAsync.UpdateConsumedPatientMenuAsync))]
    public class UpdateConsumedCustomMenuServiceCallDefinition : HasObjectServiceCallDefinition<IPatientMenuServiceAsync>
    {
        /// <summary>
        /// Assigned only in the constructor and forwarded unchanged as the menu to update.
        /// </summary>
        private  HiXObjectReference _patientMenu;
        /// <summary>
        /// Held by reference, not copied, so any change the caller makes to this list before the
        /// call runs is what gets sent.
        /// </summary>
        private  List<ConsumedDish> _consumedDishes;
        private  bool _isConsumedDishesApproved;

        /// <summary>
        /// Gets the result class identifier of the service call wrapped by this definition.
        /// </summary>
        protected override string ResultClassId { get; } = "NUT_CUSTOMMENU";
        /// <summary>
        /// Gets the client action helper level of the service call wrapped by this definition.
        /// </summary>
        protected override ClientActionHelperLevel Level { get; } = ClientActionHelperLevel.NonReversible;
        /// <summary>
        /// Gets the data access mode of the service call wrapped by this definition.
        /// </summary>
        protected override ServiceCallDefinitionDataAccessMode DataAccessMode { get; } = ServiceCallDefinitionDataAccessMode.ReadWrite;

        public UpdateConsumedCustomMenuServiceCallDefinition(HiXObjectReference patientMenu, List<ConsumedDish> consumedDishes, bool isConsumedDishesApproved)
        {
            _patientMenu = patientMenu;
            _consumedDishes = consumedDishes;
            _isConsumedDishesApproved = isConsumedDishesApproved;
        }

        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            ServiceViewOptions options = CreateViewOptions(context);

            // Candidate template names are listed newest first, and VersionChecker decides which
            // one is used.
            options.DataTemplate = await VersionChecker.DataTemplateVersionerAsync(new string[] { "CustomMenuForEditDataTemplateV5", "CustomMenuForEditDataTemplateV4", "CustomMenuForEditDataTemplateV3", "CustomMenuForEditDataTemplateV2", "CustomMenuForEditDataTemplate" });

            // The view name is the application view folder prefix followed directly by
            // "CustomMenuForEdit", with no separator added here.
            options.ViewName = ApplicationInfo.ApplicationViewFolder + "CustomMenuForEdit";

            // The service's exchange object is returned as is.
            return await GetService(context).UpdateConsumedPatientMenuAsync(_patientMenu, _consumedDishes, _isConsumedDishesApproved, options);
        }
    }
}
