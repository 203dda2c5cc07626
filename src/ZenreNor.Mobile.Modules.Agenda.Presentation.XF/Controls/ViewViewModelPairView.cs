using Xamarin.Forms;
using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Agenda.Presentation.XF.Controls
{
    /// <summary>
    /// Shows the view of a view-view model pair inside another view (a tab of a tab view): the view gets its view
    /// model as binding context, and the view model is initialized.
    /// </summary>
    public class ViewViewModelPairView : ContentView
    {
        /// <summary>
        /// Bindable property of <see cref="Pair"/>.
        /// </summary>
        public static readonly BindableProperty PairProperty =
            BindableProperty.Create(nameof(Pair), typeof(IViewViewModelPair), typeof(ViewViewModelPairView), null, BindingMode.OneWay,
                propertyChanged: (bindable, oldValue, newValue) => ((ViewViewModelPairView)bindable).Show((IViewViewModelPair)newValue));

        /// <summary>
        /// The pair whose view is shown.
        /// </summary>
        public IViewViewModelPair Pair
        {
            get => (IViewViewModelPair)GetValue(PairProperty);
            set => SetValue(PairProperty, value);
        }

        private async void Show(IViewViewModelPair pair)
        {
            if (pair == null)
            {
                Content = null;
                return;
            }

            var view = (View)pair.View;
            view.BindingContext = pair.ViewModel;
            Content = view;
            await pair.InitializeViewModelAsync();
        }
    }
}
