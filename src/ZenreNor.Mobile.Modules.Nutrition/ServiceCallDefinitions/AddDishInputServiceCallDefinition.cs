/*
 * Requests a new input entry for one dish. The constructor stores the dish reference, and
 * ExecuteCallAsync calls AddDishInputAsync on the dish input service with view options that name
 * the InputDishForEdit template and view.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Nutrition.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Nutrition.ServiceCallDefinitions
{
    /// <summary>
    /// <see cref="IServiceCallDefinition"/> that is used to add a dish input for edit.
    /// </summary>
    /// <seealso cref="ZenreNor.Mobile.Core.Data.Has.HasObjectServiceCallDefinition{ZenreNor.PlatformServices.Nutrition.Contracts.IPatientMenuDishInputServiceAsync}" />
    [RequiresHasOperationAttribute(typeof(IPatientMenuDishInputServiceAsync), "AddDishInputAsync")]
    [RequiresHasDataTemplateAttribute("InputDishForEditDataTemplate")]
    public class AddDishInputServiceCallDefinition : HasObjectServiceCallDefinition<IPatientMenuDishInputServiceAsync>
    {
        /// <summary>
        /// This is the only value forwarded to the service, and it is not checked for null.
        /// </summary>
        private HiXObjectReference _dish;

        /// <inheritdoc />
        protected override string ResultClassId => "NUT_PMD_INPUT";

        /// <inheritdoc />
        protected override ServiceCallDefinitionDataAccessMode DataAccessMode { get; }

        /// <inheritdoc />
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Write;

        /// <summary>
        /// Initializes a new instance of the <see cref="AddDishInputServiceCallDefinition"/> class.
        /// </summary>
        /// <param name="dish">The dish.</param>
        public AddDishInputServiceCallDefinition(HiXObjectReference dish)
        {
            _dish = dish;
        }

        /// <inheritdoc />
        protected override Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            var options = CreateViewOptions(context);
            // The template name here is fixed rather than chosen from versioned names, and it
            // matches the name in the RequiresHasDataTemplate attribute.
            options.DataTemplate = "InputDishForEditDataTemplate";
            options.ViewName = ApplicationInfo.ApplicationViewFolder + "InputDishForEdit";

            // The service task is returned without await. An exception thrown while getting the
            // service or starting the call escapes this method directly instead of being stored in
            // a task.
            return GetService(context).AddDishInputAsync(_dish, options);
        }
    }
}
