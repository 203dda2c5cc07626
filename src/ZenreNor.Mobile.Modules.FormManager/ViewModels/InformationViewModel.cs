using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.MacAllan;
using ZenreNor.Mobile.Core.Services.Interface;

namespace ZenreNor.Mobile.Modules.FormManager.ViewModels
{
    /// <summary>
    /// Represents the viewmodel for the InformationView view
    /// </summary>
    public class InformationViewModel : ViewModel
    {
        /// <summary>
        /// Starts empty rather than null, though the constructor overwrites it with whatever it is
        /// given.
        /// </summary>
        private string _information = string.Empty;
        private string _title;

                /// <summary>
        /// Gets or sets the Title
        /// </summary>
        public string Title
        {
            get { return _title; }

            set
            {
                _title = value;
                RaisePropertyChanged(nameof(Title));
            }
        }

        /// <summary>
        /// Gets or sets the Information
        /// </summary>
        public string Information
        {
            get { return _information; }

            set
            {
                _information = value;
                RaisePropertyChanged(nameof(Information));
            }
        }

        /// <summary>
        /// Neither argument is checked; null is stored as given. Both values go through the
        /// setters, so each raises its change notification.
        /// </summary>
        public InformationViewModel(string title, string information)
        {
            Title = title;
            Information = information;
        }
    }
}
