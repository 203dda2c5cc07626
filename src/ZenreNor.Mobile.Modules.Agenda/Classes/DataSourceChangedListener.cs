using System;
using System.ComponentModel;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Agenda.Classes
{
    /// <summary>
    /// Calls an action each time the data source of a view model's data provider changes, also after the view
    /// model has been given another data provider. Disposing stops the listening.
    /// </summary>
    internal sealed class DataSourceChangedListener : IDisposable
    {
        private readonly ViewModel _viewModel;
        private readonly Action _onDataSourceChanged;
        private DataProvider _dataProvider;

        /// <summary>
        /// Starts listening to the data provider of <paramref name="viewModel"/>.
        /// </summary>
        public DataSourceChangedListener(ViewModel viewModel, Action onDataSourceChanged)
        {
            _viewModel = viewModel;
            _onDataSourceChanged = onDataSourceChanged;
            _viewModel.PropertyChanged += OnViewModelPropertyChanged;
            Listen(_viewModel.DataProvider);
        }

        private void OnViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(ViewModel.DataProvider))
            {
                Listen(_viewModel.DataProvider);
                _onDataSourceChanged();
            }
        }

        private void OnDataProviderPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(DataProvider.DataSource))
            {
                _onDataSourceChanged();
            }
        }

        private void Listen(DataProvider dataProvider)
        {
            if (_dataProvider != null)
            {
                _dataProvider.PropertyChanged -= OnDataProviderPropertyChanged;
            }

            _dataProvider = dataProvider;

            if (_dataProvider != null)
            {
                _dataProvider.PropertyChanged += OnDataProviderPropertyChanged;
            }
        }

        /// <summary>
        /// Stops listening to the view model and its data provider.
        /// </summary>
        public void Dispose()
        {
            _viewModel.PropertyChanged -= OnViewModelPropertyChanged;
            Listen(null);
        }
    }
}
