/*
 * Holds the administration item, the view model that owns any modal, and the after-execute
 * callback, which a subclass passes on to each action sheet entry it builds.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.Medication.Models;

namespace ZenreNor.Mobile.Modules.Medication.Classes.CommandProviding
{
	internal abstract class BaseCommandProvider
	{
		protected AdministrationItem AdministrationItem { get; }
		protected ViewModel ModalOwner { get; }
		protected Func<object, Task> AfterExecute { get; }

		public BaseCommandProvider(AdministrationItem administrationItem, ViewModel modalOwner, Func<object, Task> afterExecute)
		{
			AdministrationItem = administrationItem;
			ModalOwner = modalOwner;
			AfterExecute = afterExecute;
		}

		/// <summary>
		/// The subclass decides which entries are offered for the stored item.
		/// </summary>
		public abstract Task<List<ActionSheetItem>> GetActionSheetItems();
	}
}
