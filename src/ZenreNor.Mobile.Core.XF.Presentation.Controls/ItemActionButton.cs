using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Services.Interface;
using Xamarin.Forms;

namespace ZenreNor.Mobile.Core.XF.Presentation.Controls
{
    /// <inheritdoc />
    /// <summary>
    /// Button that shows the available item actions in an action sheet.
    /// </summary>
    public class ItemActionButton : Button
    {
        #region Bindable properties

        /// <summary>
        /// Bindable property <see cref="Title"/>.
        /// </summary>
        public static readonly BindableProperty TitleProperty = BindableProperty.Create(nameof(Title), typeof(string), typeof(ItemActionButton));

        /// <summary>
        /// Bindable property <see cref="ItemActionsSource"/>.
        /// </summary>
        public static readonly BindableProperty ItemActionsSourceProperty = BindableProperty.Create(
            nameof(ItemActionsSource),
            typeof(IEnumerable<ItemAction>),
            typeof(ItemActionButton),
            null,
            propertyChanged: (b, o, n) => ((ItemActionButton)b).ItemActionsChanged());

        #endregion
        #region Properties

        /// <summary>
        /// Optional title for the action sheet.
        /// </summary>
        public string Title
        {
            get => (string)GetValue(TitleProperty);
            set => SetValue(TitleProperty, value);
        }

        /// <summary>
        /// List of Actions for the ActionSheetActions.
        /// </summary>
        public IEnumerable<ItemAction> ItemActionsSource
        {
            get => (IEnumerable<ItemAction>)GetValue(ItemActionsSourceProperty);
            set => SetValue(ItemActionsSourceProperty, value);
        }

        #endregion

        /// <summary>
        /// Runs on every change of ItemActionsSource. The list itself is read only when the button
        /// is tapped, so the new command never holds an old list.
        /// </summary>
        private void ItemActionsChanged()
        {
            if (Device.RuntimePlatform == Device.iOS)
            {
                Command = new AsyncCommand(ShowActionSheet);
            }
            else
            {
                // We do not want to show two ActionSheets,
                // Therefore we disable the command for all other platforms.
                Command = null;
                CommandParameter = null;
            }
        }

        /// <inheritdoc />
        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            OnPropertyChanged(BindingContextProperty.PropertyName);

            if (Device.RuntimePlatform == Device.iOS)
            {
                // Acts as the fallback parameter for actions that carry no Parameter of their own,
                // so those actions receive the item the button is bound to.
                CommandParameter = BindingContext;
            }
        }

        private Task ShowActionSheet(object obj)
        {
            var actionSheetItems = new List<ActionSheetItem>();
            // A null source opens no sheet. An empty source still opens one with no entries.
            if (ItemActionsSource == null)
            {
                return Task.CompletedTask;
            }
            foreach (var action in ItemActionsSource)
            {
                // An action's own Parameter takes priority. Otherwise the command parameter (the
                // binding context on iOS) is passed.
                actionSheetItems.Add(new ActionSheetItem(action.Text, null, action.Execute, action.CanExecute, false, action.Parameter ?? obj));
            }

            return ServiceLocator.Default.GetService<INavigationService>().ShowActionSheetAsync(Title, null, null, actionSheetItems, true);
        }
    }
}
