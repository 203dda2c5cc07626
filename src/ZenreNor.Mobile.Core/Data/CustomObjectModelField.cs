namespace ZenreNor.Mobile.Core.Data {
	using ZenreNor.Mobile.Core.Services.Interface;
	using ZenreNor.PlatformServices.Client;
	using ZenreNor.PlatformServices.Shared.Protocol;

	using System;
	using System.Diagnostics;
	using System.Globalization;
	using System.Linq;
	using System.Threading.Tasks;

	/// <summary>
	/// Implementation of <see cref="ObjectModelField"/> of an object.
	/// </summary>
	/// <typeparam name="TValue">The type of the value held by this field.</typeparam>
	[DebuggerDisplay("Field {" + nameof(FieldName) + ",nq}: {" + nameof(DisplayValue) + "}")]
	public abstract partial class CustomObjectModelField<TValue> : Notifier, IObjectModelField, ICanBeValidated, ICanMakeEditable, ISupportsValidation, IInternalObjectModelField {

		private bool _isDirty;
		private TValue _value;
		private ValidationResults _validationResultsLocal;

		/// <summary>
		/// Initializes a new instance of the <see cref="CustomObjectModelField{TValue}" /> class.
		/// </summary>
		/// <param name="fieldName">The name of this field.</param>
		/// <param name="fieldType">Type of the field.</param>
		/// <param name="value">The value of the field.</param>
		protected CustomObjectModelField(string fieldName, ExchangeFieldValueType fieldType, TValue value) {
			this.FieldName = fieldName;
			this.FieldType = fieldType;
			// The original value is captured once and never changes, so later edits can be
			// compared against it.
			this._value = this.OriginalValue = value;
		}

		protected CultureExchangeFieldValueFormatter ValueFormatter { get; } = new CultureExchangeFieldValueFormatter(CultureInfo.CurrentCulture);

		public TValue OriginalValue { get; }

		public bool IsDirty {
			get { return this._isDirty; }
			private set {
				this._isDirty = value;
				this.RaisePropertyChanged(nameof(this.IsDirty));
			}
		}

		public TValue Value {
			get {
				return this._value;
			}
			set {
				// Fields start read-only unless forced editable or a subclass overrides
				// IsReadOnly, so assignment throws until then.
				if (this.IsReadOnly) {
					throw new InvalidOperationException($"Cannot update value on read-only field '{this.FieldName}'");
				}

				// Change is detected by reference identity: an equal but distinct object still
				// marks the field dirty, and assigning the same instance does not. Value types,
				// boxed ones too, are compared by value.
				bool valueChanged = this._value is ValueType
					? !Equals(this._value, value)
					: !ReferenceEquals(this._value, value);
				this._value = value;
				if (valueChanged) {
					this.IsDirty = true;
				}
				// Notifications are raised even when the value did not change.
				this.RaisePropertyChanged(nameof(Value));
				this.RaisePropertyChanged(nameof(DisplayValue));
				this.RaisePropertyChanged(nameof(ValidationResults));
			}
		}

		public virtual string DisplayValue {
			get {
				// Formats with the culture current when the field was created, not at display
				// time.
				return this.ValueFormatter.Format(new ExchangeFieldValue(this.FieldType, Value));
			}
		}

		/// <summary>
		/// Gets the name of the field.
		/// </summary>
		public string FieldName { get; private set; }

		/// <summary>
		/// Gets the type of the field.
		/// </summary>
		public ExchangeFieldValueType FieldType { get; private set; }

		/// <summary>
		/// Gets a value indicating whether the data represented by this instance is a read-only value.
		/// </summary>
		/// <returns>
		/// <c>true</c> if the data is a read-only value; otherwise, <c>false</c>.
		/// </returns>
		public virtual bool IsReadOnly => !this.IsForcedEditable;

		object IObjectModelField.OriginalValue { get { return this.OriginalValue; } }

		object IObjectModelField.Value {
			get { return this.Value; }
			// The cast throws when the value is not a TValue; null also throws for non-nullable
			// value types.
			set { this.Value = (TValue) value; }
		}

		/// <summary>
		/// Gets a value indicating whether the field is required to a have a value.
		/// <c>null</c> if it cannot be determined whether or not the field is required.
		/// </summary>
		/// <value>
		/// <c>true</c> if the field is required to have a value, <c>false</c> otherwise.
		/// </value>
		public abstract bool? IsRequired { get; }

		public abstract string Tooltip { get; }

		/// <summary>
		/// Gets or sets a value indicating whether this field is a Flex field.
		/// Flex fields are fields which are optional by definition in the schema. Although, they may still be marked as required in the model.
		/// These fields may be processed differently than regular or required fields.
		/// </summary>
		/// <value>
		/// <c>true</c> if this field is a flex field, <c>false</c> otherwise.
		/// </value>
		public bool IsFlexField { get; set; }

		/// <summary>
		/// Gets a value indicating whether the model has been forced to be editable. Used to problematic properties.
		/// </summary>
		/// <value>
		/// <c>true</c> if the model has been forced to be editable; otherwise, <c>false</c>.
		/// </value>
		protected bool IsForcedEditable { get; private set; }

		ValidationResults ICanBeValidated.ValidationResults {
			get {
				// A dirty field reports no server validation results, since server results no longer
				// describe the edited value; local validation results take precedence over the
				// server's.
				return this._validationResultsLocal ?? (this.IsDirty ? null : this.ValidationResults);
			}
		}

		/// <summary>Gets the validation results of the field.</summary>
		protected virtual ValidationResults ValidationResults { get; }

		/// <summary>
		/// Gets or sets the service caller that is used to load this field's possible values.
		/// </summary>
		/// <value>
		/// The service caller that is used to load this field's possible values, or <c>null</c> if no lookup service
		/// caller is set.
		/// </value>
		public IServiceCaller LookupServiceCaller { get; set; }

		/// <summary>
		/// Gets or sets the lookup field path.
		/// </summary>
		/// <value>
		/// The lookup field path.
		/// </value>
		public string LookupFieldPath { get; set; }

		public bool AutoExecuteServiceCaller { get; set; }

		internal IObjectModel Parent { get; set; }

		IObjectModel IInternalObjectModelField.Parent {
			get { return this.Parent; }
			set { this.Parent = value; }
		}

		internal string ServerFieldPath { get; set; }

		string IInternalObjectModelField.ServerFieldPath {
			get { return this.ServerFieldPath; }
			set { this.ServerFieldPath = value; }
		}

		/// <summary>
		/// Reading this property always throws.
		/// </summary>
		public bool ContainsError { get { throw new Exception(); } }

		void ICanMakeEditable.MakeEditable() {
			this.IsForcedEditable = true;
			this.RaisePropertyChanged(nameof(this.IsReadOnly));
		}

		Task<ValidationResult> ISupportsValidation.ValidateAsync() {
			// Clearing first means a field that becomes read-only or optional drops its earlier
			// error.
			this._validationResultsLocal = null;

			// Read-only fields are never checked, and a null IsRequired counts as not required.
			if (!this.IsReadOnly && IsRequired == true && !this.MeetsRequiredValue()) {
				var resourceService = ServiceLocator.Default.GetService<IResourceService>();
				var emptyError = new ExchangeValidationResult(ExchangeValidationResult.SeverityLevel.Error, resourceService.GetResource("Errors", "FieldIsRequired"));
				this._validationResultsLocal = new ValidationResults(Enumerable.Repeat(emptyError, 1));
				this.RaisePropertyChanged(nameof(this.ValidationResults));
				return Task.FromResult(ValidationResult.CreateError(string.Format(CultureInfo.CurrentCulture, resourceService.GetResource("Errors", "FieldIsRequiredButHasNoValue"), this.FieldName)));
			}
			// An empty result set is stored rather than null, so it overrides the server results
			// shown for this field.
			this._validationResultsLocal = new ValidationResults(Enumerable.Empty<ExchangeValidationResult>());
			this.RaisePropertyChanged(nameof(this.ValidationResults));
			return Task.FromResult(ValidationResult.CreateValid());
		}

		/// <summary>
		/// Gets a value in an HiX streamable form.
		/// </summary>
		/// <returns>The value in a HiX streamable form.</returns>
		public virtual object GetStreamableValue() {
			return this.Value;
		}
	}
}
