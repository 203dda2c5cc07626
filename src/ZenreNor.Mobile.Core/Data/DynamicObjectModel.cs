/*
 * Holds a set of named fields in a dictionary that subclasses fill through typed add helpers, each
 * wrapping a value together with its exchange value type. Field lookups and additions lock the
 * dictionary, and replacing the whole dictionary through DataSource raises a change notification.
 * Editing and result creation throw NotSupportedException, while commit, discard and validation
 * complete at once and validation reports a valid result. The object state is always New, and
 * equality and hashing follow ObjectId, with a bare HiXObjectReference also accepted by Equals.
 */
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.PlatformServices.Shared.Protocol;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Core.Data
{
    /// <summary>
    /// Represents a read only object model wherein each field is dynamically added.
    /// </summary>
    public class DynamicObjectModel : Notifier, IObjectModel, ISupportsValidation, ICanBeValidated, IEquatable<DynamicObjectModel>, ISupportsPersistency
    {        
        private ValidationResults _validationResults;

        protected IPersistencyService PersistencyService => ServiceLocator.Default.GetService<IPersistencyService>();
        protected IRepositoryService RepositoryService => ServiceLocator.Default.GetService<IRepositoryService>();
        protected IResourceService ResourceService => ServiceLocator.Default.GetService<IResourceService>();
        private Dictionary<string, IObjectModelField> _fields = new Dictionary<string, IObjectModelField>();

        public DynamicObjectModel(string classId, string id)
        {
            ObjectId = new HiXObjectReference(classId, id);
        }

        public Dictionary<string, IObjectModelField> DataSource
        {
            get { return _fields; }
            // Assigning the same dictionary instance does nothing; a different instance is stored
            // and a change notification with an empty property name is raised.
            set { if (!ReferenceEquals(value, _fields)) { _fields = value; RaisePropertyChanged(""); } }
        }

        public IObjectModel Edit()
        {
            throw new NotSupportedException();
        }

        public TResult CreateResult<TResult>() where TResult : class
        {
            throw new NotSupportedException();
        }

        object IObjectModel.DataSource => DataSource;

        public HiXObjectReference ObjectId { get; private set; }

        public ObjectModelState ObjectState => ObjectModelState.New;

        object ISupportsPersistency.Data => DataForPersistency;

        string ISupportsPersistency.ObjectId => ObjectIdForPersistency;

        protected virtual object DataForPersistency => DataSource;

        /// <summary>
        /// Uses only the first entry of ObjectIds as the persisted id, and yields null when
        /// ObjectId is null.
        /// </summary>
        protected virtual string ObjectIdForPersistency => ObjectId?.ObjectIds[0];

        public ValidationResults ValidationResults
        {
            get { return _validationResults; }

            private set { SetProperty(ref _validationResults, value); }
        }

        public virtual async Task CommitChangesAsync()
        {
            // Completes immediately here; the method is virtual so a subclass can supply real
            // commit work, and the same holds for discard and validation below.
            await Task.FromResult(0);
        }

        public virtual async Task DiscardChangesAsync()
        {
            await Task.FromResult(0);
        }

        public virtual async Task<ValidationResult> ValidateAsync()
        {
            return await Task.FromResult(ValidationResult.CreateValid());
        }

        /// <summary>
        /// The hash follows ObjectId so that models Equals treats as equal also share a hash code.
        /// </summary>
        public override int GetHashCode() => ObjectId?.GetHashCode() ?? base.GetHashCode();

        public override bool Equals(object obj)
        {
            // A HiXObjectReference argument is compared directly with this model's ObjectId, so a
            // model can be matched against a reference alone.
            if (obj is HiXObjectReference id)
            {
                return id.Equals(ObjectId);
            }

            var other = obj as DynamicObjectModel;
            return other != null && ((IEquatable<DynamicObjectModel>)this).Equals(other);
        }

        bool IEquatable<DynamicObjectModel>.Equals(DynamicObjectModel other)
        {
            // Compares with the == operator, so the outcome follows whatever equality that
            // operator gives HiXObjectReference; a null other compares ObjectId with null.
            return ObjectId == other?.ObjectId;
        }

        public IObjectModelField this[string fieldName]
        {
            get
            {
                // Locked because AddField writes to the same dictionary; a name with no field
                // returns null instead of throwing.
                lock (_fields)
                {
                    if (_fields.TryGetValue(fieldName, out IObjectModelField found))
                    {
                        return found;
                    }
                }

                return null;
            }
        }

        protected IObjectModelField AddStringField(string name, string value)
        {
            DynamicObjectModelField<string> field = new DynamicObjectModelField<string>(name, ExchangeFieldValueType.String, value);

            return AddField(name, field);
        }

        protected IObjectModelField AddIntegerField(string name, int value)
        {
            DynamicObjectModelField<int> field = new DynamicObjectModelField<int>(name, ExchangeFieldValueType.Integer, value);

            return AddField(name, field);
        }

        protected IObjectModelField AddFloatField(string name, double value)
        {
            DynamicObjectModelField<double> field = new DynamicObjectModelField<double>(name, ExchangeFieldValueType.Number, value);

            return AddField(name, field);
        }

        protected IObjectModelField AddBooleanField(string name, bool value)
        {
            DynamicObjectModelField<bool> field = new DynamicObjectModelField<bool>(name, ExchangeFieldValueType.Boolean, value);

            return AddField(name, field);
        }

        protected IObjectModelField AddDateTimeField(string name, DateTime value)
        {
            DynamicObjectModelField<DateTime> field = new DynamicObjectModelField<DateTime>(name, ExchangeFieldValueType.DateTime, value);

            return AddField(name, field);
        }

        /// <summary>
        /// The date and time helpers all store a full DateTime; only the exchange value type tells
        /// Date, Time and DateTime fields apart.
        /// </summary>
        protected IObjectModelField AddDateField(string name, DateTime value)
        {
            DynamicObjectModelField<DateTime> field = new DynamicObjectModelField<DateTime>(name, ExchangeFieldValueType.Date, value);

            return AddField(name, field);
        }

        protected IObjectModelField AddTimeField(string name, DateTime value)
        {
            DynamicObjectModelField<DateTime> field = new DynamicObjectModelField<DateTime>(name, ExchangeFieldValueType.Time, value);

            return AddField(name, field);
        }

        protected IObjectModelField AddImageField(string name, HiXImageValue value)
        {
            DynamicObjectModelField<HiXImageValue> field = new DynamicObjectModelField<HiXImageValue>(name, ExchangeFieldValueType.Image, value);

            return AddField(name, field);
        }

        private IObjectModelField AddField(string name, IObjectModelField field)
        {
            lock (_fields)
            {
                // Indexer assignment replaces any field already stored under the same name, so the
                // last value added for a name wins.
                _fields[name] = field;
            }

            return field;
        }
    }
}
