namespace ZenreNor.Mobile.Core.XF.Presentation.Controls
{
    using System;
    using System.Globalization;
    using System.Text.RegularExpressions;
    using ZenreNor.Mobile.Core.XF.Presentation.Controls.Utils;
    using Xamarin.Forms;

    /// <summary>
    /// Represents a numeric only <see cref="Entry"/>.
    /// </summary>
    /// <seealso cref="Entry" />
    public sealed class NumericEntry : Entry
    {
        #region Bindable properties

        /// <summary>
        /// The <see cref="Value" /> bindable property.
        /// </summary>
        public static readonly BindableProperty ValueProperty =
            BindableProperty.Create(
                nameof(Value),
                typeof(double?),
                typeof(NumericEntry),
                defaultValue: default(double?),
                defaultBindingMode: BindingMode.TwoWay,
                propertyChanged: (b, o, n) => ((NumericEntry)b).OnValueChanged());

        /// <summary>
        /// The <see cref="NumberOfDecimals"/> bindable property.
        /// </summary>
        public static readonly BindableProperty NumberOfDecimalsProperty =
            BindableProperty.Create(
                nameof(NumberOfDecimals),
                typeof(int),
                typeof(NumericEntry),
                0,
                BindingMode.TwoWay,
                propertyChanged: (b, o, n) => ((NumericEntry)b).SyncTextWithValue());

        /// <summary>
        /// The <see cref="ClearValueOnFocused"/> bindable property.
        /// </summary>
        public static readonly BindableProperty ClearValueOnFocusedProperty =
            BindableProperty.Create(
                nameof(ClearValueOnFocused),
                typeof(bool),
                typeof(NumericEntry),
                false,
                BindingMode.TwoWay);

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="NumericEntry"/> class.
        /// </summary>
        public NumericEntry()
        {
            // OnTextChanged throws unless the keyboard stays numeric, so this must be set before
            // any text arrives.
            this.Keyboard = Keyboard.Numeric;
            this.TextChanged += this.OnTextChanged;
            this.Focused += this.OnFocused;
        }

        /// <summary>
        /// Occurs when the value changed
        /// </summary>
        public event EventHandler<EventArgs> ValueChanged;

        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        /// <value>
        /// The value.
        /// </value>
        public double? Value
        {
            get => (double?)this.GetValue(ValueProperty);
            set => this.SetValue(ValueProperty, value);
        }

        /// <summary>
        /// Called when <see cref="Value"/> changed.
        /// </summary>
        private void OnValueChanged()
        {
            // Raised before the text is synced, so a handler that reacts to a Value set from code
            // still sees the old Text.
            ValueChanged?.Invoke(this, new EventArgs());

            // Text that already parses to the new value is left alone, so input such as "1.50"
            // typed for 1.5 is not reformatted while the user is typing.
            if (this.IsTextSyncedWithValue() == false)
            {
                this.SyncTextWithValue();
            }
        }

        /// <summary>
        /// Gets or sets the number of decimals.
        /// </summary>
        /// <value>
        /// The number of decimals.
        /// </value>
        public int NumberOfDecimals
        {
            get => (int)this.GetValue(NumberOfDecimalsProperty);
            set => this.SetValue(NumberOfDecimalsProperty, value);
        }

        /// <summary>
        /// Syncs the text with value.
        /// </summary>
        private void SyncTextWithValue()
        {
            try
            {
                // Detached so that writing Text here does not re-enter OnTextChanged and parse
                // Value again; the finally block reattaches it even if formatting throws.
                this.TextChanged -= this.OnTextChanged;

                if (this.Value != null)
                {
                    // With NumberOfDecimals 2, a value of 3.14159 becomes "3.14". A negative count
                    // uses the general format with no fixed decimals.
                    this.Text = this.NumberOfDecimals >= 0
                                    ? this.Value.Value.ToString($"F{this.NumberOfDecimals}", CultureInfo.CurrentCulture)
                                    : this.Value.Value.ToString(CultureInfo.CurrentCulture);
                }
                else
                {
                    this.Text = string.Empty;
                }
            }
            finally
            {
                this.TextChanged += this.OnTextChanged;
            }
        }

        /// <summary>
        /// Determines whether the text is synced with the value.
        /// </summary>
        /// <returns>
        ///   <c>true</c> if the text is synced with the value; otherwise, <c>false</c>.
        /// </returns>
        private bool IsTextSyncedWithValue()
        {
            if (this.Value == null && string.IsNullOrEmpty(this.Text))
            {
                return true;
            }

            // Text that does not parse, such as "-" alone, counts as out of sync and is rewritten
            // from Value.
            if (double.TryParse(this.Text, out var result))
            {
                return result == this.Value;
            }

            return false;
        }

