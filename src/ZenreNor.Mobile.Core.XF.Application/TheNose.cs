using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;

using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.MacAllan;
using ZenreNor.Mobile.Core.XF.Application.Views.Interfaces;
using ZenreNor.PlatformServices.Shared.Protocol;
using Xamarin.Essentials;
using Xamarin.Forms;
using ExchangeObject = ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject;
using ExchangeCollection = ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection;

namespace ZenreNor.Mobile.Core.XF.Application
{
	/// <summary>
	/// Object to compile all viewmodels and setting into a context for JQM forms.
	/// </summary>
	/// <remarks>
	/// Publish a viewmodel by attributing it with the <see cref="PublishedAttribute"/>
	/// and implementing <see cref="INotifyPropertyChanged"/> or by implementing <see cref="IPublishedPropertyContextProvider"/>.
	/// </remarks>
	internal sealed class TheNose : PublishedPropertyContextProvider, IDisposable
	{
		/// <summary> Backing field for <see cref="Instance"/>. </summary>
		private static TheNose _instance;
		
		/// <summary>
		/// Resolved from the service locator on every access. Both subscribe and unsubscribe are
		/// skipped when no messaging service is registered.
		/// </summary>
		private IMessagingService MessagingService => ServiceLocator.Default.GetOptionalService<IMessagingService>();
		
		/// <summary>
		/// Resolved once at construction, so Dispose detaches the same instance that the
		/// constructor attached to.
		/// </summary>
		private IPatientAuthorizationService AuthorizationService { get; } = ServiceLocator.Default.GetOptionalService<IPatientAuthorizationService>();

		/// <summary>
		/// A set of the currently actively visible ViewModels.
		/// </summary>
		private readonly List<IViewModel> _activeViewModels = new List<IViewModel>();

		private TheNose()
		{
			// With no messaging service, no views are tracked, and the context then holds only the
			// authorization provider.
			MessagingService?.Subscribe<ViewAppearingMessage>(this, msg => OnViewAppearing(msg.View));
			MessagingService?.Subscribe<ViewDisappearingMessage>(this, msg => OnViewDisappearing(msg.View));
			
			if (AuthorizationService != null)
			{
				AuthorizationService.IsAuthorizedChanged += IsAuthorizedChanged;
			}
		}

		protected override bool HasAccesToMainThread()
		{
			return MainThread.IsMainThread;
		}

		/// <summary>
		/// Any authorization change rebuilds the whole context. The work runs synchronously, so a
		/// completed task is returned.
		/// </summary>
		private Task IsAuthorizedChanged(object sender, AuthorizationChangedEventArgs e)
		{
			UpdateContext();

			return Task.CompletedTask;
		}

		public override IEnumerable<object> GetCollections()
		{
			// Exchange collections are converted, so callers receive only HiX references, with
			// native HiX ones first.
			return base.GetCollections<HiXCollectionReference>().Concat
			(
				base
					.GetCollections<ExchangeCollection>()
					.Select(coll => coll.ToHiXCollectionReference())
			);
		}

		public override IEnumerable<object> GetCollectionsByClassId(string classId, ExportToContextCategory category)
		{
			return base.GetCollectionsByClassId<HiXCollectionReference>(classId, category).Concat
			(
				base
					.GetCollectionsByClassId<ExchangeCollection>(classId, category)
					.Select(coll => coll.ToHiXCollectionReference())
			);
		}

		/// <summary>
		/// Patient dossiers become references with class id "PATIENT_PATIENT" and the dossier Id.
		/// </summary>
		public override IEnumerable<object> GetObjects()
		{
			return base.GetObjects<HiXObjectReference>().Concat
			(
				base
					.GetObjects<ExchangeObject>()
					.Select(obj => obj.ToHiXObjectReference())
			).Concat
			(
				base
					.GetObjects<IObjectModel>()
					.Select(obj => obj.ToHiXObjectReference())
			).Concat
			(
				base
					.GetObjects<IPatientDossier>()
					.Select(obj => new HiXObjectReference("PATIENT_PATIENT", obj.Id))
			);
		}

		public override IEnumerable<object> GetObjectsByClassId(string classId, ExportToContextCategory category)
		{
			// Filters the fully converted list, so converted exchange, object model and dossier
			// entries can also match.
			return GetObjects().OfType<HiXObjectReference>().Where(obj => obj.ClassId == classId);
		}

		/// <summary>
		/// Updates the context and publishes it.
		/// </summary>
		protected override void UpdateContext()
		{
			try
			{
				// Unsubscribe from everything before we clear (otherwise the constructor stuff will be removed too).
				DetachAndClearPropertyProviders();
				// Detaching must come first; clearing before it would leave handlers attached to
				// the old providers.
				ClearPropertyValues();

				// Constructor stuff:
				if (ServiceLocator.Default.GetOptionalService<IPatientAuthorizationService>() is INotifyPropertyChanged authorizationProvider)
				{
					AddPropertyProvider(authorizationProvider);
				}

				// On demand context stuff:
				_activeViewModels
					.Where(vm => vm != null)
					.Distinct()
					.OfType<INotifyPropertyChanged>()
					.ToList()
					.ForEach(provider => AddPropertyProvider(provider));

				// Publish
				UpdatePublishedPropertyValues();

				AttachPropertyProviders();

				OnContextUpdated();
			}
			catch (Exception ex)
			{
				// Only the message is logged. A failure after clearing leaves the context partly
				// rebuilt.
				ServiceLocator.Default.GetOptionalService<ILogService>()?.LogNotice("Error while updating context: " + ex.Message);
			}
		}

		private IEnumerable<IViewModel> GetViewModels(IView view)
		{
			// The iterator is lazy, so a view that isn't a BindableObject, or a non-IViewModel
			// binding context, throws when it is enumerated. A null context yields null.
			yield return (IViewModel)((BindableObject)view).BindingContext;
		}

		private void OnViewAppearing(IView view)
		{
			_activeViewModels.AddRange(GetViewModels(view));

			UpdateContext();
		}

		private void OnViewDisappearing(IView view)
		{
			var viewModels = this.GetViewModels(view).ToList();
			// Removes every occurrence, then rebuilds so removed models are no longer published.
			_activeViewModels.RemoveAll(vm => viewModels.Contains(vm));

			UpdateContext();
		}

		private void OnContextUpdated()
		{
		}

		/// <summary>
		/// Explicit implementation: callers must cast to IDisposable to release the subscriptions.
		/// </summary>
		void IDisposable.Dispose()
		{
			MessagingService?.Unsubscribe<ViewAppearingMessage>(this);
			MessagingService?.Unsubscribe<ViewDisappearingMessage>(this);
			
			if (AuthorizationService != null)
			{
				AuthorizationService.IsAuthorizedChanged -= IsAuthorizedChanged;
			}
		}

		/// <summary>
		/// Gets a singleton instance of <see cref="TheNose"/>.
		/// </summary>
		public static TheNose Instance => _instance ?? (_instance = new TheNose());
	}
}
