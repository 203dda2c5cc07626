/*
 * Turns infusion commands on an administration item into an AdministerAction and shows it in a
 * modal view. Each command either loads a read-only action by id or asks the draft repository to
 * build a draft. It then copies the item's location onto the draft and routes it through
 * ActionLink to ShowAdministerAction, which opens AdministerActionView. The view-building methods
 * pick the older V1 view models when the compatibility check reports drafts unavailable. Every
 * command has a paired CanExecute guard that reads the action's parameter from the executing
 * context and asks the item whether a named command is allowed. A null repository result shows an
 * error toast and ends the command with an empty result.
 */
#region

using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.MacAllan;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.Medication.Controllers.Base;
using ZenreNor.Mobile.Modules.Medication.Models;
using ZenreNor.Mobile.Modules.Medication.Models.Infusions;
using ZenreNor.Mobile.Modules.Medication.Repositories;
using ZenreNor.Mobile.Modules.Medication.Resources;
using ZenreNor.Mobile.Modules.Medication.ServiceCallDefinitions.Infusion;
using ZenreNor.Mobile.Modules.Medication.ServiceCallDefinitions.Infusion.Draft;
using ZenreNor.Mobile.Modules.Medication.ViewModels;
using ZenreNor.PlatformServices.Shared.Protocol;

#endregion

namespace ZenreNor.Mobile.Modules.Medication.Controllers {
    [LogicClassId("MEDICAT_INFADMACT")]
    public class AdministerActionController : MedicationBaseController {
        /// <summary>
        /// Loads the action read-only by reference and hands it to the same ShowAdministerAction
        /// route the draft commands use, so viewing and editing share one modal. Details reaches
        /// this method through its route.
        /// </summary>
        [UsesServiceCallDefinition(typeof(GetAdministerActionByIdServiceCallDefinition))]
        public async Task<VoidActionResult> ShowObject(HiXObjectReference administerActionId) {
            var administerAction = (AdministerAction) await AdministerActionRepository.Instance.GetReadOnlyAdministerAction(administerActionId)
                                                                                        .ExecuteAsync();
            // A null result, whether from a failed call or a missing record, ends here with a
            // toast and an empty VoidActionResult, so no view is opened.
            if (administerAction == null) {
                ShowErrorToast(Strings.ServiceCall_Error_AdministerAction);
                return new VoidActionResult();
            }

            // The route is built from Name plus the action name, so it resolves to
            // ShowAdministerAction on this controller. That method wraps the action for
            // AdministerActionView.
            await ActionLink.ExecuteAsync($"{Name}/ShowAdministerAction", administerAction);

            return new VoidActionResult();
        }

        /// <summary>
        /// The view model is passed as a factory, so it is built only when the ViewResult invokes
        /// it. In the V1 branch the view interface also changes to IAdministerActionViewV1, while
        /// the approval views below keep one interface for both branches.
        /// </summary>
        public async Task<ViewResult> AdministerActionView(AdministerAction administerAction) {
            if (await MedicationCompatibilityChecks.IsAdministerActionDraftAvailable() == false) {
                return new ViewResult<Publics.Views.IAdministerActionViewV1>(() => new AdministerActionViewModelV1(administerAction));
            }
            return new ViewResult<Publics.Views.IAdministerActionView>(() => new AdministerActionViewModel(administerAction));
        }

        /// <summary>
        /// Every command awaits ActionLink on this route and returns whatever the modal yields as
        /// its own result. The Modal mode is what makes those awaits wait for the view to close.
        /// </summary>
        public ShowViewResult<AdministerAction> ShowAdministerAction(AdministerAction administerAction) {
            return new ShowViewResult<AdministerAction>($"{Name}/AdministerActionView", administerAction) {Mode = ShowViewMode.Modal};
        }

