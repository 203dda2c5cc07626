using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Workflow.Publics.Enums;
using ZenreNor.Mobile.Modules.Workflow.Publics.Models;
using ZenreNor.Mobile.Modules.SystemResources.Publics;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.Mobile.Modules.SystemResources.Publics.Repositories;

namespace ZenreNor.Mobile.Modules.Workflow.Models
{
    /// <summary>
    /// A workflow orderfield that displays an object selection.
    /// </summary>
    /// <remarks>
    /// This orderfield makes use of registered lookup calls to retrieve a display value for the selected object.
    /// </remarks>
    internal class WorkflowOrderObjectField : WorkflowOrderBaseField<IObjectModel>
    {
        private readonly IObjectModel _contextFilterValue;
        private object _itemsSource;

        private IPager<IEnumerable<IObjectModel>> _lookupServiceCaller;
        private ILookupProvider _lookupProvider;
        private bool _useLegacySearch;

        /// <summary>
        /// The lookupservicecaller that is used for this orderfield.
        /// </summary>
        public IPager<IEnumerable<IObjectModel>> LookupServiceCaller
        {
            get { return _lookupServiceCaller; }
            set
            {
                _lookupServiceCaller = value;
                // Both selection sources share the one ItemsSource, so whichever of
                // LookupServiceCaller or LookupProvider was assigned last is what the view binds
                // to.
                ItemsSource = value;
                RaisePropertyChanged(nameof(LookupServiceCaller));
            }
        }

        /// <summary>
        /// The LookupProvider that is used to retrieve and search items, and display the selected item.
        /// </summary>
        public ILookupProvider LookupProvider
        {
            get { return _lookupProvider; }
            set
            {
                _lookupProvider = value;
                // Assigning a provider replaces any lookup caller previously shown as the item
                // source.
                ItemsSource = value;
                RaisePropertyChanged(nameof(LookupProvider));
            }
        }

        /// <summary>
        /// The source of the items that can be selected in this orderfield.
        /// </summary>
        public object ItemsSource
        {
            get { return _itemsSource; }
            private set
            {
                _itemsSource = value;
                RaisePropertyChanged(nameof(ItemsSource));
            }
        }

        /// <summary>
        /// If true, a LookupProvider is used to retrieve and search items.
        /// If false, a LookupServiceCaller is used to retrieve and search items.
        /// </summary>
        [Obsolete("Remove when all customers have migrated to HiX version 6.3 or higher")]
        public bool UseLegacySearch
        {
            get { return _useLegacySearch; }
            set 
            {
                _useLegacySearch = value;
                RaisePropertyChanged(nameof(UseLegacySearch));
            }
        }

        /// <summary>
        /// The OrderFieldType for this orderfield.
        /// </summary>
        public override OrderFieldTypes OrderFieldType => OrderFieldTypes.Object;

        /// <inheritdoc />
        public override bool HasValidValue => base.HasValidValue && !Value.ObjectId.IsVoid;

        /// <summary>
        /// Creates a new workflow order object orderfield.
        /// </summary>
        /// <param name="dataSource">The exchangeobject that was retrieved from HiX.</param>
        /// <param name="lookupServiceCaller">The lookupservicecaller, for displaying the value for the object reference.</param>
        /// <param name="contextFilterValue">A filter value that will be added to the lookup call.</param>
        public WorkflowOrderObjectField(ExchangeObject dataSource, IPager<IEnumerable<IObjectModel>> lookupServiceCaller, IObjectModel contextFilterValue = null) : base(dataSource)
        {
            LookupServiceCaller = lookupServiceCaller;
            _contextFilterValue = contextFilterValue;
        }

        /// <summary>
        /// Creates a new workflow order object orderfield.
        /// </summary>
        /// <param name="dataSource">The exchangeobject that was retrieved from HiX.</param>
        /// <param name="lookupProvider">A LookupProvider, used to retrieve and search items, and display the selected item.</param>
        /// <param name="contextFilterValue">A filter value that will be added to the lookup call.</param>
        public WorkflowOrderObjectField(ExchangeObject dataSource, ILookupProvider lookupProvider, IObjectModel contextFilterValue = null) : base(dataSource)
        {
            LookupProvider = lookupProvider;
            _contextFilterValue = contextFilterValue;
        }

