/*
 * Holds one filter's fixed settings (field, operator, display field and flags), taken once through
 * the protected constructor, plus three observable values: the item source, the current selection
 * and the default selection. Their setters raise PropertyChanged so that listeners see each
 * change. Of the internal settings, only Id can be reassigned later.
 */
namespace ZenreNor.Mobile.Core.Filtering
{
    using System.ComponentModel;
    using System.Runtime.CompilerServices;

    /// <summary>Represents a Filter.</summary>
    public abstract class Filter : INotifyPropertyChanged
    {
        private object _itemsSource;
        private object _selectedObject;
        private object _defaultSelectedObject;

        protected Filter( string id, string title, object itemsSource, object displayField, string field, object selectedObject, object defaultSelectedObject, PlatformServices.Shared.Protocol.Filters.FilterOperator filterOperator, bool isPrimary, bool isRequired, bool save, bool showAsExtraRow )
        {
            Id = id;
            Title = title;
            // The public setters raise PropertyChanged here. No outside handler can be attached
            // yet, so only a derived override of OnPropertyChanged sees these calls, and it runs
            // before the derived constructor body.
            ItemsSource = itemsSource;
            DisplayField = displayField;
            Field = field;
            DefaultSelectedObject = defaultSelectedObject;
            SelectedObject = selectedObject;
            FilterOperator = filterOperator;
            IsPrimary = isPrimary;
            IsRequired = isRequired;
            ShowAsExtraRow = showAsExtraRow;
            Save = save;
        }

        internal string Title { get; }
        internal object DisplayField { get; }
        internal string Field { get; }
        internal PlatformServices.Shared.Protocol.Filters.FilterOperator FilterOperator { get; }
        internal bool IsPrimary { get; }
        internal bool IsRequired { get; }
        internal bool ShowAsExtraRow { get; }
        internal bool Save { get; }
        internal string Id { get; set; }

        public object ItemsSource
        {
            get { return _itemsSource; }

            set
            {
                _itemsSource = value;
                OnPropertyChanged( nameof( ItemsSource ) );
            }
        }

        public object SelectedObject
        {
            get { return _selectedObject; }

            set
            {
                // The event is raised on every assignment, even when the new value equals the old
                // one.
                _selectedObject = value;
                OnPropertyChanged( nameof( SelectedObject ) );
            }
        }

        public object DefaultSelectedObject
        {
            get { return _defaultSelectedObject; }

            set
            {
                _defaultSelectedObject = value;
                OnPropertyChanged( nameof( DefaultSelectedObject ) );
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged( [CallerMemberName] string propertyName = null )
        {
            // With no subscribers the event is null and nothing happens. Without an argument,
            // CallerMemberName fills in the calling member's name.
            PropertyChanged?.Invoke( this, new PropertyChangedEventArgs( propertyName ) );
        }
    }
}
