/*
 * Wraps an ActionLink as an action-sheet entry whose states are resolved once, before the entry is
 * handed out. The factory builds the item and awaits PrepareAsync; afterwards CanExecute and
 * IsAvailable only return cached flags. Executing the entry runs the link under an activity
 * indicator on the source view model, then passes its result to afterExecute.
 */
using System;
using System.Threading.Tasks;
using ZenreNor.MacAllan;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Medication.Core
{
	public class ActionSheetActionLinkItem : ActionSheetItem
	{
		private readonly ActionLink _actionLink;
		private bool _canExecuteAsync = false;
		private bool _isAvailableAsync = false;

		/// <summary>
		/// The constructor is private, so items come only from this factory. Both cached flags stay
		/// false until PrepareAsync has finished.
		/// </summary>
		public static async Task<ActionSheetActionLinkItem> CreateActionSheetActionLinkItem(ActionLink actionLink, ViewModel source, Func<object, Task> afterExecute)
		{
			var item = new ActionSheetActionLinkItem(actionLink, source, afterExecute);
			await item.PrepareAsync();
			return item;
		}

		/// <summary>
		/// A Guid.Empty image id gives an empty image string. Any other id uses the braced "B"
		/// format, for example "{00000000-...}".
		/// </summary>
		private ActionSheetActionLinkItem(ActionLink actionLink, ViewModel source, Func<object, Task> afterExecute)
			: base(actionLink.Text, actionLink.ImageId == Guid.Empty ? string.Empty : actionLink.ImageId.ToString("B"), async _ => { await afterExecute(await actionLink.ExecuteAsync<object>().WithActivityIndicatorAsync(source)); })
		{
			_actionLink = actionLink;
		}

		private async Task PrepareAsync()
		{
			await _actionLink.PrepareAsync();

			// The link is prepared first so that IsEnabled and CanExecuteAsync read its prepared
			// state. Neither flag is re-read later.
			_isAvailableAsync = _actionLink.IsEnabled;

			_canExecuteAsync = await _actionLink.CanExecuteAsync();
		}

		public override bool CanExecute(object parameter)
		{
			return _canExecuteAsync;
		}

		public bool IsAvailable()
		{
			return _isAvailableAsync;
		}
	}
}