        /// <summary>
        /// Initializes the orderfield for use.
        /// </summary>
        public override async Task InitializeAsync()
        {
            // Runs once; callers that need a fresh load must reset IsInitialized first, as the
            // setting linked subclass does.
            if (!IsInitialized)
            {
                if (LookupServiceCaller != null)
                {
                    // The caller is executed before the selected item is searched, because the
                    // fallback search reads its DataSource.
                    await LookupServiceCaller.ExecuteAsync();
                }

                RaisePropertyChanged(nameof(LookupServiceCaller));

                // A non-void context filter value overrides whatever value came from the data
                // source.
                if (HasValidContextFilterValue())
                {
                    Value = _contextFilterValue;
                }

                var displayValue = Value as ILookupDisplayValueProvider;
                // The lookup is queried only when the value has no display text, for example a
                // bare reference without a caption. A null value is skipped, because
                // Value.ObjectId is read on the next line.
                if (Value != null && string.IsNullOrEmpty(displayValue?.LookupDisplayValue))
                {
                    var setObject = await RetrieveSelectedItemFromLookup(Value.ObjectId);

                    // When the lookup cannot find the item, the original value is kept rather than
                    // cleared.
                    if (setObject != null)
                    {
                        Value = setObject;
                    }
                }

                AfterInitializeValue();
            }
        }

        /// <inheritdoc />
        protected override void AfterInitializeValue()
        {
            base.AfterInitializeValue();

            // In legacy search mode the provider is forced back as the item source after
            // initialization, even if a caller was assigned later.
            if (UseLegacySearch)
            {
                ItemsSource = LookupProvider;
            }
        }

        /// <inheritdoc />
        protected override string GetValueAsString()
        {
            if (Value != null)
            {
                if (Value is ILookupDisplayValueProvider displayValueProviderFromBaseCode)
                    return displayValueProviderFromBaseCode.LookupDisplayValue;

                // This is a fallback for values that are not display value providers themselves:
                // the raw exchange object is mapped to its specific model, which may supply the
                // caption.
                var systemRepository = RepositoryService.GetRepository<ISystemRepository>();
                if (systemRepository.GetSpecificModelForExchangeObject(Value.DataSource as ExchangeObject) is ILookupDisplayValueProvider displayValueProviderFromCustomization)
                    return displayValueProviderFromCustomization.LookupDisplayValue;
            }

            return string.Empty;
        }

        private bool HasValidContextFilterValue()
        {
            return _contextFilterValue != null && !_contextFilterValue.ObjectId.IsVoid;
        }

        /// <summary>
        /// Retrieve the selected item from the lookup.
        /// </summary>
        /// <param name="selectedItem"> HiXObjectReference of the selected item</param>
        /// <returns> A task containing the IObjectModel of the selected item. Null if the item could not be found.</returns>
        protected async Task<IObjectModel> RetrieveSelectedItemFromLookup(HiXObjectReference selectedItem)
        {
            // A provider takes precedence over the caller; when a provider is set, the caller's
            // data is never searched.
            if (LookupProvider != null)
                return await LookupProvider.FetchItemAsync(selectedItem);

            var datasource = LookupServiceCaller?.DataSource;
            if (selectedItem != null && datasource != null)
            {
                // Only items already fetched by the caller are searched, so an item that is not on
                // the loaded page gives null.
                return datasource.FirstOrDefault(obj => obj.ObjectId.Equals(selectedItem));
            }
            return null;
        }

        /// <inheritdoc />
        public override PostValueField GetPostValue()
        {
            // No value means no post field at all, rather than a field with an empty reference.
            return Value != null ? new PostValueField(FieldName, PostValueFieldType.Object, Value.ObjectId) : null;
        }
    }
}
