using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Modules.Medication.Models;
using ZenreNor.Mobile.Modules.Medication.Models.Infusions;

namespace ZenreNor.Mobile.Modules.Medication.Classes
{
	/// <summary>
	/// Class for returning the appropriate commands from legacy infusions.
	/// </summary>
	public static class InfusionLegacyCommandProvider
	{
		/// <summary>
		/// Get a collection of action sheet items for the given administration item.
		/// </summary>
		/// <param name="administrationItem">The administration item to get the commands for</param>
		/// <param name="showActionExecute">Executed to show an infusion action with the given action code</param>
		/// <param name="correctExecute">Executed to correct the administration item</param>
		/// <param name="undoExecute">Executed to undo the administration item</param>
		/// <param name="showAdministerActionDetailsExecute">Executed to show the administer action details</param>
		/// <returns>The available action sheet items</returns>
		public static List<ActionSheetItem> GetCommandsForAdministrationItem(AdministrationItem administrationItem,
																			Func<AdministrationItem, string, Task> showActionExecute,
																			Func<AdministrationItem, Task> correctExecute,
																			Func<AdministrationItem, Task> undoExecute,
																			Func<AdministrationItem, Task> showAdministerActionDetailsExecute)
		{
			// Stays null for continuous infusions, and for non-continuous ones when no administer
			// action matches; Details, Correct and Undo then rely on IsContinuous alone.
			AdministerAction correspondingActionModel = null;
			// Only the first object id of each administer action is compared with the registration
			// code, so an action whose match is in a later id is not found.
			if (!administrationItem.Infusion.IsContinuous)
			{
				// We can only find a corresponding infusion action if we're dealing with a
				// non-continuous infusion like an intermittent infusion or one that is planned repeated.

				correspondingActionModel = administrationItem.Infusion.AdministerActions.FirstOrDefault((actionModel) =>
						actionModel.Administration.ObjectId.ObjectIds.FirstOrDefault() == administrationItem.CurrentDosageOnTime.CorrespondingRegistrationCode);
			}

			// Buttons appear in the order they are added: Start, Details, Correct, Stop, Resume,
			// Pause, Rate, Bolus, Undo.
			List<ActionSheetItem> actionSheetItems = new List<ActionSheetItem>();

			// Add start button if we can execute start
			if (administrationItem.CanExecuteCommand("Commands.AdministrationItem.Start"))
			{
				// The action codes passed to showActionExecute ("STA", "STO", "RES", "PAS", "RCH",
				// "BOL") must match what the callee expects; only the strings differ between these
				// buttons.
				actionSheetItems.Add(
					new ActionSheetItem(Resources.Strings.InfusionAction_Commands_Start,
						string.Empty,
						new Action<object>(async obj => await showActionExecute(administrationItem, "STA")))
						);
			}

			// Details needs no CanExecuteCommand check; a started infusion that is continuous or
			// has a matching action is enough.
			if (administrationItem.Infusion.IsStarted)
			{
				// Add details button if we have a corresponding infusion action model
				if (administrationItem.Infusion.IsContinuous || correspondingActionModel != null)
				{
					actionSheetItems.Add(
						new ActionSheetItem(Resources.Strings.InfusionAction_Commands_Details,
							string.Empty,
							new Action<object>(async obj => await showAdministerActionDetailsExecute(administrationItem)))
						);
				}
			}

			// Correct, like Details, is not gated by CanExecuteCommand, only by the started state
			// and the corresponding action rule.
			if (administrationItem.Infusion.IsStarted)
			{
				// We can only correct or cancel
				// if we're dealing with a continuous or repeated item or a single infusion.
				// This is because we can only manage actions from this type of infusions.
				if (administrationItem.Infusion.IsContinuous || correspondingActionModel != null)
				{
					// Add correct button.
					actionSheetItems.Add(
						new ActionSheetItem(Resources.Strings.InfusionAction_Commands_Correct,
							string.Empty,
							new Action<object>(async obj => await correctExecute(administrationItem)))
						);
				}
			}

			//Add stop button if we can execute stop
			if (administrationItem.CanExecuteCommand("Commands.AdministrationItem.Stop") && administrationItem.Infusion.IsStarted)
			{
				// Stop, Resume, Pause, Rate and Bolus each need both the command permission and a
				// started infusion; permission alone never shows them.
				actionSheetItems.Add(
					new ActionSheetItem(Resources.Strings.InfusionAction_Commands_Stop,
						string.Empty,
						new Action<object>(async obj => await showActionExecute(administrationItem, "STO")))
						);
			}

			// Add Resume button if allowed
			if (administrationItem.CanExecuteCommand("Commands.AdministrationItem.Resume") && administrationItem.Infusion.IsStarted)
			{
				actionSheetItems.Add(
					new ActionSheetItem(Resources.Strings.InfusionAction_Commands_Resume,
						string.Empty,
						new Action<object>(async obj => await showActionExecute(administrationItem, "RES")))
						);
			}

			//Add pause button if we can execute pause
			if (administrationItem.CanExecuteCommand("Commands.AdministrationItem.Pause") && administrationItem.Infusion.IsStarted)
			{
				actionSheetItems.Add(
					new ActionSheetItem(Resources.Strings.InfusionAction_Commands_Pause,
						string.Empty,
						new Action<object>(async obj => await showActionExecute(administrationItem, "PAS")))
						);
			}

			if (administrationItem.CanExecuteCommand("Commands.AdministrationItem.Rate") && administrationItem.Infusion.IsStarted)
			{
				actionSheetItems.Add(
					new ActionSheetItem(Resources.Strings.InfusionAction_Commands_Rate,
						string.Empty,
						new Action<object>(async obj => await showActionExecute(administrationItem, "RCH")))
						);
			}

			//Add bolus button if we can execute bolus
			if (administrationItem.CanExecuteCommand("Commands.AdministrationItem.Bolus") && administrationItem.Infusion.IsStarted)
			{
				actionSheetItems.Add(
					new ActionSheetItem((Resources.Strings.InfusionAction_Commands_Bolus),
						string.Empty,
						new Action<object>(async obj => await showActionExecute(administrationItem, "BOL")))
						);
			}

			// Undo is the only button that needs the permission, a started infusion and a
			// continuous item or matching action all at once.
			if (administrationItem.CanExecuteCommand("Commands.AdministrationItem.Undo") && administrationItem.Infusion.IsStarted)
			{
				// We can only correct or cancel
				// if we're dealing with a continuous or repeated item or a single infusion.
				// This is because we can only manage actions from this type of infusions.
				if (administrationItem.Infusion.IsContinuous || correspondingActionModel != null)
				{
					actionSheetItems.Add(
						new ActionSheetItem(Resources.Strings.InfusionAction_Commands_Undo,
							string.Empty,
							new Action<object>(async obj => await undoExecute(administrationItem)))
							);
				}
			}

			// May be empty, for example when the infusion is not started and Start is not allowed;
			// never null.
			return actionSheetItems;
		}
	}
}
