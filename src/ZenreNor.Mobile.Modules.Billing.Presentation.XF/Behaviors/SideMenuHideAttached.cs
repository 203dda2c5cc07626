/*
 * Attached property that runs a TabularListView's HideSideMenuCommand, with a null parameter,
 * whenever its bound SelectedItem value changes. Get and Set are the usual accessors used by XAML
 * and bindings. Only TabularListView hosts are accepted.
 */
using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using Xamarin.Forms;
using System;

namespace ZenreNor.Mobile.Modules.Billing.Presentation.XF.Behaviors
{
    public class SideMenuHideAttached
    {
        /// <summary>
        /// Binds two-way with a null default; the change callback fires only when the stored value
        /// actually differs, so setting the same item again does not run the command.
        /// </summary>
        public static readonly BindableProperty SelectedItemProperty =
            BindableProperty.CreateAttached("SelectedItem", typeof(object), typeof(SideMenuHideAttached), null, BindingMode.TwoWay, propertyChanged: SelectedItemChanged);

        public static object GetSelectedItem(BindableObject obj)
        {
            return obj.GetValue(SelectedItemProperty);
        }

        public static void SetSelectedItem(BindableObject obj, object value)
        {
            obj.SetValue(SelectedItemProperty, value);
        }

        private static void SelectedItemChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is TabularListView tabularListView)
            {
                tabularListView.HideSideMenuCommand.Execute(null);
            }
            else
            {
                // Raised when the value changes, not when the property is attached, on any element
                // other than TabularListView.
                throw new NotSupportedException();
            }
        }
    }
}
