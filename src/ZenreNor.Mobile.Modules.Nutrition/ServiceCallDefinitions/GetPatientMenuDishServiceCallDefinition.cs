/*
 * Loads one patient menu dish object by reference from the patient menu dish service for the
 * ConsumedPatientMenuDishDetails view. The reference is stored at construction. ExecuteCallAsync
 * builds view options from the call context and hands back the service task.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Nutrition.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Nutrition.ServiceCallDefinitions
{
    [RequiresHasOperation(typeof(IPatientMenuDishServiceAsync), "GetPatientMenuDishAsync")]
    public class GetPatientMenuDishServiceCallDefinition : HasObjectServiceCallDefinition<IPatientMenuDishServiceAsync>
    {
        private HiXObjectReference _patientMenuDish;

        protected override ClientActionHelperLevel Level
        {
            get { return ClientActionHelperLevel.Required; }
        }

        protected override ServiceCallDefinitionDataAccessMode DataAccessMode
        {
            get { return ServiceCallDefinitionDataAccessMode.ApplicationContext; }
        }

        public GetPatientMenuDishServiceCallDefinition(HiXObjectReference patientMenuDish)
        {
            _patientMenuDish = patientMenuDish;
        }

        /// <summary>
        /// Not async: the service task is returned without awaiting, so an exception thrown while
        /// building the options reaches the caller synchronously rather than inside the task. No
        /// ResultClassId is overridden here.
        /// </summary>
        protected override Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            var options = CreateViewOptions(context);
            options.ViewName = ApplicationInfo.ApplicationViewFolder + "ConsumedPatientMenuDishDetails";

            return GetService(context).GetPatientMenuDishAsync(_patientMenuDish, options);
        }
    }
}
