/*
 * Holds one notifying Title string for a screen that shows only a heading. The title comes from
 * the constructor.
 */
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Medication.ViewModels
{
    internal class NotSupportedViewModel : ViewModel
    {
        private string _title;

        public NotSupportedViewModel(string title)
        {
            _title = title;
        }

        public string Title
        {
            get => _title;
            set
            {
                _title = value;
                RaisePropertyChanged(nameof(Title));
            }
        }
    }
}
