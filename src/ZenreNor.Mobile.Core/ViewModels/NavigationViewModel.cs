using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Mvvm;

using System;
using System.Windows.Input;

namespace ZenreNor.Mobile.Core.ViewModels
{
	/// <summary>
	/// View model for navigation-views that acts as a container for content.
	/// 
	/// To be used with <see cref="T:ZenreNor.Patient.Mobile.UI.NavigationPresenter"/>
	/// </summary>
	public class NavigationViewModel : ViewModel, INavigationViewModel
	{
		private bool _canClose;

		/// <summary>
		/// The title that is set by opening this <see cref="NavigationViewModel"/>
		/// </summary>
		public string Title { get; }

		public ICommand CloseRequestedCommand { get; }

		/// <summary>
		/// The view model only raises this event; closing is left to the subscriber.
		/// </summary>
		public event EventHandler CloseRequestedEvent;

		/// <summary>
		/// Indicator whether the view is closed on button click
		/// </summary>
		public bool CanClose
		{
			get { return _canClose; }
			set
			{
				_canClose = value;
				// Raised on every set, even when the value is unchanged.
				RaisePropertyChanged("CanClose");
			}
		}

		public NavigationViewModel()
		{
			// The command ignores its parameter and never reports itself as unable to run.
			CloseRequestedCommand = new Command(obj => CloseRequested());
		}

		public NavigationViewModel(string title) : this()
		{
			Title = title;
		}

		private void CloseRequested()
		{
			CloseRequestedEvent?.Invoke(this, EventArgs.Empty);
		}
	}
}