        /// <summary>
        /// Same draft-availability switch as AdministerActionView. Here only the view model type
        /// changes; the view interface stays the same.
        /// </summary>
        public async Task<ViewResult> AdministerActionApprovalView(AdministerAction administerAction) {
            if (await MedicationCompatibilityChecks.IsAdministerActionDraftAvailable() == false) {
                return new ViewResult<Publics.Views.IAdministerActionApprovalView>(() => new AdministerActionApprovalViewModelV1(administerAction));
            }
            return new ViewResult<Publics.Views.IAdministerActionApprovalView>(() => new AdministerActionApprovalViewModel(administerAction));
        }

        /// <summary>
        /// Routes to AdministerActionApprovalView in modal mode, the same way ShowAdministerAction
        /// does.
        /// </summary>
        public ShowViewResult<AdministerAction> ShowAdministerActionApprovalView(AdministerAction administerAction) {
            return new ShowViewResult<AdministerAction>($"{Name}/AdministerActionApprovalView", administerAction) {
                Mode = ShowViewMode.Modal
            };
        }

        /// <summary>
        /// Same V1 versus draft-aware view model switch, applied to the double-approval code view.
        /// </summary>
        public async Task<ViewResult> AdministerActionDoubleApprovalCodeView(AdministerAction administerAction) {
            if (await MedicationCompatibilityChecks.IsAdministerActionDraftAvailable() == false) {
                return new ViewResult<Publics.Views.IAdministerActionDoubleApprovalCodeView>(() => new AdministerActionDoubleApprovalCodeViewModelV1(administerAction));
            }
            return new ViewResult<Publics.Views.IAdministerActionDoubleApprovalCodeView>(() => new AdministerActionDoubleApprovalCodeViewModel(administerAction));
        }

        /// <summary>
        /// Routes to AdministerActionDoubleApprovalCodeView in modal mode.
        /// </summary>
        public ShowViewResult<AdministerAction> ShowAdministerActionDoubleApprovalCodeView(AdministerAction administerAction) {
            return new ShowViewResult<AdministerAction>($"{Name}/AdministerActionDoubleApprovalCodeView", administerAction) {
                Mode = ShowViewMode.Modal
            };
        }

        /// <summary>
        /// Navigates by ObjectId to ShowObject rather than showing the item's own copy, so the
        /// modal displays the action as reloaded from the repository. The guard has already ensured
        /// source.AdministerAction is not null.
        /// </summary>
        [ActionText("Medication/InfusionAction_Commands_Details")]
        [UsesServiceCallDefinition(typeof(GetAdministerActionByIdServiceCallDefinition))]
        [CanExecuteMethod(nameof(CanExecuteDetails))]
        public async Task<VoidActionResult> Details(AdministrationItem source) {
            await ActionLink.ExecuteAsync($"{nameof(AdministerActionController).ToControllerPrefix()}/ShowObject", source.AdministerAction.ObjectId);
            return new VoidActionResult();
        }

        /// <summary>
        /// The context parameter is looked up by the key "source", which matches the action
        /// method's parameter name. Renaming that parameter would break the lookup. The same
        /// applies to every guard below.
        /// </summary>
        public CanInfo CanExecuteDetails(IActionExecutingContext context) {
            var                administrationItem = (AdministrationItem) context.Parameters["source"].Value;

            // Only IsAdministered == true enables Details; false, or no administer action at all,
            // disables it.
            if (administrationItem.AdministerAction != null && administrationItem.AdministerAction.IsAdministered == true) {
                return CanInfo.Yes;
            }

            return new CanInfo(false, "Cannot execute Details");
        }

        [ActionText("Medication/InfusionAction_Commands_Undo")]
        [UsesServiceCallDefinition(typeof(UndoAdministerActionServiceCallDefinition))]
        [CanExecuteMethod(nameof(CanExecuteUndo))]
        public async Task<ActionResult<bool>> Undo(AdministrationItem source) {
            // The description is filled with the action's Title as the first argument and its
            // StartDateTime as the second, so the resource string's placeholders must follow that
            // order.
            if (await NavigationService.DisplayAlertAsync(Strings.InfusionAction_UndoAction_Title,
                                                          string.Format(Strings.InfusionAction_UndoAction_Description, source.AdministerAction.Title, source.AdministerAction.StartDateTime),
                                                          Strings.InfusionAction_UndoAction_Confirm, Strings.InfusionAction_UndoAction_Cancel) == false) {
                return new ActionResult<bool>(false);
            }

            // The awaited service result is cast straight to bool. A false result stops here
            // without a toast, unlike the draft commands.
            if ((bool) await InfusionRepository.Instance.UndoAdministrationAction(source.AdministerAction.ObjectId).ExecuteAsync() == false) {
                return new ActionResult<bool>(false);
            }
            
            return new ActionResult<bool>(true);
        }

