using ZenreNor.Mobile.Core.Mvvm;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System;

using Xamarin.Forms;

namespace ZenreNor.Mobile.Core.XF.Presentation.Controls.Internal
{
    /// <summary>
    /// Class representing a provider to provide a value source to the <see cref="TabularDataView"/> class.
    /// </summary>
    public class TabularValuesProvider : Notifier
    {
        private Func<IEnumerable> _retrieveValuesSourceFunc;

        /// <summary>
        /// Initializes a new instance of the <see cref="TabularValuesProvider"/> class.
        /// </summary>
        /// <param name="retrieveValuesSourceFunc">Retreiver of the values with which the source is populated.</param>
        public TabularValuesProvider(Func<IEnumerable> retrieveValuesSourceFunc)
        {
            // DataSource calls this on every read; a null result gives an empty list.
            _retrieveValuesSourceFunc = retrieveValuesSourceFunc;
        }
        
        /// <summary>
        /// Gets the datasource that is retrieved through <see cref="_retrieveValuesSourceFunc"/>.
        /// </summary>
        public IEnumerable DataSource => _retrieveValuesSourceFunc() ?? new List<object>();

        /// <summary>
        /// Sets the changed datasource and raises the <see cref="INotifyPropertyChanged.PropertyChanged"/> event.
        /// </summary>
        /// <param name="bindable">Decides datapolicy (ViewModel's behaviour).</param>
        public void RaiseDataSourceChanged(BindableObject bindable)
        {
            // && binds tighter than ||, so on iOS and Android the change is always raised.
            // Elsewhere it is raised only for a ViewModel context that is not refreshing.
            if (bindable.BindingContext is ViewModel vm && !vm.IsRefreshing || (Device.RuntimePlatform == Device.iOS ||
                Device.RuntimePlatform == Device.Android))
            {
                RaisePropertyChanged(nameof(DataSource));
                return;
            }

            if (Device.RuntimePlatform == Device.UWP && bindable is TabularDataView tab)
            {
                // Clearing first makes the reassignment a real change, so the template is applied
                // again. Other platforms do nothing while refreshing.
                tab.ControlTemplate = null;
                tab.ControlTemplate = (ControlTemplate)Xamarin.Forms.Application.Current.Resources["TabularDataViewControlTemplate"];
            }
        }
    }
}
