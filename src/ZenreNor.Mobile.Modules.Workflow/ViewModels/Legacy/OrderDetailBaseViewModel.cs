using System;
using System.Threading.Tasks;
using ZenreNor.MacAllan;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Workflow.Models;
using ZenreNor.Mobile.Modules.Workflow.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Workflow.ViewModels.Legacy
{
	/// <summary>
	/// Represents an <see cref="ViewModel"/> for displaying an order and its detail.
	/// </summary>
	public abstract class OrderDetailBaseViewModel : ViewModel
	{
		private ReadOnlyOrder _order;
		private IViewViewModelPair _answerOverviewTemplateTarget;
		private bool _canCheckOrder;
		private bool _canTakePhoto;

		/// <summary>
		/// Gets the order in read only mode.
		/// </summary>
		public ReadOnlyOrder Order
		{
			get => _order;
			protected set
			{
				_order = value;
				RaisePropertyChanged();
			}
		}

		/// <summary>
		/// Gets the answer overview template target.
		/// </summary>
		public IViewViewModelPair AnswerOverviewTemplateTarget
		{
			get => _answerOverviewTemplateTarget;
			protected set
			{
				_answerOverviewTemplateTarget = value;
				RaisePropertyChanged();
			}
		}

		/// <summary>
		/// Gets whether the order can be checked.
		/// </summary>
		public bool CanCheckOrder
		{
			// The setter raises no property change; bindings learn of it only through the
			// command's CanExecute.
			get => _canCheckOrder;
			protected set
			{
				_canCheckOrder = value;
				CheckOrderCommand.InvalidateCanExecute();
			}
		}

		/// <summary>
		/// Gets whether a photo can be taken of the patient.
		/// </summary>
		public bool CanTakePhoto
		{
			get => _canTakePhoto;
			protected set
			{
				_canTakePhoto = value;
				TakePhotoCommand.InvalidateCanExecute();
			}
		}

		/// <summary>
		/// Gets the command for showing the photos.
		/// </summary>
		public AsyncCommand ShowPhotosCommand { get; private set; }

		/// <summary>
		/// Gets the command for checking this order.
		/// </summary>
		public AsyncCommand CheckOrderCommand { get; private set; }

		/// <summary>
		/// Gets the command for taking photo.
		/// </summary>
		public AsyncCommand TakePhotoCommand { get; private set; }

		/// <summary>
		/// Gets the command for showing the read only order.
		/// </summary>
		public AsyncCommand ShowReadOnlyOrderCommand { get; private set; }

		/// <summary>
		/// Gets the user description for the command to show the photos related to this order.
		/// </summary>
		public abstract string ShowPhotosDescription { get; }

		/// <summary>
		/// Gets the user description for the command to check this order.
		/// </summary>
		public abstract string CheckOrderDescription { get; }

		/// <summary>
		/// Gets the user description for the command to take a photo of the patient.
		/// </summary>
		public abstract string TakePhotoDescription { get; }

		/// <summary>
		/// Gets the ID of the template that shows the current answers of the patient.
		/// </summary>
		protected abstract HiXObjectReference AnswerOverviewTemplateId { get; }

		/// <summary>
		/// Gets the global action ID for taking a photo for this order.
		/// </summary>
		protected abstract HiXObjectReference TakePhotoGlobalActionId { get; }

		/// <summary>
		/// Gets the global action ID for marking the order as checked.
		/// </summary>
		protected abstract HiXObjectReference CheckGlobalActionId { get; }

		/// <summary>
		/// Gets the patient from the patient authorization service.
		/// </summary>
		protected IPatientInfo Patient => ServiceLocator.Default.GetService<IPatientAuthorizationService>().Patient;

		/// <summary>
		/// Initializes a new instance of <see cref="OrderDetailBaseViewModel" />.
		/// </summary>
		/// <param name="order">The order for which patient information needs to be given.</param>
		protected OrderDetailBaseViewModel(IOrder order)
		{
			// The cast throws InvalidCastException for any IOrder that is not a ReadOnlyOrder, and
			// a null order becomes a null Order that the commands later dereference.
			Order = (ReadOnlyOrder) order;

			// Commands must exist before a derived constructor sets CanCheckOrder or CanTakePhoto,
			// because those setters call InvalidateCanExecute on them.
			InitializeCommands();
		}

		/// <inheritdoc />
		protected override async Task InitializeDataAsync()
		{
			AnswerOverviewTemplateTarget = await ActionLink.ExecuteAsync<IViewViewModelPair>("AnswerSet/GetPatientStatusViewForTemplateId",
				AnswerOverviewTemplateId, Order.ObjectId);

			// The camera check runs after the template target is loaded, so the photo command
			// stays disabled until both awaits finish.
			CanTakePhoto = await CanTakePhotoAsync();
		}

		/// <summary>
		/// Initializes the commands.
		/// </summary>
		protected void InitializeCommands()
		{
			ShowReadOnlyOrderCommand = new AsyncCommand(_ => ShowReadOnlyOrderAsync().WithActivityIndicatorAsync(this));

			ShowPhotosCommand = new AsyncCommand(_ => ShowPhotosAsync().WithActivityIndicatorAsync(this));

			CheckOrderCommand = new AsyncCommand(_ => CheckOrderAsync().WithActivityIndicatorAsync(this),
				_ => CanCheckOrder);

			TakePhotoCommand = new AsyncCommand(_ => TakePhotoAsync().WithActivityIndicatorAsync(this),
				_ => CanTakePhoto);
		}

		private Task ShowReadOnlyOrderAsync()
		{
			return ActionLink.ExecuteAsync("Order/ShowReadOnlyOrderView", Order.ObjectId, Patient, false, false);
		}

		private Task ShowPhotosAsync()
		{
			return ActionLink.ExecuteAsync("Multimedia/GetDocuments", Patient, Order.ObjectId);
		}

		private async Task CheckOrderAsync()
		{
			// The current local time is sent as the action time, and null is passed for the second
			// argument.
			IOrder resultOrder = await ActionLink.ExecuteAsync<IOrder>("Order/DoGlobalActionAsync",
				Order.ObjectId, null, DateTime.Now, CheckGlobalActionId, Patient);

			// A null result or an order that is not completed leaves the answer overview as it is.
			if (ShouldRefresh(resultOrder))
			{
				await RefreshAsync();
			}
		}

		/// <summary>
		/// Determines whether the patient can be photographed.
		/// </summary>
		/// <returns>Whether the patient can be photographed.</returns>
		protected virtual async Task<bool> CanTakePhotoAsync()
		{
			// A null camera service from the locator would throw here.
			ICameraService camera = ServiceLocator.Default.GetService<ICameraService>();

			return await camera.IsCameraAvailableAsync();
		}

		private Task TakePhotoAsync()
		{
			return ActionLink.ExecuteAsync("Order/DoGlobalActionAsync", Order.ObjectId, null, DateTime.Now, TakePhotoGlobalActionId, Patient);
		}

		private static bool ShouldRefresh(IOrder resultOrder)
		{
			// This code assumes that the global action always leads to a completion of the Order
			// This should be checked after successfully executing the global action
			return resultOrder?.IsCompleted == true;
		}

		private async Task RefreshAsync()
		{
			// Only the answer overview view model is refreshed, not Order itself; this throws if
			// the template target is still null.
			if (AnswerOverviewTemplateTarget.ViewModel is ISupportsRefresh supportsRefresh)
			{
				await supportsRefresh.RefreshAsync();
			}
		}
	}
}
