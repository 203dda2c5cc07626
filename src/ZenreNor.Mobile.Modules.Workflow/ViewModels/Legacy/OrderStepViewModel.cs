using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.Workflow.Models;
using ZenreNor.Mobile.Modules.Workflow.Models.Legacy;
using ZenreNor.Mobile.Modules.Workflow.Publics.Models;
using ZenreNor.Mobile.Modules.Workflow.Publics.ViewModels;

namespace ZenreNor.Mobile.Modules.Workflow.ViewModels.Legacy
{
	/// <summary>
	/// Represents a <see cref="CollectionViewModel{TItem}" /> for a single order step.
	/// </summary>
	public class OrderStepViewModel : CollectionViewModel<object>
	{
		private string _orderDescription;

		/// <summary>
		/// Gets the description of the order.
		/// </summary>
		public string OrderDescription
		{
			// Reading this before a description is set throws, because StartsWith is called on
			// null.
			get => _orderDescription.StartsWith("Mobile : ")
				? OrderDefinition.RemoveMobilePrefix(_orderDescription)
				: _orderDescription;
			private set
			{
				_orderDescription = value;
				RaisePropertyChanged();
			}
		}

		/// <summary>
		/// Gets or sets all activity region fields.
		/// </summary>
		public ObservableCollection<ObservableCollection<IRegionFieldContainer>> AllActivityRegionFields { get; set; }

		/// <summary>
		/// Gets the order step this view model represents.
		/// </summary>
		public IOrderStep OrderStep { get; }

		/// <summary>
		/// Initializes a new instance of the <see cref="OrderStepViewModel" /> class
		/// for the specified order step.
		/// </summary>
		/// <param name="orderStep">The order step.</param>
		/// <param name="orderDescription">Desciption of the order.</param>
		public OrderStepViewModel(IOrderStep orderStep, string orderDescription)
		{
			OrderStep = orderStep;
			OrderDescription = orderDescription;
			AllActivityRegionFields = new ObservableCollection<ObservableCollection<IRegionFieldContainer>>();
			// The step opens in edit mode so that its activities can be filled in, and grouped so
			// that each activity forms its own group.
			Mode = ViewModelMode.Edit;
			IsGrouped = true;
		}

		/// <inheritdoc />
		protected override async Task InitializeDataAsync()
		{
			await base.InitializeDataAsync();

			await FillAndInitializeAllItemsAsync(OrderStep);
		}

		private async Task FillAndInitializeAllItemsAsync(IOrderStep step)
		{
			// Activities without a target are skipped, so AllActivityRegionFields can hold fewer
			// groups than Activities. Activities are added one after another, so groups follow
			// the order of the activities.
			foreach (IOrderActivity orderActivity in step.Activities)
			{
				if (orderActivity.Target != null)
				{
					await AddToAllItemsAsync(orderActivity.Target);
				}
			}
		}

		private async Task AddToAllItemsAsync(IViewViewModelPair target)
		{
			if (target.ViewModel is IRegionFieldsProvider provider)
			{
				// MainViewModel is set before initialization so the provider can reach this step
				// while it builds its fields.
				provider.MainViewModel = this;
				await target.InitializeViewModelAsync();
				AllActivityRegionFields.Add(provider.ActivityRegionFields);
			}
			else
			{
				// A target that provides no region fields is still shown as a group of its own.
				AllActivityRegionFields.Add(new ViewViewModelPairGroup(target));
			}
		}

		/// <inheritdoc/>
		protected override async Task<ValidationResult> ValidateAsync()
		{
			// A completed order always counts as valid, and the step itself is not validated. Both
			// casts throw if OrderStep is another type.
			if (((Models.OrderStep) OrderStep).Order.IsCompleted)
			{
				return ValidationResult.CreateValid();
			}
			return await ((ISupportsValidation) OrderStep).ValidateAsync();
		}

		/// <inheritdoc />
		protected override Task<ConfirmationResult> ConfirmDiscardAsync()
		{
			return Task.FromResult(ConfirmationResult.CreateMessage(ResourceService.GetResource("Workflow", "AbortOrder_Message")));
		}

		/// <inheritdoc />
		protected override object DetermineDiscardResult()
		{
			// Discarding returns false and committing returns true, so the caller can tell whether
			// the step was saved.
			return false;
		}

		/// <inheritdoc />
		protected override object DetermineCommitResult()
		{
			return true;
		}

		/// <inheritdoc />
		protected override void Dispose()
		{
			base.Dispose();

			// Activity view models are created outside this class, but they are disposed here
			// along with it.
			foreach (IOrderActivity orderActivity in OrderStep.Activities)
			{
				orderActivity.Target?.ViewModel?.Dispose();
			}
		}
	}
}