        /// <summary>
        /// Undo is allowed only when the item itself permits "Commands.AdministrationItem.Undo".
        /// The controller adds no rule of its own.
        /// </summary>
        public CanInfo CanExecuteUndo(IActionExecutingContext context) {
            if (((AdministrationItem) context.Parameters["source"].Value).CanExecuteCommand("Commands.AdministrationItem.Undo") is false) {
                return new CanInfo(false, "Cannot execute Undo");
            }

            return CanInfo.Yes;
        }

        [CanExecuteMethod(nameof(CanAddNote))]
        public async Task<ActionResult<AdministerAction>> AddNote(AdministerAction administerAction) {
            // The motivation list is the Result property of the service response. LocationId is
            // the value the draft commands copy from the item before showing the modal.
            var motivations = (await AdministrationRepository.Instance.GetAdministrationMotivationsForLocation(administerAction.LocationId).ExecuteAsync()).Result;
            // When no motivation list comes back, an empty list is passed so the picker still
            // opens.
            if (motivations is null) {
                motivations = new List<AdministrationMotivation>();
            }

            var note = await ActionLink.ExecuteAsync<string>($"{nameof(AdministrationController).ToControllerPrefix()}/ShowFreeInputPicker", motivations);
            // A null note means the picker was dismissed, so nothing is sent to the repository.
            if (note is null) {
                return null;
            }

            // The repository's returned action replaces the parameter. On success the caller
            // receives the server's version of the action, not the one passed in.
            administerAction = (AdministerAction) await AdministerActionDraftRepository.Instance.AddAdministrationNote(administerAction.ObjectId, note).ExecuteAsync();
            if (administerAction is null) {
                ShowErrorToast(Strings.ServiceCall_Error_Add_AdministrationNote);
                return null;
            }

            return new ActionResult<AdministerAction>(administerAction);
        }

        /// <summary>
        /// Reads the key "administerAction" because that is AddNote's parameter name. The
        /// permission is asked of the AdministerAction itself, under a draft command name, not of
        /// an administration item.
        /// </summary>
        public CanInfo CanAddNote(IActionExecutingContext context) {
            if (((AdministerAction) context.Parameters["administerAction"].Value).CanExecuteCommand("Commands.AdministerActionDraft.CanAddNote") is false) {
                return new CanInfo(false, "Cannot execute AddNote");
            }

            return CanInfo.Yes;
        }

