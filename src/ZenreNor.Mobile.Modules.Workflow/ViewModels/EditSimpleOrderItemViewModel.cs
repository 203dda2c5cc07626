using System.Threading.Tasks;

using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.Workflow.Models;

namespace ZenreNor.Mobile.Modules.Workflow.ViewModels
{
	/// <summary>
	/// Defines a view model for editing a <see cref="SimpleOrderItemWrapper"/>.
	/// </summary>
	public class EditSimpleOrderItemViewModel : ViewModel
	{
		/// <summary>
		/// The <see cref = "SimpleOrderItemWrapper" /> that is shown and edited by the view belonging to this view model.
		/// </summary>
		public SimpleOrderItemWrapper SimpleOrderItem { get; }

		/// <summary>
		/// The wizard result containing the fields of the simple order item
		/// </summary>
		public EditSimpleOrderItemResult EditSimpleOrderItemResult { get; }

		#region Construction

		/// <summary>
		/// Initializes a new instance of the <see cref="EditSimpleOrderItemViewModel" /> class.
		/// </summary>
		/// <param name="simpleOrderItem">The <see cref="SimpleOrderItemWrapper"/> that is shown and edited by the view belonging to this view model.</param>
		public EditSimpleOrderItemViewModel(SimpleOrderItemWrapper simpleOrderItem)
		{
			SimpleOrderItem = simpleOrderItem;
			Mode = ViewModelMode.Edit;

			// The result is built once from the wrapper's current values at construction; the
			// commit returns this same instance.
			EditSimpleOrderItemResult = new EditSimpleOrderItemResult(SimpleOrderItem.SelectedRecurrencePattern, SimpleOrderItem.StartDate, SimpleOrderItem.StartTime, SimpleOrderItem.FreeText);
		}

		#endregion

		#region Interface Implementations

		/// <inheritdoc />
		protected override object DetermineCommitResult()
		{
			return EditSimpleOrderItemResult;
		}

		/// <inheritdoc />
		protected override object DetermineDiscardResult()
		{
			// null indicates no action is needed
			return null;
		}

		/// <inheritdoc />
		protected override Task<ConfirmationResult> ConfirmDiscardAsync()
		{
			// We never actually change the model that is bound to by this viewmodel, so it's always safe to go back without warning the user that unsaved changes might be lost.
			return Task.FromResult(ConfirmationResult.CreateConfirmed());
		}

		#endregion
	}
}
