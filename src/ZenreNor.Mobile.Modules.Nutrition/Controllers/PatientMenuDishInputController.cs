/*
 * Lets the user pick a dish and register it as an input dish, then opens detail pages for an input
 * dish in its ordered, issued or consumed form, or as a plain dish. AddInputDish runs
 * DishController's selection view, takes the first dish chosen, and asks the repository to add it.
 * Each Show*InputDishDetails action builds a request from the quantities entered on the InputDish
 * and fetches details. It copies the hand-out instructions across and navigates to
 * ShowPatientMenuDishInputDetailsView, which pushes GetPatientMenuDishInputDetailsView. A null
 * from a service call shows an error toast and returns an empty result.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.Nutrition.Controllers.Base;
using ZenreNor.Mobile.Modules.Nutrition.DataProviders;
using ZenreNor.Mobile.Modules.Nutrition.Extensions;
using ZenreNor.Mobile.Modules.Nutrition.Models;
using ZenreNor.Mobile.Modules.Nutrition.Publics.Views;
using ZenreNor.Mobile.Modules.Nutrition.Repositories;
using ZenreNor.Mobile.Modules.Nutrition.Resources;
using ZenreNor.Mobile.Modules.Nutrition.ServiceCallDefinitions;
using ZenreNor.Mobile.Modules.Nutrition.ViewModels;
using ZenreNor.MacAllan;
using ZenreNor.PlatformServices.Nutrition.Contracts.Dishes;

namespace ZenreNor.Mobile.Modules.Nutrition.Controllers
{
    public class PatientMenuDishInputController : NutritionBaseController
    {
        [UsesServiceCallDefinition(typeof(AddDishInputServiceCallDefinition))]
        [UsesServiceCallDefinition(typeof(GetDishesServiceCallDefinition))]
        public async Task<ActionResult<InputDish>> AddInputDish()
        {
            // Only the first selected dish is used; an empty selection gives null, which ends the
            // action with a null result and no toast.
            var dish = (await ActionLink.ExecuteAsync<IEnumerable<Dish>>(nameof(DishController).ToControllerPrefix() + "/ShowDishSelectionView", new GetDishesDataProvider())).FirstOrDefault();
            if (dish == null)
            {
                return new ActionResult<InputDish>(null);
            }

            // A null here is a failed add, so the user gets an error toast, yet callers still
            // receive the same null result as when the selection was empty.
            var result = (InputDish)await PatientMenuDishInputRepository.Instance.AddDishInput(dish.ObjectId).ExecuteAsync();
            if (result == null)
            {
                ShowErrorToast(Strings.ServiceCall_Error_AddInputDish);
                return new ActionResult<InputDish>(null);
            }

            return new ActionResult<InputDish>(result);
        }

        public ViewResult GetPatientMenuDishInputDetailsView(PatientMenuDishInputDetails patientMenuDishInputDetails)
        {
            return new ViewResult<IPatientMenuDishInputDetailsView>(() => new PatientMenuDishInputDetailsViewModel(patientMenuDishInputDetails));
        }

        public ShowViewResult ShowPatientMenuDishInputDetailsView(PatientMenuDishInputDetails patientMenuDishInputDetails)
        {
            return new ShowViewResult(Name + "/GetPatientMenuDishInputDetailsView", patientMenuDishInputDetails) { Mode = ShowViewMode.Push };
        }

        [UsesServiceCallDefinition(typeof(CreateOrderedPatientMenuDishInputServiceCallDefinition))]
        public async Task<VoidActionResult> ShowOrderedInputDishDetails(InputDish inputDish)
        {
            // The portion reference carries the portion code only when one is set and the entry is
            // not free input; otherwise its id is an empty string. For example, code 3 with
            // FreeInput false gives id "3", while the same code with FreeInput true gives "".
            var orderedDish = new OrderedDish(inputDish.Dish.ObjectId, inputDish.OrderedQuantityInput, new PlatformServices.Shared.Protocol.HiXObjectReference("NUT_PORTION",
                inputDish.PortionCodeInput != null && !inputDish.FreeInput ? inputDish.PortionCodeInput.ToString() : string.Empty));
            var patientMenuDishDetails = (PatientMenuDishInputDetails)await PatientMenuDishInputRepository.Instance.GetOrderedPatientMenuInputDishDetails(orderedDish).ExecuteAsync();
            if (patientMenuDishDetails == null)
            {
                ShowErrorToast(Strings.ServiceCall_Error_AddInputDish);
                return new VoidActionResult();
            }

            // Instructions from the input dish overwrite whatever the fetched details hold, so the
            // page shows what was entered.
            patientMenuDishDetails.HandOutInstructions = inputDish.HandOutInstructions;
            await ActionLink.ExecuteAsync(Name + "/ShowPatientMenuDishInputDetailsView", patientMenuDishDetails);
            return new VoidActionResult();
        }

        [UsesServiceCallDefinition(typeof(CreateIssuedPatientMenuDishInputServiceCallDefinition))]
        public async Task<VoidActionResult> ShowIssuedInputDishDetails(InputDish inputDish)
        {
            // IssuedQuantityUnit is dereferenced without a check, so it must be set before this
            // action runs.
            var issuedDish = new IssuedDish(inputDish.Dish.ObjectId, inputDish.IssuedQuantityInput, inputDish.IssuedQuantityUnit.ObjectId);
            var patientMenuDishDetails = (PatientMenuDishInputDetails)await PatientMenuDishInputRepository.Instance.GetIssuedPatientMenuInputDishDetails(issuedDish).ExecuteAsync();
            if (patientMenuDishDetails == null)
            {
                ShowErrorToast(Strings.ServiceCall_Error_AddInputDish);
                return new VoidActionResult();
            }

            // Same copy-then-navigate step as in the ordered case.
            patientMenuDishDetails.HandOutInstructions = inputDish.HandOutInstructions;
            await ActionLink.ExecuteAsync(Name + "/ShowPatientMenuDishInputDetailsView", patientMenuDishDetails);
            return new VoidActionResult();
        }

        [UsesServiceCallDefinition(typeof(CreateConsumedPatientMenuDishInputServiceCallDefinition))]
        public async Task<VoidActionResult> ShowConsumedInputDishDetails(InputDish inputDish)
        {
            // Mirrors the issued case, using the consumed quantity and the consumed unit, which
            // must also be set.
            var consumedDish = new ConsumedDish(inputDish.Dish.ObjectId, inputDish.ConsumedQuantityInput, inputDish.ConsumedQuantityUnit.ObjectId);
            var patientMenuDishDetails = (PatientMenuDishInputDetails)await PatientMenuDishInputRepository.Instance.GetConsumedPatientMenuInputDishDetails(consumedDish).ExecuteAsync();
            if (patientMenuDishDetails == null)
            {
                ShowErrorToast(Strings.ServiceCall_Error_AddInputDish);
                return new VoidActionResult();
            }

            patientMenuDishDetails.HandOutInstructions = inputDish.HandOutInstructions;
            await ActionLink.ExecuteAsync(Name + "/ShowPatientMenuDishInputDetailsView", patientMenuDishDetails);
            return new VoidActionResult();
        }

        [UsesServiceCallDefinition(typeof(GetDishServiceCallDefinition))]
        public async Task<VoidActionResult> ShowDishDetailsForInputDish(InputDish inputDish)
        {
            // Here the dish is read from the Result of the executed call; a null dish counts as
            // failure and reuses the patient menu dish error text.
            var dish = (await DishRepository.Instance.GetDish(inputDish.Dish.ObjectId).ExecuteAsync()).Result;
            if (dish == null)
            {
                ShowErrorToast(Strings.ServiceCall_Error_PatientMenuDish);
                return new VoidActionResult();
            }
            // Set on the fetched dish so DishController's details view shows the instructions
            // entered for this input.
            dish.HandOutInstructions = inputDish.HandOutInstructions;

            // The URI comes from CreateUri with nameof, so it follows a rename of
            // DishController.ShowDishDetailsView, unlike the string-built links in this
            // controller.
            await ActionLink.ExecuteAsync(ActionController.CreateUri<DishController>(nameof(DishController.ShowDishDetailsView)), dish);
            return new VoidActionResult();
        }
    }
}