        [ActionText("Medication/InfusionAction_Commands_Handle")]
        [UsesServiceCallDefinition(typeof(AddAndPrepareStartAdministerActionDraftServiceCallDefinition))]
        [CanExecuteMethod(nameof(CanExecuteHandle))]
        public async Task<ActionResult<AdministerAction>> Handle(AdministrationItem source) {
            var disposalSchedule         = source.CurrentDosageOnTime;
            AdministerAction administerAction  = null;
            // The codes here must stay in step with the switch in CanExecuteHandle. For example,
            // "PAS" calls AddAndPreparePauseAdministerActionDraft here, and there it is guarded by
            // CanExecutePause.
            switch (source.CurrentDosageOnTime.InfusionAction.ActionTypeCode) {
                case "STA":
                    administerAction = (AdministerAction) await AdministerActionDraftRepository.Instance.AddAndPrepareStartAdministerActionDraft(disposalSchedule.PrescriptionId, disposalSchedule.ObjectId, disposalSchedule.InfusionAction.ObjectId).ExecuteAsync();
                    break;
                case "STO":
                    administerAction = (AdministerAction) await AdministerActionDraftRepository.Instance.AddAndPrepareStopAdministerActionDraft(disposalSchedule.PrescriptionId, disposalSchedule.ObjectId, disposalSchedule.InfusionAction.ObjectId).ExecuteAsync();
                    break;
                case "PAS":
                    administerAction = (AdministerAction) await AdministerActionDraftRepository.Instance.AddAndPreparePauseAdministerActionDraft(disposalSchedule.PrescriptionId, disposalSchedule.ObjectId, disposalSchedule.InfusionAction.ObjectId).ExecuteAsync();
                    break;
                case "RES":
                    administerAction = (AdministerAction) await AdministerActionDraftRepository.Instance.AddAndPrepareResumeAdministerActionDraft(disposalSchedule.PrescriptionId, disposalSchedule.ObjectId, disposalSchedule.InfusionAction.ObjectId).ExecuteAsync();
                    break;
                case "RCH":
                    administerAction = (AdministerAction) await AdministerActionDraftRepository.Instance.AddAndPrepareRateAdministerActionDraft(disposalSchedule.PrescriptionId, disposalSchedule.ObjectId, disposalSchedule.InfusionAction.ObjectId).ExecuteAsync();
                    break;
                case "BOL":
                    administerAction = (AdministerAction) await AdministerActionDraftRepository.Instance.AddAndPrepareBolusAdministerActionDraft(disposalSchedule.PrescriptionId, disposalSchedule.ObjectId, disposalSchedule.InfusionAction.ObjectId).ExecuteAsync();
                    break;
                case "REP":
                    administerAction = (AdministerAction) await AdministerActionDraftRepository.Instance.AddAndPrepareRepeatAdministerActionDraft(disposalSchedule.PrescriptionId, disposalSchedule.ObjectId, disposalSchedule.InfusionAction.ObjectId).ExecuteAsync();
                    break;
                // An unknown type code returns an empty result without a toast, since no
                // repository call was made.
                default:
                    return new ActionResult<AdministerAction>(null);
            }

            if (administerAction == null) {
                ShowErrorToast(Strings.ServiceCall_Error_AdministerAction);
                return new ActionResult<AdministerAction>(null);
            }

            // The location is set on the client after the draft arrives. If the item has no
            // Location, LocationId stays null, and AddNote would then load motivations for a null
            // location.
            administerAction.LocationId = source.Location?.ObjectId;

            // The modal's returned action, which may be null, becomes this command's result.
            return new ActionResult<AdministerAction>(await ActionLink.ExecuteAsync<AdministerAction>($"{Name}/ShowAdministerAction", administerAction));
        }

        /// <summary>
        /// Rejects the item when its infusion action is already an AdministerAction whose
        /// IsAdministered has any value, true or false. Otherwise the decision passes to the guard
        /// for the action's type code.
        /// </summary>
        public CanInfo CanExecuteHandle(IActionExecutingContext context) {
            var administrationItem = (AdministrationItem) context.Parameters["source"].Value;
            // CurrentDosageOnTime and its InfusionAction are dereferenced without null checks, so
            // the item must carry both for the guard to run.
            var administrationAction     = administrationItem.CurrentDosageOnTime.InfusionAction;

            if (administrationAction is AdministerAction contextAdministerAction) {
                if (contextAdministerAction.IsAdministered != null) {
                    return new CanInfo(false, "Cannot execute Handle");
                }
            }

            // Worked example: for code "RCH" the result is CanExecuteRate, which asks the item for
            // "Commands.AdministrationItem.Rate". An unlisted code is refused, which matches
            // Handle's default branch.
            switch (administrationAction.ActionTypeCode) {
                case "STA":
                    return CanExecuteStart(context);
                case "STO":
                    return CanExecuteStop(context);
                case "PAS":
                    return CanExecutePause(context);
                case "RES":
                    return CanExecuteResume(context);
                case "RCH":
                    return CanExecuteRate(context);
                case "BOL":
                    return CanExecuteBolus(context);
                case "REP":
                    return CanExecuteRepeat(context);
                default:
                    return new CanInfo(false, "Cannot execute Handle");
            }
        }

