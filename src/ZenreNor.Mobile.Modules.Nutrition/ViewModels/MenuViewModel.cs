/*
 * Loads one patient menu through the injected service caller, shows it in create mode when its
 * ordered dishes may still be edited and in view mode otherwise, and posts the chosen dishes back
 * on commit. InitializeDataAsync fills CurrentObject, and CommitAsync later reads that same object
 * to build the post request.
 */
using ZenreNor.Mobile.Modules.Nutrition.Publics.Models;
using System;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.Nutrition.Repositories;

namespace ZenreNor.Mobile.Modules.Nutrition.ViewModels
{
    public class MenuViewModel : ObjectViewModel<IPatientMenu>
    {
        private ZenreNor.Mobile.Core.Data.IServiceCaller<ZenreNor.Mobile.Modules.Nutrition.Publics.Models.IPatientMenu> _patientMenuServiceCaller;

        private IMenuTargetGroup _menuTargetGroup;



        public MenuViewModel(ZenreNor.Mobile.Core.Data.IServiceCaller<IPatientMenu> serviceCaller, IMenuTargetGroup menuTargetGroup)
        {
            _menuTargetGroup = menuTargetGroup;
            _patientMenuServiceCaller = serviceCaller;
        }

        protected override async System.Threading.Tasks.Task InitializeDataAsync()
        {
            var serviceCallerResult = await _patientMenuServiceCaller.ExecuteAsync().WithActivityIndicatorAsync(this);
            CurrentObject = serviceCallerResult.Result;

            // A null result leaves Mode unchanged and shows the overlay view instead of the menu.
            if(CurrentObject != null)
            {
                Mode = CurrentObject.CanEditOrderedDishes ? ViewModelMode.Create : ViewModelMode.View;
            }
            else
            {
                IsOverlayViewVisible = true;
            }
        }

        protected override async System.Threading.Tasks.Task CommitAsync(CommitViewModelEventArgs e)
        {
            // The three lists are filled in step, so index i of dishes, portionsInput and portions
            // all describe the same input dish; with two dishes each list holds two entries.
            var dishes = new PlatformServices.Shared.Protocol.HiXCollectionReference("NUT_DISH");
            var portionsInput = new System.Collections.Generic.List<double>();
            var portions = new PlatformServices.Shared.Protocol.HiXCollectionReference("NUT_PORTION");

            // When NoMeal is true the lists stay empty, but they are still posted together with
            // the NoMeal flag.
            if (CurrentObject.NoMeal == false)
            {
                foreach (var dish in CurrentObject.AvailableInputDishes)
                {
                    dishes.Add(dish.Dish.ObjectId);
                    portionsInput.Add(dish.InputQuantity);
                    portions.Add(new PlatformServices.Shared.Protocol.HiXObjectReference("NUT_PORTION", dish.PortionCode.ToString()));
                }
            }

            // The inner await acquires a caller chosen by the menu's TypeCode, and the outer await
            // runs it under the activity indicator. The target group id is null when no group was
            // injected.
            await (await 
                    MenuRepository.Instance.AcquirePostPatientMenuServiceCallerByMenuSelectionTypeCodeAsync(
                        CurrentObject.TypeCode, 
                        CurrentObject.ObjectId, 
                        CurrentObject.MenuTemplate.ObjectId, 
                        CurrentObject.Meal.ObjectId, 
                        DateTime.Now,
                        CurrentObject.NoMeal,
                        dishes,
                        portionsInput,
                        portions,
                        _menuTargetGroup?.ObjectId))
                    .ExecuteAsync().WithActivityIndicatorAsync(this);
        }

        /// <summary>
        /// Discarding is always confirmed at once, with no prompt to the user.
        /// </summary>
        protected override System.Threading.Tasks.Task<ConfirmationResult> ConfirmDiscardAsync()
        {
            return System.Threading.Tasks.Task.FromResult(ConfirmationResult.CreateConfirmed());
        }
    }
}