        /// <summary>
        /// Gets or sets a value indicating whether value is cleared when entry is focused.
        /// </summary>
        /// <value>
        ///   <c>true</c> if [clear value on focused]; otherwise, <c>false</c>.
        /// </value>
        public bool ClearValueOnFocused
        {
            get => (bool)this.GetValue(ClearValueOnFocusedProperty);
            set => this.SetValue(ClearValueOnFocusedProperty, value);
        }

        /// <summary>
        /// Gets the text number of decimals.
        /// </summary>
        /// <value>
        /// The text number of decimals.
        /// </value>
        private int TextNumberOfDecimals => Regex.Match(this.Text ?? string.Empty, @"(?<=[,.]).*").Value.Length;

        /// <summary>
        /// Gets a value indicating whether or not this instance its text contains [,.]
        /// </summary>
        private bool TextContainsSeparator => Regex.IsMatch(this.Text ?? string.Empty, @"[,.]");

        /// <summary>
        /// Gets the total separators.
        /// </summary>
        /// <value>
        /// The total separators
        /// </value>
        private int TotalSeparators => Regex.Matches(this.Text ?? string.Empty, @"[,.]").Count;

        /// <summary>
        /// Called when focused.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="FocusEventArgs"/> instance containing the event data.</param>
        private void OnFocused(object sender, FocusEventArgs e)
        {
            if (this.ClearValueOnFocused)
            {
                // Assigning empty text raises TextChanged, which sets Value to null, so the bound
                // value is cleared too.
                this.Text = string.Empty;
            }

            // Swapping the handlers makes the clear run only once per focus. OnUnfocused restores
            // the pair.
            this.Focused -= this.OnFocused;
            this.Unfocused += this.OnUnfocused;
        }

        /// <summary>
        /// Called when unfocused.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="FocusEventArgs"/> instance containing the event data.</param>
        private void OnUnfocused(object sender, FocusEventArgs e)
        {
            // Rewrites the typed text from Value on leaving, e.g. "2." becomes "2.00" with two
            // decimals.
            this.SyncTextWithValue();
            this.Focused += this.OnFocused;
            this.Unfocused -= this.OnUnfocused;
        }

        /// <summary>
        /// Called when the text changes.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="textChangedEventArgs">The <see cref="TextChangedEventArgs"/> instance containing the event data.</param>
        /// <exception cref="NotSupportedException">Only numeric keyboard allowed.</exception>
        private void OnTextChanged(object sender, TextChangedEventArgs textChangedEventArgs)
        {
            if (this.Keyboard != Keyboard.Numeric)
            {
                throw new NotSupportedException("Only numeric keyboard allowed.");
            }

            // When the text is rewritten, assigning it raises TextChanged again, and the checks
            // below run on the new text in that call.
            var coercedText = this.Text.CoerceNumberDecimalSeparator(out var changed);

            if (changed)
            {
                this.Text = coercedText;

                return;
            }

            // Drops the last character (or the separator, when only a single separator was
            // inserted) in three cases: a separator appears when no decimals are
            // allowed, there are more decimals than allowed, or a second separator is typed. For
            // example, with 2 decimals "1.234" becomes "1.23". The assignment raises TextChanged
            // again, which updates Value from the shortened text.
            if ((this.TextContainsSeparator && (this.NumberOfDecimals == 0 ||
                ((this.NumberOfDecimals > 0) && this.TextNumberOfDecimals > this.NumberOfDecimals))) ||
                this.TotalSeparators > 1)
            {
                this.Text = this.TotalSeparators == 1 &&
                            Regex.Replace(coercedText, @"[,.]", string.Empty) == Regex.Replace(textChangedEventArgs.OldTextValue ?? string.Empty, @"[,.]", string.Empty)
                                ? Regex.Replace(coercedText, @"[,.]", string.Empty)
                                : coercedText.Remove(coercedText.Length - 1);
            }
            else
            {
                // Only a leading sign and a decimal point are accepted, with no group separators,
                // exponent or spaces. Empty text fails to parse and sets Value to null.
                if (double.TryParse(this.Text, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, CultureInfo.CurrentCulture, out var result))
                {
                    this.Value = result;
                }
                else
                {
                    this.Value = null;
                }
            }
        }
    }
}
