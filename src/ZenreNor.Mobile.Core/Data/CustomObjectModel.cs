/*
 * Wraps a data source of type TDataSource as an object model that tracks whether it is new or
 * existing, exposes an id and data for persistence, runs validation and compares instances by
 * object id. The constructor chosen sets the state: the parameterless one marks the object New,
 * while passing a data source marks it Existing. Persistence reads the id as the reference's
 * ObjectIds joined with slashes and, by default, the data as DataSource itself. Validation runs
 * the internal check first and only then the overridable one. Services come from
 * ServiceLocator.Default on each access.
 */
using System;
using System.Text;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Core.Data
{
    public abstract class CustomObjectModel<TDataSource> : Notifier, IObjectModel, ISupportsValidation, ICanBeValidated, IEquatable<CustomObjectModel<TDataSource>>, ISupportsPersistency, IEncapsulates<TDataSource>
    {
        #region The data that defines this DataObject
        TDataSource _dataSource;
        public virtual TDataSource DataSource
        {
            get { return _dataSource; }
            set
            {
                // Change notification is raised on every assignment, even when the new value
                // equals the old one, because nothing compares them here.
                _dataSource = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Gives callers of the non-generic interface the same DataSource, typed as object.
        /// </summary>
        object IObjectModel.DataSource
        {
            get { return DataSource; }
        }
        #endregion

        #region CRUD
        public ObjectModelState ObjectState
        {
            get { return _objectState; }
            protected set
            {
                _objectState = value;
                RaisePropertyChanged();
            }
        }
        ObjectModelState _objectState;
        #endregion

        protected IPersistencyService PersistencyService
        {
            // Looked up on every access and not kept in a field.
            get { return ServiceLocator.Default.GetService<IPersistencyService>(); }
        }

        protected IRepositoryService RepositoryService
        {
            get { return ServiceLocator.Default.GetService<IRepositoryService>(); }
        }

        protected IResourceService ResourceService
        {
            get { return ServiceLocator.Default.GetService<IResourceService>(); }
        }

        protected CustomObjectModel()
        {
            ObjectState = ObjectModelState.New;
        }

        /// <summary>
        /// DataSource is assigned through the virtual property, so a derived override of its setter
        /// runs before the derived constructor body.
        /// </summary>
        protected CustomObjectModel(TDataSource dataSource)
        {
            DataSource = dataSource;
            ObjectState = ObjectModelState.Existing;
        }

        #region Implements IEditable
        /// <summary>
        ///     Returns an editable copy of this.
        /// </summary>
        public virtual IObjectModel Edit()
        {
            // Callers get NotSupportedException unless a subclass overrides this.
            throw new NotSupportedException();
        }

        /// <summary>
        ///     Creates a result based off this.
        /// </summary>
        /// <typeparam name="TResult">The type of result to create.</typeparam>
        /// <returns>The created result.</returns>
        public virtual TResult CreateResult<TResult>() where TResult : class
        {
            throw new NotSupportedException();
        }
        #endregion

        /// <summary>
        ///     An object id, used to identify an <see cref="IObjectModel" />.
        /// </summary>
        public abstract HiXObjectReference ObjectId { get; }

        string ISupportsPersistency.ObjectId
        {
            get { return ObjectIdForPersistency; }
        }

        object ISupportsPersistency.Data
        {
            get { return DataForPersistency; }
        }

        /// <summary>
        /// Joins the ObjectIds in order with '/': ids 7 and 42 give "7/42", a single id gives no
        /// slash, an empty array gives an empty string, and a null ObjectId gives null.
        /// </summary>
        protected virtual string ObjectIdForPersistency
        {
            get
            {
                HiXObjectReference objectId = ObjectId;
                if (objectId != null)
                {
                    StringBuilder builder = new StringBuilder();
                    for (int idx = 0; idx < objectId.ObjectIds.Length; idx++)
                    {
                        if (idx > 0)
                        {
                            builder.Append('/');
                        }
                        builder.Append(objectId.ObjectIds[idx]);
                    }
                    return builder.ToString();
                }
                return null;
            }
        }

        /// <summary>
        /// Persists the wrapped DataSource unless a subclass supplies different data.
        /// </summary>
        protected virtual object DataForPersistency
        {
            get { return DataSource; }
        }

        #region ISupportsValidation
        public ValidationResults ValidationResults
        {
            get { return _validationResults; }
            private set
            {
                SetProperty(ref _validationResults, value);
            }
        }
        ValidationResults _validationResults;

        TDataSource IEncapsulates<TDataSource>.OriginalData
        {
            get { return DataSource; }
        }

        /// <summary>
        /// Does nothing by default; the returned task is already complete.
        /// </summary>
        public virtual Task CommitChangesAsync()
        {
            return Task.CompletedTask;
        }

        public virtual Task DiscardChangesAsync()
        {
            return Task.CompletedTask;
        }

        public override bool Equals(object obj)
        {
            // allows a DateObject to be compared with a ID
            if (obj is HiXObjectReference)
            {
                // Lets a model be compared directly with a HiXObjectReference by delegating to
                // that reference's Equals against this ObjectId.
                return obj.Equals(ObjectId);
            }
           
            var other = obj as CustomObjectModel<TDataSource>;
            if (other == null)
            {
                return false;
            }

            // Only this instance's ObjectId is checked for validity. If it is valid and equals the
            // other's with ==, the objects match. Otherwise the base comparison decides.
            if (ObjectIdIsValid() && ((IEquatable<CustomObjectModel<TDataSource>>)this).Equals(other))
            {
                return true;
            }
            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            // Without an ObjectId, equality is by reference, so the base hash code is used.
            return ObjectId?.GetHashCode() ?? base.GetHashCode();
        }

        async Task<ValidationResult> ISupportsValidation.ValidateAsync()
        {
            // The internal check runs first. If it fails, its result is returned and the
            // overridable ValidateAsync is never called.
            ValidationResult internalResult = await InternalValidateAsync();
            if (!internalResult.IsValid)
            {
                return internalResult;
            }

            return await ValidateAsync();
        }

        /// <summary>
        /// Being internal, this can be overridden only inside this assembly. By default it reports
        /// valid.
        /// </summary>
        internal virtual Task<ValidationResult> InternalValidateAsync()
        {
            return Task.FromResult(ValidationResult.CreateValid());
        }

        protected virtual Task<ValidationResult> ValidateAsync()
        {
            return Task.FromResult(ValidationResult.CreateValid());
        }
        #endregion

        bool IEquatable<CustomObjectModel<TDataSource>>.Equals(CustomObjectModel<TDataSource> other)
        {
            // Uses == on the two ObjectId values, which also treats two null ids as equal.
            return other != null && ObjectId == other.ObjectId;
        }
        bool ObjectIdIsValid()
        {
            // A usable id must be non-null, not void, and carry a non-empty ClassId.
            return ObjectId != null && !ObjectId.IsVoid && !String.IsNullOrEmpty(ObjectId.ClassId);
        }

        #region operator overloads
        public static bool operator ==(CustomObjectModel<TDataSource> x, CustomObjectModel<TDataSource> y)
        {
            // Same reference, including both being null, is equal without calling Equals.
            if (ReferenceEquals(x, y))
            {
                return true;
            }

            if (x is null || y is null)
            {
                return false;
            }

            // Defers to the virtual Equals(object), so id matching and the reference check there
            // apply.
            return x.Equals(y);
        }

        public static bool operator !=(CustomObjectModel<TDataSource> x, CustomObjectModel<TDataSource> y)
        {
            return !(x == y);
        }
        #endregion

    }
}