        [ActionText("Medication/InfusionAction_Commands_Correct")]
        [UsesServiceCallDefinition(typeof(GetAdministerActionDraftForCorrectServiceCallDefinition))]
        [CanExecuteMethod(nameof(CanExecuteCorrect))]
        public async Task<ActionResult<AdministerAction>> Correct(AdministrationItem source) {
            // Both source.AdministerAction and CurrentDosageOnTime are dereferenced directly. The
            // Correct permission from the item is what decides whether they are present.
            var administerActionDraft = (AdministerAction) await AdministerActionDraftRepository.Instance.GetAdministerActionDraftForCorrect(source.AdministerAction.ObjectId, source.CurrentDosageOnTime.PrescriptionId).ExecuteAsync();
            if (administerActionDraft == null) {
                ShowErrorToast(Strings.ServiceCall_Error_AdministerAction);
                // Correct returns null itself on failure; Resume, Pause, Rate, Bolus, Repeat and
                // HandleRepeat instead return an ActionResult holding null.
                return null;
            }

            // Copies the item's location onto the correction draft, as the other draft commands
            // do.
            administerActionDraft.LocationId = source.Location?.ObjectId;

            return new ActionResult<AdministerAction>(await ActionLink.ExecuteAsync<AdministerAction>($"{Name}/ShowAdministerAction", administerActionDraft));
        }

        public CanInfo CanExecuteCorrect(IActionExecutingContext context) {
            if (((AdministrationItem) context.Parameters["source"].Value).CanExecuteCommand("Commands.AdministrationItem.Correct") is false) {
                return new CanInfo(false, "Cannot execute Correct");
            }

            return CanInfo.Yes;
        }

        [ActionText("Medication/InfusionAction_Commands_Start")]
        [CanExecuteMethod(nameof(CanExecuteStart))]
        public async Task<ActionResult<AdministerAction>> Start(AdministrationItem source) {
            var administerAction = (AdministerAction) await AdministerActionDraftRepository.Instance.AddAndPrepareStartAdministerActionDraft(source.CurrentDosageOnTime.PrescriptionId, source.CurrentDosageOnTime.ObjectId, null).ExecuteAsync();
            if (administerAction == null) {
                ShowErrorToast(Strings.ServiceCall_Error_AdministerAction);
                return null;
            }

            administerAction.LocationId = source.Location?.ObjectId;

            return new ActionResult<AdministerAction>(await ActionLink.ExecuteAsync<AdministerAction>($"{Name}/ShowAdministerAction", administerAction));
        }

        /// <summary>
        /// The Start permission comes from the item. CanExecuteHandle reuses this guard for code
        /// "STA".
        /// </summary>
        public CanInfo CanExecuteStart(IActionExecutingContext context) {
            if (((AdministrationItem) context.Parameters["source"].Value).CanExecuteCommand("Commands.AdministrationItem.Start") is false) {
                return new CanInfo(false, "Cannot execute Start");
            }

            return CanInfo.Yes;
        }

        [ActionText("Medication/InfusionAction_Commands_Stop")]
        [CanExecuteMethod(nameof(CanExecuteStop))]
        public async Task<ActionResult<AdministerAction>> Stop(AdministrationItem source) {
            var stopAdministerAction = (AdministerAction) await AdministerActionDraftRepository.Instance.AddAndPrepareStopAdministerActionDraft(source.CurrentDosageOnTime.PrescriptionId, null, null).ExecuteAsync();
            if (stopAdministerAction == null) {
                ShowErrorToast(Strings.ServiceCall_Error_AdministerAction);
                return null;
            }

            stopAdministerAction.LocationId = source.Location?.ObjectId;

            return new ActionResult<AdministerAction>(await ActionLink.ExecuteAsync<AdministerAction>($"{Name}/ShowAdministerAction", stopAdministerAction));
        }

