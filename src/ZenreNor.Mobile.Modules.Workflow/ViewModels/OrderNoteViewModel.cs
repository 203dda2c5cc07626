/*
 * Wraps an order note for its view and adds nothing beyond the base object view model's own
 * initialization.
 */
using System.Threading.Tasks;

using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.Workflow.Publics.Models;

namespace ZenreNor.Mobile.Modules.Workflow.ViewModels
{
	/// <inheritdoc />
	internal class OrderNoteViewModel : ObjectViewModel<IOrderNote>
	{
		/// <inheritdoc />
		public OrderNoteViewModel(IOrderNote currentObject) : base(currentObject)
		{
		}

		/// <inheritdoc />
		protected override async Task InitializeDataAsync()
		{
			await base.InitializeDataAsync();
		}
	}
}
