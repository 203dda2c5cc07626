/*
 * A list view with a bindable long-press command and command parameter. ExecuteLongPressCommand is
 * public so that whatever detects the long press can run the bound command with the bound
 * parameter.
 */
using System.Windows.Input;
using Xamarin.Forms;

namespace ZenreNor.Mobile.Core.XF.Presentation.Controls
{
    public class LongPressListView : ListView
    {
        public static readonly BindableProperty LongPressCommandProperty =
            BindableProperty.Create(nameof(LongPressCommand), typeof(ICommand), typeof(LongPressListView), null,
                Xamarin.Forms.BindingMode.OneWay);

        public static readonly BindableProperty LongPressCommandParameterProperty = BindableProperty.Create(
            nameof(LongPressCommandParameter),
            typeof(object),
            typeof(LongPressListView),
            null,
            Xamarin.Forms.BindingMode.OneWay);

        public ICommand LongPressCommand
        {
            get => (ICommand)GetValue(LongPressCommandProperty);
            set => SetValue(LongPressCommandProperty, value);
        }

        public object LongPressCommandParameter
        {
            get => GetValue(LongPressCommandParameterProperty);
            set => SetValue(LongPressCommandParameterProperty, value);
        }

        /// <summary>
        /// Does nothing when no command is bound or when CanExecute returns false. The same current
        /// parameter value is passed to CanExecute and to Execute.
        /// </summary>
        public void ExecuteLongPressCommand()
        {
            if (LongPressCommand != null && LongPressCommand.CanExecute(LongPressCommandParameter))
            {
                LongPressCommand.Execute(LongPressCommandParameter);
            }
        }
    }
}