        /// <summary>
        /// The Stop permission comes from the item. CanExecuteHandle reuses this guard for code
        /// "STO".
        /// </summary>
        public CanInfo CanExecuteStop(IActionExecutingContext context) {
            if (((AdministrationItem) context.Parameters["source"].Value).CanExecuteCommand("Commands.AdministrationItem.Stop") is false) {
                return new CanInfo(false, "Cannot execute Stop");
            }

            return CanInfo.Yes;
        }

        [ActionText("Medication/InfusionAction_Commands_Resume")]
        [CanExecuteMethod(nameof(CanExecuteResume))]
        public async Task<ActionResult<AdministerAction>> Resume(AdministrationItem source) {
            var administerAction = (AdministerAction) await AdministerActionDraftRepository.Instance.AddAndPrepareResumeAdministerActionDraft(source.CurrentDosageOnTime.PrescriptionId, null, null).ExecuteAsync();
            if (administerAction == null) {
                ShowErrorToast(Strings.ServiceCall_Error_AdministerAction);
                return new ActionResult<AdministerAction>(null);
            }

            administerAction.LocationId = source.Location?.ObjectId;

            return new ActionResult<AdministerAction>(await ActionLink.ExecuteAsync<AdministerAction>($"{Name}/ShowAdministerAction", administerAction));
        }

        /// <summary>
        /// CanExecuteHandle reuses this guard for code "RES".
        /// </summary>
        public CanInfo CanExecuteResume(IActionExecutingContext context) {
            if (((AdministrationItem) context.Parameters["source"].Value).CanExecuteCommand("Commands.AdministrationItem.Resume") is false) {
                return new CanInfo(false, "Cannot execute Resume");
            }

            return CanInfo.Yes;
        }

        [ActionText("Medication/InfusionAction_Commands_Pause")]
        [CanExecuteMethod(nameof(CanExecutePause))]
        public async Task<ActionResult<AdministerAction>> Pause(AdministrationItem source) {
            var administerAction = (AdministerAction) await AdministerActionDraftRepository.Instance.AddAndPreparePauseAdministerActionDraft(source.CurrentDosageOnTime.PrescriptionId, null, null).ExecuteAsync();
            if (administerAction == null) {
                ShowErrorToast(Strings.ServiceCall_Error_AdministerAction);
                return new ActionResult<AdministerAction>(null);
            }

            administerAction.LocationId = source.Location?.ObjectId;

            return new ActionResult<AdministerAction>(await ActionLink.ExecuteAsync<AdministerAction>($"{Name}/ShowAdministerAction", administerAction));
        }

        /// <summary>
        /// CanExecuteHandle reuses this guard for code "PAS".
        /// </summary>
        public CanInfo CanExecutePause(IActionExecutingContext context) {
            if (((AdministrationItem) context.Parameters["source"].Value).CanExecuteCommand("Commands.AdministrationItem.Pause") is false) {
                return new CanInfo(false, "Cannot execute Pause");
            }

            return CanInfo.Yes;
        }

        [ActionText("Medication/InfusionAction_Commands_Rate")]
        [CanExecuteMethod(nameof(CanExecuteRate))]
        public async Task<ActionResult<AdministerAction>> Rate(AdministrationItem source) {
            var administerAction = (AdministerAction) await AdministerActionDraftRepository.Instance.AddAndPrepareRateAdministerActionDraft(source.CurrentDosageOnTime.PrescriptionId, null, null).ExecuteAsync();
            if (administerAction == null) {
                ShowErrorToast(Strings.ServiceCall_Error_AdministerAction);
                return new ActionResult<AdministerAction>(null);
            }

            administerAction.LocationId = source.Location?.ObjectId;

            return new ActionResult<AdministerAction>(await ActionLink.ExecuteAsync<AdministerAction>($"{Name}/ShowAdministerAction", administerAction));
        }

