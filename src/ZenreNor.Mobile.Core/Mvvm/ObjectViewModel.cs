using System;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Core.Mvvm
{
	/// <summary>
	///     Defines a base class for all <see cref="IViewModel" /> instances that can deal with business objects.
	/// </summary>
	/// <typeparam name="TModel"> The model type of the <see cref="IObjectModel" />. </typeparam>
	public abstract class ObjectViewModel<TModel> : ViewModel, IObjectViewModel where TModel : IObjectModel
	{
		private TModel _currentObject;

		/// <summary>
		///     Initialize a new instance of <see cref="ObjectViewModel{TModel}" />.
		/// </summary>
		public ObjectViewModel()
		{
		}

		/// <summary>
		///     Initialize a new instance of <see cref="ObjectViewModel{TModel}" />.
		/// </summary>
		/// <param name="currentObject">
		///     The initial value of <see cref="CurrentObject" /> .
		/// </param>
		public ObjectViewModel(TModel currentObject)
		{
			// A null argument skips the setter, so no change notification is raised and
			// CurrentObject keeps its default.
			if (currentObject != null) CurrentObject = currentObject;
		}

		/// <summary>
		///     Gets the <see cref="IObjectModel" /> instance that this <see cref="IViewModel" /> wraps.
		/// </summary>
		public virtual TModel CurrentObject
		{
			get { return _currentObject; }
			protected set
			{
				// No equality check: assigning the same instance still raises PropertyChanged.
				_currentObject = value;

				// Raise event to notify the view.
				RaisePropertyChanged(nameof(CurrentObject));
			}
		}

		/// <summary>
		///     Asynchronously commits the changes in the <see cref="CurrentObject" /> (and associated models).
		/// </summary>
		/// <param name="e">
		///     The arguments that are going to be supplied to the <see cref="INavigationService.CurrentModeCommitted" /> callback.
		/// </param>
		/// <remarks>
		///     <strong>Note:</strong> No need to check whether the <see cref="IObjectModel" /> supports initialization, because
		///     the <see cref="ViewModel" /> class already checks for the initialization state and will prevent a call to this
		///     method if the model is not initialized.
		/// </remarks>
		protected override async Task CommitAsync(CommitViewModelEventArgs e)
		{
			try
			{
				// CurrentObject is not null-checked here; a null model throws inside the try and
				// is reported as a commit error.
				await CurrentObject.CommitChangesAsync();
			}
			catch (Exception ex)
			{
				// Setting Cancel tells the caller the commit did not happen; the exception is not
				// rethrown, so the alert is the only report of the failure.
				e.Cancel = true;

				// Display alert

				await NavigationService.DisplayAlertAsync(ResourceService.GetResource("Application", "CommitError"),
					ex.Message);
			}
		}

		/// <summary>
		///     Asynchronously validates the changes in <see cref="CurrentObject" />.
		/// </summary>
		/// <remarks>
		///     <strong>Note:</strong> No need to check whether the
		///     <see cref="IObjectModel" /> supports initialization, because the <see cref="ViewModel" /> class already checks for
		///     the
		///     initialization state and will prevent a call to this method if the model is not initialized.
		/// </remarks>
		protected override Task<ValidationResult> ValidateAsync()
		{
			// Models without ISupportsValidation fall back to the base validation instead of
			// failing.
			var validatableModel = CurrentObject as ISupportsValidation;
			if (validatableModel != null) return validatableModel.ValidateAsync();

			return base.ValidateAsync();
		}

		/// <summary>Post the item from the viewmodel for logging by the see logging service.</summary>
		protected override Task PostSeeLogItemAsync()
		{
			// The service is resolved on every call; if no ISeeLoggingService is registered, the
			// call below fails only when an object id is present.
			ISeeLoggingService seeLoggingService = ServiceLocator.Default.GetService<ISeeLoggingService>();

			//log the object that the viewmodel is responsible for.
			if (CurrentObject?.ObjectId != null)
				return seeLoggingService.LogObjectAsync(ActionExecutingContext, CurrentObject.ObjectId);

			//could not get an object from the viewmodel.
			return base.PostSeeLogItemAsync();
		}

		#region IObjectViewModel Members

		/// <summary>
		/// Explicit implementation exposes the typed model through the non-generic interface so
		/// callers need not know TModel.
		/// </summary>
		IObjectModel IObjectViewModel.CurrentObject => CurrentObject;

		#endregion
	}
}
