using System.Windows.Input;
using Xamarin.Forms;

namespace ZenreNor.Mobile.Core.XF.Presentation.Controls.Filtering
{
    /// <summary>
    /// A button of the filter bar: the button that shows all filters, or a primary filter. Its
    /// icon follows whether a filter is active.
    /// </summary>
    public class PrimaryFilter : BindableObject
    {
        /// <summary>
        /// The backing store for <see cref="Title"/>.
        /// </summary>
        public static readonly BindableProperty TitleProperty =
            BindableProperty.Create(nameof(Title), typeof(string), typeof(PrimaryFilter), null);

        /// <summary>
        /// The backing store for <see cref="ActiveIcon"/>.
        /// </summary>
        public static readonly BindableProperty ActiveIconProperty =
            BindableProperty.Create(nameof(ActiveIcon), typeof(string), typeof(PrimaryFilter), null);

        /// <summary>
        /// The backing store for <see cref="InactiveIcon"/>.
        /// </summary>
        public static readonly BindableProperty InactiveIconProperty =
            BindableProperty.Create(nameof(InactiveIcon), typeof(string), typeof(PrimaryFilter), null);

        /// <summary>
        /// The backing store for <see cref="IsMainFilterButton"/>.
        /// </summary>
        public static readonly BindableProperty IsMainFilterButtonProperty =
            BindableProperty.Create(nameof(IsMainFilterButton), typeof(bool), typeof(PrimaryFilter), false);

        /// <summary>
        /// The backing store for <see cref="Command"/>.
        /// </summary>
        public static readonly BindableProperty CommandProperty =
            BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(PrimaryFilter), null);

        /// <summary>
        /// The backing store for <see cref="IsVisible"/>.
        /// </summary>
        public static readonly BindableProperty IsVisibleProperty =
            BindableProperty.Create(nameof(IsVisible), typeof(bool), typeof(PrimaryFilter), true);

        /// <summary>
        /// The backing store for <see cref="IsAnyFilterActive"/>.
        /// </summary>
        public static readonly BindableProperty IsAnyFilterActiveProperty =
            BindableProperty.Create(nameof(IsAnyFilterActive), typeof(bool), typeof(PrimaryFilter), false);

        /// <summary>
        /// Gets or sets the text of the button.
        /// </summary>
        public string Title
        {
            get => (string)GetValue(TitleProperty);
            set => SetValue(TitleProperty, value);
        }

        /// <summary>
        /// Gets or sets the icon shown while a filter is active.
        /// </summary>
        public string ActiveIcon
        {
            get => (string)GetValue(ActiveIconProperty);
            set => SetValue(ActiveIconProperty, value);
        }

        /// <summary>
        /// Gets or sets the icon shown while no filter is active.
        /// </summary>
        public string InactiveIcon
        {
            get => (string)GetValue(InactiveIconProperty);
            set => SetValue(InactiveIconProperty, value);
        }

        /// <summary>
        /// Gets or sets whether this is the button that shows all filters.
        /// </summary>
        public bool IsMainFilterButton
        {
            get => (bool)GetValue(IsMainFilterButtonProperty);
            set => SetValue(IsMainFilterButtonProperty, value);
        }

        /// <summary>
        /// Gets or sets the command executed when the button is pressed.
        /// </summary>
        public ICommand Command
        {
            get => (ICommand)GetValue(CommandProperty);
            set => SetValue(CommandProperty, value);
        }

        /// <summary>
        /// Gets or sets whether the button is shown.
        /// </summary>
        public bool IsVisible
        {
            get => (bool)GetValue(IsVisibleProperty);
            set => SetValue(IsVisibleProperty, value);
        }

        /// <summary>
        /// Gets or sets whether a filter of the button is active.
        /// </summary>
        public bool IsAnyFilterActive
        {
            get => (bool)GetValue(IsAnyFilterActiveProperty);
            set => SetValue(IsAnyFilterActiveProperty, value);
        }
    }
}