        /// <summary>
        /// CanExecuteHandle reuses this guard for code "RCH".
        /// </summary>
        public CanInfo CanExecuteRate(IActionExecutingContext context) {
            if (((AdministrationItem) context.Parameters["source"].Value).CanExecuteCommand("Commands.AdministrationItem.Rate") is false) {
                return new CanInfo(false, "Cannot execute Rate");
            }

            return CanInfo.Yes;
        }

        [ActionText("Medication/InfusionAction_Commands_Bolus")]
        [CanExecuteMethod(nameof(CanExecuteBolus))]
        public async Task<ActionResult<AdministerAction>> Bolus(AdministrationItem source) {
            var administerAction = (AdministerAction) await AdministerActionDraftRepository.Instance.AddAndPrepareBolusAdministerActionDraft(source.CurrentDosageOnTime.PrescriptionId, null, null).ExecuteAsync();
            if (administerAction == null) {
                ShowErrorToast(Strings.ServiceCall_Error_AdministerAction);
                return new ActionResult<AdministerAction>(null);
            }

            administerAction.LocationId = source.Location?.ObjectId;

            return new ActionResult<AdministerAction>(await ActionLink.ExecuteAsync<AdministerAction>($"{Name}/ShowAdministerAction", administerAction));
        }

        /// <summary>
        /// CanExecuteHandle reuses this guard for code "BOL".
        /// </summary>
        public CanInfo CanExecuteBolus(IActionExecutingContext context) {
            if (((AdministrationItem) context.Parameters["source"].Value).CanExecuteCommand("Commands.AdministrationItem.Bolus") is false) {
                return new CanInfo(false, "Cannot execute Bolus");
            }

            return CanInfo.Yes;
        }

        [ActionText("Medication/InfusionAction_Commands_Repeat")]
        [CanExecuteMethod(nameof(CanExecuteRepeat))]
        public async Task<ActionResult<AdministerAction>> Repeat(AdministrationItem source) {
            var administerAction = (AdministerAction) await AdministerActionDraftRepository.Instance.AddAndPrepareRepeatAdministerActionDraft(source.CurrentDosageOnTime.PrescriptionId, null, null).ExecuteAsync();
            if (administerAction == null) {
                ShowErrorToast(Strings.ServiceCall_Error_AdministerAction);
                return new ActionResult<AdministerAction>(null);
            }

            administerAction.LocationId = source.Location?.ObjectId;

            return new ActionResult<AdministerAction>(await ActionLink.ExecuteAsync<AdministerAction>($"{Name}/ShowAdministerAction", administerAction));
        }

        [ActionText("Medication/InfusionAction_Commands_Handle")]
        [CanExecuteMethod(nameof(CanExecuteRepeat))]
        public async Task<ActionResult<AdministerAction>> HandleRepeat(AdministrationItem source) {
            var administerActionDraft = (AdministerAction) await AdministerActionDraftRepository.Instance.AddAndPrepareRepeatAdministerActionDraft(source.CurrentDosageOnTime.PrescriptionId, source.CurrentDosageOnTime.ObjectId, source.AdministerAction?.ObjectId).ExecuteAsync();
            if (administerActionDraft == null) {
                ShowErrorToast(Strings.ServiceCall_Error_AdministerAction);
                return new ActionResult<AdministerAction>(null);
            }

            administerActionDraft.LocationId = source.Location?.ObjectId;

            return new ActionResult<AdministerAction>(await ActionLink.ExecuteAsync<AdministerAction>($"{Name}/ShowAdministerAction", administerActionDraft));
        }

        /// <summary>
        /// Guards Repeat and HandleRepeat, and is reused by CanExecuteHandle for code "REP". A
        /// change here affects all three entry points.
        /// </summary>
        public CanInfo CanExecuteRepeat(IActionExecutingContext context) {
            if (((AdministrationItem) context.Parameters["source"].Value).CanExecuteCommand("Commands.AdministrationItem.Repeat") is false) {
                return new CanInfo(false, "Cannot execute Repeat");
            }

            return CanInfo.Yes;
        }
    }
}
