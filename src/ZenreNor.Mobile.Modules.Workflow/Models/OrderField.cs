/*
 * Wraps an OrderFieldResultModel as a bindable order field whose Value reads and writes the data
 * source's UntypedValue. When a Lookup list exists, Value translates between IObjectModel items
 * and the ObjectId references actually stored. InitializeAsync needs Order to be set first,
 * because for the "Aanvrager" path it loads the lookup for the order's definition. Validation
 * rejects empty mandatory fields before deferring to the base, and Length gives a maximum length
 * per field Name.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;

using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Workflow.Publics.Models;
using ZenreNor.Mobile.Modules.Workflow.Publics.Repositories;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Workflow.Contracts.Models;

namespace ZenreNor.Mobile.Modules.Workflow.Models
{
    public class OrderField : CustomObjectModel<OrderFieldResultModel>, IOrderField
    {
        /// <summary>
        /// Backing store for Lookup; null means the field has no selectable list.
        /// </summary>
        private IEnumerable<IObjectModel> _lookup;

        /// <summary>
        /// De initialisatie is asynchroon en kan derhalve niet in de constructor.
        /// </summary>
        public OrderField(OrderFieldResultModel dataSource)
            : base(dataSource)
        {
        }

        public override HiXObjectReference ObjectId => default;

        public IOrder Order { get; internal set; }

        internal bool IsInitialized { get; private set; }

        internal bool IsFixed { get; private set; }

        public async Task InitializeAsync()
        {
            // The Lookup == null check stops repeated calls from reloading the list.
            if (Path == "Aanvrager" && Lookup == null)
            {
                IOrderRepository orderRepository = RepositoryService.GetRepository<IOrderRepository>();

                // If the repository returns null, Lookup stays null, Value becomes null and
                // IsFixed is false, because a null count never equals 1. With one physician, that
                // entry is preselected and IsFixed is true. With two, the first is preselected and
                // IsFixed is false.
                Lookup = (await orderRepository.GetPhysiciansForDefinitionAsync(Order.DefinitionId))?.ToArray();
                Value = Lookup?.FirstOrDefault();
                IsFixed = Lookup?.Count() == 1;
            }

            // Set on every path, including fields without a lookup, so OrderFields.IsInitialized
            // can become true.
            IsInitialized = true;
        }

        public IEnumerable<IObjectModel> Lookup
        {
            get { return _lookup; }
            private set
            {
                _lookup = value;
                RaisePropertyChanged();
            }
        }

        protected override async Task<ValidationResult> ValidateAsync()
        {
            // Null or an empty string fails only when the field is mandatory.
            if (IsMandatory && (Value == null || (Value is string s && string.IsNullOrEmpty(s))))
            {
                return ValidationResult.CreateError(string.Format(CultureInfo.CurrentCulture, "Veld {0} is nog niet ingevuld", Name));
            }

            return await base.ValidateAsync();
        }

        public bool IsMandatory => DataSource.IsMandatory;

        public string Name => DataSource.Name;

        public string Path => DataSource.Path;

        private const string OCVELD_ORDER_Contactnummer = "Contactnummer";
        private const string OCVELD_ORDER_Omschrijving = "Omschrijving";
        private const string OCVELD_ORDER_Rapportagenummer = "Rapportagenummer";
        private const string OCVELD_ORDER_Seinnummer = "Seinnummer";
        private const string OCVELD_ORDER_GewensteDuur = "GewensteDuur";

        public int Length
        {
            get
            {
                // For example, "Seinnummer" and "GewensteDuur" both give 10, and any unlisted name
                // gives 250.
                switch (Name)
                {
                    case OCVELD_ORDER_Contactnummer: return 12;
                    case OCVELD_ORDER_Omschrijving: return 150;
                    case OCVELD_ORDER_Rapportagenummer: return 12;
                    case OCVELD_ORDER_Seinnummer:
                    case OCVELD_ORDER_GewensteDuur: return 10;
                    default: return 250;
                }
            }
        }

        public ExchangeFieldValueType Type => DataSource.Type;

        public object Value
        {
            get
            {
                if (Lookup != null)
                {
                    // A stored reference that matches no lookup item yields null rather than the
                    // raw reference.
                    if (DataSource.UntypedValue is HiXObjectReference valRef)
                    {
                        return Lookup.FirstOrDefault(item => item.ObjectId == valRef);
                    }
                }

                return DataSource.UntypedValue;
            }
            set
            {
                var val = value;

                // Only the ObjectId is stored, so the data source holds references; the getter
                // maps them back to lookup items.
                if (value is IObjectModel om)
                {
                    val = om.ObjectId;
                }

                DataSource.UntypedValue = val;

                RaisePropertyChanged();
            }
        }

        public bool ShowLabel { get; set; }
    }
}
