using System;
using System.Linq;
using Xamarin.Forms;

namespace ZenreNor.Mobile.Core.XF.Presentation.Controls
{
    /// <summary>
    /// A <see cref="DatePicker"/> whose date can be empty. While <see cref="Date"/> is null the
    /// picker shows <see cref="PlaceHolder"/>; a date picked by the user is written to <see cref="Date"/>.
    /// </summary>
    public class EmptyDatePicker : DatePicker
    {
        /// <summary>
        /// The backing store for <see cref="Date"/>.
        /// </summary>
        public new static readonly BindableProperty DateProperty =
            BindableProperty.Create(nameof(Date), typeof(DateTime?), typeof(EmptyDatePicker), null, BindingMode.TwoWay,
                propertyChanged: (b, o, n) => ((EmptyDatePicker)b).UpdateDate());

        /// <summary>
        /// The backing store for <see cref="PlaceHolder"/>.
        /// </summary>
        public static readonly BindableProperty PlaceHolderProperty =
            BindableProperty.Create(nameof(PlaceHolder), typeof(string), typeof(EmptyDatePicker), string.Empty,
                propertyChanged: (b, o, n) => ((EmptyDatePicker)b).UpdateDate());

        private readonly string _format;
        private bool _isUpdatingDate;

        /// <summary>
        /// Initializes a new instance of the <see cref="EmptyDatePicker"/> class, showing the placeholder.
        /// </summary>
        public EmptyDatePicker()
        {
            _format = Format;
            DateSelected += OnDateSelected;
            UpdateDate();
        }

        /// <summary>
        /// Gets or sets the date, or null when no date is chosen.
        /// </summary>
        public new DateTime? Date
        {
            get => (DateTime?)GetValue(DateProperty);
            set => SetValue(DateProperty, value);
        }

        /// <summary>
        /// Gets or sets the text shown while there is no date.
        /// </summary>
        public string PlaceHolder
        {
            get => (string)GetValue(PlaceHolderProperty);
            set => SetValue(PlaceHolderProperty, value);
        }

        private void OnDateSelected(object sender, DateChangedEventArgs e)
        {
            if (!_isUpdatingDate)
            {
                Date = e.NewDate;
            }
        }

        private void UpdateDate()
        {
            _isUpdatingDate = true;
            try
            {
                if (Date.HasValue)
                {
                    base.Date = Date.Value;
                    Format = _format;
                }
                else
                {
                    Format = ToLiteralFormat(PlaceHolder);
                }
            }
            finally
            {
                _isUpdatingDate = false;
            }
        }

        /// <summary>
        /// A format that shows the text as it is: every character escaped, and an empty text as a space.
        /// </summary>
        internal static string ToLiteralFormat(string text)
        {
            return string.IsNullOrEmpty(text) ? "\\ " : string.Concat(text.Select(c => "\\" + c));
        }
    }
}
