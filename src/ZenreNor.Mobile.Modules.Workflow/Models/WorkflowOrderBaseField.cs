namespace ZenreNor.Mobile.Modules.Workflow.Models
{
    using System;
    using System.Threading.Tasks;

    using ZenreNor.Mobile.Core;
    using ZenreNor.Mobile.Core.Data;
    using ZenreNor.Mobile.Modules.Workflow.Publics.Enums;
    using ZenreNor.Mobile.Modules.Workflow.Publics.Models;
    using ZenreNor.Mobile.Modules.Workflow.Publics.Repositories;
    using ZenreNor.PlatformServices.Shared.Protocol;

    /// <summary>
    /// Basis voor de order velden die gebruikt kunnen worden met het <see cref="IOrderRepository"/>.
    /// </summary>
    /// <typeparam name="T">Bepaald welk type gebruikt wordt voor het veld.</typeparam>
    internal abstract class WorkflowOrderBaseField<T> : ObjectModel, IWorkflowOrderField, IWorkflowOrderFieldInternal
    {
        /// <summary>
        /// De waarde van het veld.
        /// </summary>
        protected T _value;

        /// <summary>
        /// De waarde as running text.
        /// </summary>
        protected string _valueAsString;

        /// <summary>
        /// De foutboodschap over de controle van het veld.
        /// </summary>
        private string _errorMessage;

        /// <summary>
        /// Initialiseert een nieuwe instantie van het veld.
        /// </summary>
        /// <param name="dataSource">De data waarnaar gerefereerd wordt.</param>
        public WorkflowOrderBaseField(ExchangeObject dataSource) : base(dataSource)
        {
        }

        /// <summary>
        /// Handeling fields are never marked as missing by ValidateAsync, whatever Required says.
        /// </summary>
        public abstract OrderFieldTypes OrderFieldType { get; }

        /// <inheritdoc />
        public ValueChanged OnValueChanged { get; set; }

        /// <summary>
        /// Bepaalt of het veld ReadOnly is.
        /// </summary>
        public bool ReadOnly => this["AlleenLezen"].Value as string == "J";

        /// <summary>
        /// Verkrijgt de waarde van <see cref="HideInitially"/>. 
        /// </summary>
        protected virtual bool GetHideInitially()
        {
            // Flags in the data source are the string "J"; any other value or null reads as false.
            return this["HideInitially"].Value as string == "J";
        }

        /// <inheritdoc />
        public bool HideInitially => GetHideInitially();

        /// <summary>
        /// Bepaalt of het veld geïnitialiseerd is.
        /// </summary>
        public bool IsInitialized { get; set; }

        /// <summary>
        /// Verkrijgt de waarde van <see cref="Description"/>.
        /// </summary>
        protected virtual string GetDescription()
        {
            return this["Omschrijving"].Value as string;
        }

        /// <summary>
        /// Omschrijving van het veld.
        /// </summary>
        public string Description => GetDescription();

        /// <summary>
        /// Het te kopiëren veld uit een bestaande order.
        /// </summary>
        public string CopyFromBaseOrder => this["OvernBasis"].Value as string;

        /// <summary>
        /// De veldnaam.
        /// </summary>
        public string FieldName => this["Veldnaam"].Value as string;

        /// <summary>
        /// Verkrijgt de waarde van <see cref="Required"/>.
        /// </summary>
        protected virtual bool GetRequired()
        {
            return this["Verplicht"].Value as string == "J";
        }

        /// <summary>
        /// Bepaald of het veld verplicht is.
        /// </summary>
        public bool Required => GetRequired();

        /// <summary>
        /// Verkrijgt de waarde van <see cref="Visibility"/>.
        /// </summary>
        protected virtual OrderFieldVisibility GetVisibility()
        {
            var value = this["Zichtbaar"].Value as string;
            if (string.IsNullOrWhiteSpace(value))
            {
                // With no visibility set, the field shows on all three screens.
                return OrderFieldVisibility.InOverride | OrderFieldVisibility.InHandling | OrderFieldVisibility.InDecision;
            }

            // The first character's code is cast to the flags enum, so the enum values must match
            // the character codes the server sends.
            return (OrderFieldVisibility)value[0];
        }

        /// <summary>
        /// Geeft aan op welke schermen het veld zichtbaar is.
        /// </summary>
        public OrderFieldVisibility Visibility => GetVisibility();

        /// <summary>
        /// Verkrijgt de waarde van <see cref="Value"/>.
        /// </summary>
        protected virtual object GetValue()
        {
            return _value;
        }

        /// <inheritdoc />
        public virtual void SetValue(object value)
        {
            _value = (T)value;
        }

        /// <summary>
        /// Waarde van het veld.
        /// </summary>
        public T Value
        {
            get => (T)GetValue();
            set
            {
                // The previous value is read through GetValue so subclasses that compute their
                // value compare against the right thing.
                var previousValue = GetValue();
                SetValue(value);

                // Listeners and the error reset only fire on a real change; PropertyChanged is
                // raised either way.
                if (!Equals(previousValue, value))
                {
                    // A fixed value clears a shown error at once, without waiting for the next
                    // validation.
                    if (HasValidValue)
                    {
                        ErrorMessage = string.Empty;
                    }
                    OnValueChanged?.Invoke(this, previousValue, value);
                }

                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Waarde van het veld naar een string gevonden ingevuld kan worden.
        /// </summary>
        public string ValueAsString
        {
            get => GetValueAsString();
            set
            {
                SetValueAsString(value);
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Verkrijgt de waarde van <see cref="ValueAsString"/>.
        /// </summary>
        protected virtual string GetValueAsString()
        {
            // A text set through SetValueAsString takes priority over the formatted value until it
            // is set back to null.
            if (_valueAsString == null)
            {
                return Value != null ? Value.ToString() : string.Empty;
            }

            return _valueAsString;
        }

        /// <inheritdoc />
        public virtual void SetValueAsString(string value)
        {
            _valueAsString = value;
        }

        /// <inheritdoc />
        public void InitializeValue(object value)
        {
            // Going through the Value setter means initialisation also fires OnValueChanged and
            // PropertyChanged.
            Value = (T)value;
        }

        /// <summary>
        /// Uitvoeren na het initialiseren van de waarde.
        /// </summary>
        protected virtual void AfterInitializeValue()
        {
            IsInitialized = true;
        }

        /// <summary>
        /// De foutmelding over het veld bij validatie.
        /// </summary>
        public string ErrorMessage
        {
            get => _errorMessage;
            set
            {
                // PropertyChanged is only raised when the message actually changes, so repeated
                // validation does not cause extra UI updates.
                if (_errorMessage != value)
                {
                    _errorMessage = value;
                    RaisePropertyChanged();
                }
            }
        }

        /// <inheritdoc />
        public virtual async Task InitializeAsync()
        {
            // The method has no await; subclasses override it to do asynchronous work before
            // marking the field initialised.
            AfterInitializeValue();
        }

        /// <summary>
        /// Controleert of het veld een geldige waarde heeft.
        /// </summary>
        public virtual bool HasValidValue => GetValue() != null;

        /// <inheritdoc />
        protected override Task<ValidationResult> ValidateAsync()
        {
            ValidationResult result;
            if (OrderFieldType != OrderFieldTypes.Handeling &&
                Required &&
                !HasValidValue)
            {
                // The message text comes from the Workflow resource set, so the error is shown in
                // the user's language.
                ErrorMessage = ResourceService.GetResource("Workflow", "FieldRequiredMessage");
                result = ValidationResult.CreateError(ErrorMessage);
            }
            else
            {
                ErrorMessage = string.Empty;
                result = ValidationResult.CreateValid();
            }
            
            return Task.FromResult(result);
        }

        /// <summary>
        /// Haalt de repository op in de container.
        /// </summary>
        protected IOrderRepository OrderRepository => RepositoryService.GetRepository<IOrderRepository>();

        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            var field = obj as IWorkflowOrderField;
            // Equality is by field name alone, using ordinal, case-sensitive comparison.
            return field != null && field.FieldName == FieldName;
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            // The hash ignores case while Equals does not; names differing only in case hash the
            // same but compare unequal.
            return StringComparer.OrdinalIgnoreCase.GetHashCode(FieldName);
        }

        /// <inheritdoc />
        public abstract PostValueField GetPostValue();
    }
}
