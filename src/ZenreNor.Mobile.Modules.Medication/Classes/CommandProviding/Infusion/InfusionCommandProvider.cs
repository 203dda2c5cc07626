/*
 * Builds the action sheet entries for one administration item by picking a fixed set of candidate
 * commands from the item's type code. Each candidate is made by awaiting
 * ActionSheetActionLinkItem.CreateActionSheetActionLinkItem with three things: an action link for
 * an AdministerActionController route plus the item, the shared modal owner, and the after-execute
 * callback from the base class. The candidates are created one after another. Only those reporting
 * IsAvailable and CanExecute(null) are kept, in list order, and they are returned as plain
 * ActionSheetItem values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ZenreNor.MacAllan;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.Medication.Core;
using ZenreNor.Mobile.Modules.Medication.Models;

namespace ZenreNor.Mobile.Modules.Medication.Classes.CommandProviding.Infusion
{
	internal class InfusionCommandProvider : BaseCommandProvider
	{
		public InfusionCommandProvider(AdministrationItem administrationItem, ViewModel modalOwner, Func<object, Task> afterExecute)
			: base(administrationItem, modalOwner, afterExecute)
		{
		}

		public override async Task<List<ActionSheetItem>> GetActionSheetItems()
		{
			// The match is exact and case-sensitive on the string. For example, "D", "E" and "F"
			// all lead to the same four candidates.
			switch (AdministrationItem.ItemTypeCode)
			{
				case "L":
					return await GetContiniousItemCommands();

				case "A":
					return await GetInfusionActionItemCommands();

				case "D":
				case "E":
				case "F":
					return await GetIntermittentItemCommands();

				case "R":
					return await GetRepeatItemCommands();
				// Any other code, including null, gives null rather than an empty list, so a
				// caller that enumerates the result needs a null check.
				default:
					return null;
			}
		}

		/// <summary>
		/// Ten candidates in display order. The collection initializer awaits each one in turn, so
		/// they are built sequentially, not in parallel.
		/// </summary>
		private async Task<List<ActionSheetItem>> GetContiniousItemCommands()
		{
			var itemList = new List<ActionSheetActionLinkItem>
			{
				await GetDetailsCommand(),
				await GetStartCommand(),
				await GetUndoCommand(),
				await GetCorrectCommand(),
				await GetStopCommand(),
				await GetPauseCommand(),
				await GetResumeCommand(),
				await GetRateCommand(),
				await GetBolusCommand(),
				await GetRepeatCommand()
			};

			// IsAvailable is tested first and && short-circuits, so CanExecute is only asked of
			// available items. Cast turns the link items into the base type the method returns. If
			// every candidate is filtered out, the result is an empty list, not null.
			return itemList.Where(item => item.IsAvailable() && item.CanExecute(null))
						   .Cast<ActionSheetItem>()
						   .ToList();
		}

		/// <summary>
		/// Used for type code "A". Undo comes last here, after Correct, whereas in the continuous
		/// list Undo comes before Correct.
		/// </summary>
		private async Task<List<ActionSheetItem>> GetInfusionActionItemCommands()
		{
			var itemList = new List<ActionSheetActionLinkItem>
			{
				await GetHandleCommand(),
				await GetCorrectCommand(),
				await GetUndoCommand()
			};

			return itemList.Where(item => item.IsAvailable() && item.CanExecute(null))
						   .Cast<ActionSheetItem>()
						   .ToList();
		}

		/// <summary>
		/// The same four candidates serve "D", "E" and "F". This list has no start, stop, pause,
		/// rate or bolus entry.
		/// </summary>
		private async Task<List<ActionSheetItem>> GetIntermittentItemCommands()
		{
			var itemList = new List<ActionSheetActionLinkItem>
			{
				await GetDetailsCommand(),
				await GetHandleCommand(),
				await GetUndoCommand(),
				await GetCorrectCommand()
			};

			return itemList.Where(item => item.IsAvailable() && item.CanExecute(null))
						   .Cast<ActionSheetItem>()
						   .ToList();
		}

		/// <summary>
		/// Repeat items get HandleRepeat instead of Handle, followed by Undo.
		/// </summary>
		private async Task<List<ActionSheetItem>> GetRepeatItemCommands()
		{
			var itemList = new List<ActionSheetActionLinkItem>
			{
				await GetHandleRepeatCommand(),
				await GetUndoCommand()
			};

			return itemList.Where(item => item.IsAvailable() && item.CanExecute(null))
						   .Cast<ActionSheetItem>()
						   .ToList();
		}

		/// <summary>
		/// Every builder below differs only in the route suffix appended to the prefixed controller
		/// name. Because the prefix comes from MedicationExtensions.ToControllerPrefix, changing
		/// that helper changes every route built here.
		/// </summary>
		private async Task<ActionSheetActionLinkItem> GetHandleCommand()
		{
			return await ActionSheetActionLinkItem.CreateActionSheetActionLinkItem(
				ActionLinkFactory.Create(MedicationExtensions.ToControllerPrefix("AdministerActionController") + "/Handle",
											AdministrationItem),
				ModalOwner,
				AfterExecute
			);
		}

		private async Task<ActionSheetActionLinkItem> GetUndoCommand()
		{
			return await ActionSheetActionLinkItem.CreateActionSheetActionLinkItem(
				ActionLinkFactory.Create(MedicationExtensions.ToControllerPrefix("AdministerActionController") + "/Undo",
											AdministrationItem),
				ModalOwner,
				AfterExecute
			);
		}

		private async Task<ActionSheetActionLinkItem> GetCorrectCommand()
		{
			return await ActionSheetActionLinkItem.CreateActionSheetActionLinkItem(
				ActionLinkFactory.Create(MedicationExtensions.ToControllerPrefix("AdministerActionController") + "/Correct",
											AdministrationItem),
				ModalOwner,
				AfterExecute
			);
		}

		private async Task<ActionSheetActionLinkItem> GetStartCommand()
		{
			return await ActionSheetActionLinkItem.CreateActionSheetActionLinkItem(
				ActionLinkFactory.Create(MedicationExtensions.ToControllerPrefix("AdministerActionController") + "/Start",
											AdministrationItem),
				ModalOwner,
				AfterExecute
			);
		}

		private async Task<ActionSheetActionLinkItem> GetStopCommand()
		{
			return await ActionSheetActionLinkItem.CreateActionSheetActionLinkItem(
				ActionLinkFactory.Create(MedicationExtensions.ToControllerPrefix("AdministerActionController") + "/Stop",
											AdministrationItem),
				ModalOwner,
				AfterExecute
			);
		}

		private async Task<ActionSheetActionLinkItem> GetResumeCommand()
		{
			return await ActionSheetActionLinkItem.CreateActionSheetActionLinkItem(
				ActionLinkFactory.Create(MedicationExtensions.ToControllerPrefix("AdministerActionController") + "/Resume",
											AdministrationItem),
				ModalOwner,
				AfterExecute
			);
		}

		private async Task<ActionSheetActionLinkItem> GetPauseCommand()
		{
			return await ActionSheetActionLinkItem.CreateActionSheetActionLinkItem(
				ActionLinkFactory.Create(MedicationExtensions.ToControllerPrefix("AdministerActionController") + "/Pause",
											AdministrationItem),
				ModalOwner,
				AfterExecute
			);
		}

		private async Task<ActionSheetActionLinkItem> GetRateCommand()
		{
			return await ActionSheetActionLinkItem.CreateActionSheetActionLinkItem(
				ActionLinkFactory.Create(MedicationExtensions.ToControllerPrefix("AdministerActionController") + "/Rate",
											AdministrationItem),
				ModalOwner,
				AfterExecute
			);
		}

		private async Task<ActionSheetActionLinkItem> GetBolusCommand()
		{
			return await ActionSheetActionLinkItem.CreateActionSheetActionLinkItem(
				ActionLinkFactory.Create(MedicationExtensions.ToControllerPrefix("AdministerActionController") + "/Bolus",
											AdministrationItem),
				ModalOwner,
				AfterExecute
			);
		}

		/// <summary>
		/// Details is the first candidate in both the continuous and the intermittent lists.
		/// </summary>
		private async Task<ActionSheetActionLinkItem> GetDetailsCommand()
		{
			return await ActionSheetActionLinkItem.CreateActionSheetActionLinkItem(
				ActionLinkFactory.Create(MedicationExtensions.ToControllerPrefix("AdministerActionController") + "/Details",
											AdministrationItem),
				ModalOwner,
				AfterExecute
			);
		}

		/// <summary>
		/// HandleRepeat is a distinct route suffix from Handle and is requested only by the repeat
		/// list.
		/// </summary>
		private async Task<ActionSheetActionLinkItem> GetHandleRepeatCommand()
		{
			return await ActionSheetActionLinkItem.CreateActionSheetActionLinkItem(
				ActionLinkFactory.Create(MedicationExtensions.ToControllerPrefix("AdministerActionController") + "/HandleRepeat",
											AdministrationItem),
				ModalOwner,
				AfterExecute
			);
		}

		/// <summary>
		/// Requested only by the continuous list, as its last candidate.
		/// </summary>
		private async Task<ActionSheetActionLinkItem> GetRepeatCommand()
		{
			return await ActionSheetActionLinkItem.CreateActionSheetActionLinkItem(
				ActionLinkFactory.Create(MedicationExtensions.ToControllerPrefix("AdministerActionController") + "/Repeat",
											AdministrationItem),
				ModalOwner,
				AfterExecute
			);
		}
	}
}
