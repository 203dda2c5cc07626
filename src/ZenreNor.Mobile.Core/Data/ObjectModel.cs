/*
 * Wraps an ExchangeObject in a model that hands out field objects by name from three sources,
 * checked in order: pending offline update mutations, fields declared by the object's view, and
 * fields resolved on demand from the data source and then cached. View fields are built lazily
 * through an IViewAccessor, either from InitializeAsync or from EnsureViewFields on first field
 * access. Replacing DataSource empties the on-demand cache and marks the view fields to be rebuilt
 * on the next access. Mutations reach the model through IMutable and change its state, its dirty
 * flag or per-field values. Results are produced by writer types registered per target type in a
 * static map, and Edit clones the model and forces every field editable.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data.Cache;
using ZenreNor.Mobile.Core.Data.Images;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.PlatformServices.Client.Cache;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Core.Data
{
    public class ObjectModel : CustomObjectModel<ExchangeObject>, ICanMakeEditable, IMutable, ICloneable, ISupportsViewInitialization, IClassIdProvider, IViewFieldsProvider
    {
        /// <summary>
        /// Keyed by the mutation's FieldPath, and the indexer looks it up by the requested field
        /// name; a later update for the same path replaces the earlier one. Both the indexer and
        /// AddMutationAsync lock this dictionary.
        /// </summary>
        private readonly Dictionary<string, Mutation> _updateMutations = new Dictionary<string, Mutation>();
        /// <summary>
        /// Static and shared by every model; it maps a result type to the DataWriter type that
        /// produces it. Registering again for the same result type replaces the previous writer.
        /// </summary>
        private static readonly Dictionary<Type, Type> RegisteredWriters = new Dictionary<Type, Type>();

        /// <summary>
        /// False means EnsureViewFields must build the view fields. BuildViewFieldsAsync sets it to
        /// true before it starts, so an empty or failed build is not retried until DataSource is
        /// replaced.
        /// </summary>
        private bool _hasBuiltViewFields;
        /// <summary>
        /// Set once by MakeEditable and never reset, so fields the indexer creates later are also
        /// made editable.
        /// </summary>
        private bool _isForcedEditable;

        /// <summary>
        /// When false, image fields are created as plain ObjectModelField instead of cached image
        /// fields.
        /// </summary>
        protected bool ShouldUseImageCache { get; set; } = true;

        /// <summary>
        /// For serialization purposes only.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected ObjectModel()
        {
        }

        public ObjectModel(ExchangeObject dataSource)
            : base(dataSource)
        {
        }

        /// <summary>
        /// Fields resolved on demand by the indexer, keyed by name without the "flex:" prefix;
        /// emptied whenever DataSource is replaced.
        /// </summary>
        private readonly IDictionary<string, IObjectModelField> _dataTemplateFields = new Dictionary<string, IObjectModelField>();
        /// <summary>
        /// Fields declared by the view, keyed by the view's field name; InitializeAsync replaces
        /// the whole dictionary. The indexer checks these before the on-demand cache.
        /// </summary>
        private IDictionary<string, IObjectModelField> _viewFields = new Dictionary<string, IObjectModelField>();

        IEnumerable<IObjectModelField> IViewFieldsProvider.ViewFields => _viewFields.Values;

        internal IViewAccessor ViewAccessor { get; private set; }

        /// <summary>
        /// Rejects a null accessor before changing any state, then builds the view fields from the
        /// current DataSource, replaces the previous set and runs the OnInitialized hook.
        /// EnsureViewFields also calls this method synchronously.
        /// </summary>
        public async Task InitializeAsync(IViewAccessor viewAccessor)
        {
            ViewAccessor = viewAccessor ?? throw new ArgumentNullException(nameof(viewAccessor));

            _viewFields = await BuildViewFieldsAsync(DataSource);

            OnInitialized();
        }

        /// <summary>
        /// Hook for subclasses that runs after the view fields have been built.
        /// </summary>
        protected virtual void OnInitialized()
        {
        }

        /// <summary>
        /// Gets or sets the exchange object.  
        /// </summary>
        public override ExchangeObject DataSource
        {
            get { return base.DataSource; }
            set
            {
                base.DataSource = value;

                // The count check only skips clearing a dictionary that is already empty.
                if (_dataTemplateFields.Count > 0)
                {
                    _dataTemplateFields.Clear();
                }

                // _viewFields is kept until EnsureViewFields rebuilds it on the next field access.
                _hasBuiltViewFields = false;

                // Raises events for all properties, which will clear all our bindings
                // and unbind all the views
                RaisePropertyChanged(string.Empty);
            }
        }

        /// <summary>
        /// A null data source yields a reference with an empty id instead of throwing.
        /// </summary>
        public override HiXObjectReference ObjectId => DataSource == null ? new HiXObjectReference(string.Empty) : DataSource.ObjectId;

        private bool _isDirty;

        public bool IsDirty
        {
            get { return _isDirty; }
            // Private setter, set to true only by AddMutationAsync; it raises the change
            // notification even when the value does not change.
            private set
            {
                _isDirty = value;
                RaisePropertyChanged(nameof(IsDirty));
            }
        }

        /// <summary>
        /// The default clone needs the runtime type to have a public constructor that takes an
        /// ExchangeObject; otherwise Activator throws.
        /// </summary>
        protected virtual ObjectModel Clone()
        {
            return (ObjectModel)Activator.CreateInstance(GetType(), DataSource);
        }

        /// <summary>
        /// Validates both the view fields and the fields already resolved on demand, awaiting each
        /// field in turn. It does not build view fields first, and it skips read-only fields and
        /// fields that do not implement ISupportsValidation. Example: one invalid view field plus
        /// one valid cached field gives an error result that wraps one inner result under a single
        /// localized message.
        /// </summary>
        internal override async Task<ValidationResult> InternalValidateAsync()
        {
            var invalidResults = new List<ValidationResult>();
            var fields = _dataTemplateFields.Values.Concat(_viewFields.Values);
            foreach (var field in fields)
            {
                if (field.IsReadOnly == true)
                {
                    continue;
                }
                var validatableField = field as ISupportsValidation;
                if (validatableField == null)
                {
                    continue;
                }
                var fieldValidationResult = await validatableField.ValidateAsync();
                if (!fieldValidationResult.IsValid)
                {
                    invalidResults.Add(fieldValidationResult);
                }
            }
            if (invalidResults.Count > 0)
            {
                var resourceService = ServiceLocator.Default.GetService<IResourceService>();
                return ValidationResult.CreateErrors(resourceService.GetResource("CoreApplication", "ValidationErrorsOccurred"), invalidResults);
            }
            else
            {
                return ValidationResult.CreateValid();
            }
        }

        public string DataTemplate => DataSource.DataTemplate;

        public ValidationResults ValidationResults => DataSource.ValidationResults;

        /// <summary>
        /// Makes a copy of this object. Any changes to the copy are not reflected in the original.
        /// </summary>
        object ICloneable.Clone()
        {
            // Reassigning DataSource makes the copy share this exact ExchangeObject even if a
            // subclass overrides Clone to construct it differently. Pending mutations, the dirty
            // flag and the forced-editable flag are not carried over.
            var result = Clone();
            result.DataSource = DataSource;
            return result;
        }

        /// <summary>
        /// Returns an editable version of this object. All changes in the returned object reflect in the original and vice versa.
        /// </summary>
        public override IObjectModel Edit()
        {
            // The clone shares this model's DataSource and then has its existing fields, and any
            // fields it creates later, made editable.
            var result = (IObjectModel)((ICloneable)this).Clone();
            ((ICanMakeEditable)result).MakeEditable();
            return result;
        }

        [SuppressMessage("Microsoft.Design", "CA1004:GenericMethodsShouldProvideTypeParameter", Justification = "TResult is the mapping desitination.")]
        public override TResult CreateResult<TResult>()
        {
            // Looks up the writer type registered for TResult, creates a new writer instance on
            // every call, and passes this model to it; an unregistered type throws
            // KeyNotFoundException.
            var writer = GetWriter<TResult>();
            return writer.CreateResult(this);
        }

        /// <summary>
        /// Disposing the returned object removes the mapping for TData again.
        /// </summary>
        public static IDisposable RegisterWriter<TData, TWriter>()
        where TData : class where TWriter : DataWriter<TData>
        {
            RegisteredWriters[typeof(TData)] = typeof(TWriter);
            return new Registration<TData>(RegisteredWriters);
        }

        /// <summary>
        /// The writer type needs a public parameterless constructor, because a new instance is
        /// created on each lookup.
        /// </summary>
        private static DataWriter<TData> GetWriter<TData>() where TData : class
        {
            Type type;
            if (!RegisteredWriters.TryGetValue(typeof(TData), out type))
            {
                throw new KeyNotFoundException("Type " + typeof(TData).Name + " does not have a DataWriter. Register once by calling ObjectModel.RegisterWriter()");
            }
            return (DataWriter<TData>)Activator.CreateInstance(type);
        }

        /// <summary>
        /// Dispose removes the mapping for TData, whichever writer type it points to at that
        /// moment.
        /// </summary>
        private class Registration<TData> : IDisposable where TData : class
        {
            public Registration(Dictionary<Type, Type> register)
            {
                Register = register ?? throw new ArgumentNullException(nameof(register));
            }

            private Dictionary<Type, Type> Register { get; }

            public void Dispose()
            {
                Register.Remove(typeof(TData));
            }
        }

        /// <summary>
        /// Builds the view fields first if needed, then returns them together with the fields the
        /// indexer has already cached. Fields that have never been requested, and mutation-backed
        /// constants, are not included. With onlyDirty set, only dirty fields are returned.
        /// </summary>
        public IEnumerable<IObjectModelField> GetAvailableFields(bool onlyDirty = false)
        {
            EnsureViewFields();

            return _dataTemplateFields.Values.Concat(_viewFields.Values)
                .Where(f => !onlyDirty || f.IsDirty);
        }

        /// <summary>
        /// Create marks the model New, Delete marks it Deleted, and Update decrypts the value and
        /// stores the mutation by field path. An unsupported type throws before IsDirty is set;
        /// every accepted mutation marks the model dirty.
        /// </summary>
        async Task IMutable.AddMutationAsync(Mutation mutation)
        {
            switch (mutation.Type)
            {
                case MutationType.Create:
                    ObjectState = ObjectModelState.New;
                    break;
                case MutationType.Delete:
                    ObjectState = ObjectModelState.Deleted;
                    break;
                case MutationType.Update:
                    // Must be set async, because decrypting an image may use an async function (to create a map thumbnail)
                    mutation.DecryptedFieldValue = await MutationService.DecryptFieldValueAsync(mutation.EncryptedFieldValue, Type.GetType(mutation.FieldValueType));
                    // The lock is taken only after decryption has been awaited, so the async work
                    // runs outside it.
                    lock (_updateMutations)
                    {
                        _updateMutations[mutation.FieldPath] = mutation;
                    }
                    break;
                default:
                    throw new NotSupportedException($"{nameof(MutationType)} {mutation.Type} is not supported");
            }

            IsDirty = true;
        }

        /// <summary>
        /// If the source has pending update mutations, they are replayed into this model and
        /// decrypted again. Otherwise this model takes the source's DataSource, which empties its
        /// caches. ObjectState set by Create or Delete mutations is not copied.
        /// </summary>
        public async Task CopyFromAsync(ObjectModel source)
        {
            if (source == null)
            {
                throw new ArgumentNullException(nameof(source));
            }

            if ((source._updateMutations?.Count ?? 0) > 0)
            {
                foreach (var sourceMutation in source._updateMutations?.Values ?? Enumerable.Empty<Mutation>())
                {
                    await ((IMutable)this).AddMutationAsync(sourceMutation);
                }
            }
            else
            {
                DataSource = source.DataSource;
            }
        }

        /// <summary>
        /// Builds the view fields at most once per DataSource. Without an accessor, it uses the
        /// offline view cache when the app is working offline and the cache service implements
        /// IHasCacheService, and the online view cache otherwise. If getting the accessor throws,
        /// or it stays null, nothing is built and the flag stays false, so the next call tries
        /// again.
        /// </summary>
        private void EnsureViewFields()
        {
            if (!_hasBuiltViewFields)
            {
                if (ViewAccessor == null)
                {
                    try
                    {
                        var cacheService = ApplicationInfo.AppIsWorkingOffline
                            ? ServiceLocator.Default.GetOptionalService<ICacheService>() as IHasCacheService
                            : null;
                        ViewAccessor = ApplicationInfo.AppIsWorkingOffline
                            ? cacheService?.OfflineViewCacheAccessor.GetAccessor<IViewAccessor>()
                            : ViewCaching.ViewCacheAccessor.GetAccessor<IViewAccessor>();
                    }
                    catch
                    {
                        //accessor not supported
                    }
                }
                if (ViewAccessor != null)
                {
                    // Starts InitializeAsync on a pool thread and blocks the caller until the view
                    // fields exist; any exception it throws is rethrown here.
                    var task = Task.Factory.StartNew(() => InitializeAsync(ViewAccessor)).Unwrap();
                    task.GetAwaiter().GetResult(); // We need the viewfields synchronously for lifetime management of the object at this time
                }
            }
        }

        /// <summary>
        /// Resolved on every access; the cast throws if the registered service does not implement
        /// the internal interface.
        /// </summary>
        private IInternalOfflineMutationService MutationService => ((IInternalOfflineMutationService)ServiceLocator.Default.GetService<IOfflineMutationService>());

        /// <summary>
        /// Lookup order: a pending update mutation for the exact name, then view fields, then
        /// cached fields, then the data source. Unknown names yield an uncached
        /// EmptyObjectModelField. Example: "flex:Weight" misses the mutation lookup because of the
        /// prefix, then the prefix is stripped, "Weight" is looked up and the result is flagged as
        /// a flex field.
        /// </summary>
        public virtual IObjectModelField this[string fieldName]
        {
            get
            {
                // Check cache if there is a mutation
                Mutation mutation;
                bool hasMutation;
                lock (_updateMutations)
                {
                    hasMutation = _updateMutations.TryGetValue(fieldName, out mutation);
                }
                if (hasMutation)
                {
                    var value = mutation.DecryptedFieldValue;
                    var constant = new ConstantObjectModelField<object>(fieldName, mutation.FieldType, value) { Parent = this };
                    // The constant borrows the view field's server path, so it maps to the same
                    // server field.
                    if (_viewFields.TryGetValue(fieldName, out var viewField))
                    {
                        constant.ServerFieldPath = (viewField as IInternalObjectModelField)?.ServerFieldPath;
                    }
                    return constant;
                }

                EnsureViewFields();

                var isFlexField = false;
                if (fieldName.StartsWith("flex:"))
                {
                    isFlexField = true;
                    fieldName = fieldName.Replace("flex:", string.Empty);
                }

                IObjectModelField foundField;
                if (_viewFields.TryGetValue(fieldName, out foundField)
                    || _dataTemplateFields.TryGetValue(fieldName, out foundField))
                {
                    // The flag is written onto the shared cached instance, so it reflects the most
                    // recent lookup of that field.
                    foundField.IsFlexField = isFlexField;
                    return foundField;
                }

                string value2;
                // Only the found/not-found outcome is used; the formatted value is discarded.
                var foundInServerObject = DataSource.TryGetFormattedDisplayValue(null, fieldName, out value2);
                if (!foundInServerObject)
                {
                    // Empty fields are not cached, so each miss creates a new instance.
                    var emptyField = new EmptyObjectModelField(fieldName) { Parent = this, ServerFieldPath = fieldName };
                    if (_isForcedEditable)
                    {
                        (emptyField as ICanMakeEditable)?.MakeEditable();
                    }
                    return emptyField;
                }

                var field = CreateField(fieldName, DataSource.GetField(fieldName, true));
                var internalField = field as IInternalObjectModelField;
                if (internalField != null)
                {
                    internalField.Parent = this;
                    internalField.ServerFieldPath = fieldName;
                }
                ConfigureField(field);
                if (_isForcedEditable)
                {
                    (field as ICanMakeEditable)?.MakeEditable();
                }
                field.IsFlexField = isFlexField;

                // Cache on name
                _dataTemplateFields[fieldName] = field;
                return field;
            }
            // Assignments through the indexer are ignored.
            set
            {
                //Do nothing
            }
        }

        /// <summary>
        /// Persists a clone of the data source; the base value is used only when DataSource is
        /// null.
        /// </summary>
        protected override object DataForPersistency => DataSource?.Clone() ?? base.DataForPersistency;

        string IClassIdProvider.ClassId => DataSource?.ClassId;

        /// <summary>
        /// Chooses the field class from the value type. Object references and collections wrap
        /// nested objects through For. An image named PatientPhoto, in any letter case, is always a
        /// plain field, and other images use the image cache only while ShouldUseImageCache is
        /// true.
        /// </summary>
        protected virtual IObjectModelField CreateField(string name, ExchangeField field)
        {
            switch (field.Value.ValueType)
            {
                case ExchangeFieldValueType.ObjectReference:
                    return new ObjectObjectModelField<ObjectModel>(name, field, For, this);
                case ExchangeFieldValueType.Collection:
                    return new CollectionObjectModelField<ObjectModel>(name, field, For, this);
                case ExchangeFieldValueType.Image:
                    if (name.Equals("PatientPhoto", StringComparison.OrdinalIgnoreCase))
                    {
                        return new ObjectModelField(name, field);
                    }
                    if (ShouldUseImageCache)
                    {
                        return new ImageObjectModelField<ObjectModel>(name, field, this);
                    }
                    else
                    {
                        return new ObjectModelField(name, field);
                    }
                default:
                    return new ObjectModelField(name, field);
            }
        }

        protected virtual void ConfigureField(IObjectModelField field)
        {
        }

        /// <summary>
        /// The built flag is set first, so returning early for a missing view URI, a "~client" view
        /// or a failed view lookup still counts as built until DataSource changes.
        /// </summary>
        private async Task<IDictionary<string, IObjectModelField>> BuildViewFieldsAsync(ExchangeObject dataSource)
        {
            _hasBuiltViewFields = true;
            var result = new Dictionary<string, IObjectModelField>();
            if (dataSource == null || string.IsNullOrEmpty(dataSource.ViewVersion.Uri))
            {
                return result;
            }
            if (dataSource.ViewVersion.Uri == "~client")
            {
                return result;
            }

            ViewObject view = null;
            try
            {
                // Any failure while fetching the view yields an empty set of view fields.
                view = await ViewAccessor.GetViewAsync(dataSource.ViewVersion.GetViewIdentityOnly());
            }
            catch
            {
                return result;
            }

            // Unnamed field references are skipped; if two references share a name, the later one
            // wins.
            foreach (var fieldRef in view.Fields.Where(fieldRef => !string.IsNullOrEmpty(fieldRef.Name)))
            {
                ILiveValue livePath = fieldRef.FieldPath;
                // Constant...
                if (livePath.IsLive && livePath.Prefix.EndsWith("const", StringComparison.OrdinalIgnoreCase))
                {
                    var value = livePath.Input;
                    var constantField = new ConstantObjectModelField<string>(fieldRef.Name, ExchangeFieldValueType.String, value);
                    var internalConstantField = constantField as IInternalObjectModelField;
                    if (internalConstantField != null)
                    {
                        internalConstantField.Parent = this;
                    }
                    ConfigureField(constantField);
                    result[fieldRef.Name] = constantField;
                }
                else
                {
                    // Live paths are rebuilt as prefix:input, for example prefix "obj" with input
                    // "Name" gives "obj:Name"; non-live paths use the input as it is.
                    var fieldPath = livePath.IsLive
                        ? string.Format(CultureInfo.InvariantCulture, "{0}:{1}", livePath.Prefix, livePath.Input)
                        : livePath.Input;

                    var field = dataSource.GetField(fieldPath, false);

                    var viewField = CreateField(fieldRef.Name, field);
                    var internalViewField = viewField as IInternalObjectModelField;
                    if (internalViewField != null)
                    {
                        internalViewField.Parent = this;
                        internalViewField.ServerFieldPath = fieldPath;
                    }
                    ConfigureField(viewField);
                    result[fieldRef.Name] = viewField;
                }
            }
            return result;
        }

        /// <summary>
        /// Calling this again has no effect. The flag is set before the walk so fields created
        /// afterwards are also editable, and the walk may build the view fields through
        /// GetAvailableFields.
        /// </summary>
        void ICanMakeEditable.MakeEditable()
        {
            if (_isForcedEditable)
            {
                return;
            }

            _isForcedEditable = true;
            // Walk through fields and make all fields editable
            GetAvailableFields(false).OfType<ICanMakeEditable>().ToList()
                .ForEach(cme => cme.MakeEditable());
        }

        /// <summary>
        /// Creates a model for data with dataTemplateName <c>null</c> (or empty).
        /// </summary>
        /// <param name="obj">The object to be wrapped in a model.</param>
        /// <returns>A new <see cref="ObjectModel"/> or any of its subclasses.</returns>
        public static ObjectModel For(ExchangeObject obj)
        {
            // Each For overload delegates to ModelRegistry; this overload is also the converter
            // CreateField passes for nested object and collection fields.
            return ModelRegistry.CreateModel(obj);
        }

        public static IEnumerable<ObjectModel> For(ExchangeCollection coll)
        {
            return ModelRegistry.CreateModels(coll);
        }

        /// <summary>
        /// Creates a model for data with dataTemplateName <c>null</c> (or empty).
        /// </summary>
        /// <param name="obj">The object to be wrapped in a model.</param>
        /// <param name="dataTemplateName">Name of the data template used to create the model.</param>
        /// <returns>A new <see cref="ObjectModel"/> or any of its subclasses.</returns>
        /// <remarks>The model type is selected based upon the dataTemplateName.</remarks>
        public static ObjectModel For(ExchangeObject obj, string dataTemplateName)
        {
            return ModelRegistry.CreateModel(obj, dataTemplateName);
        }

        public static IEnumerable<ObjectModel> For(ExchangeCollection coll, string dataTemplateName)
        {
            return ModelRegistry.CreateModels(coll, dataTemplateName);
        }
    }
}
