using System;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data.Cache;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Core.Data
{
    public sealed class ObjectObjectModelField<TModel> : CustomObjectModelField<TModel>
    where TModel : IObjectModel
    {
        public ObjectObjectModelField(string fieldName, ExchangeField dataSource, Func<ExchangeObject, TModel> converter, ObjectModel parent)
            : base(fieldName, dataSource.Value.ValueType, ConvertObject((ExchangeObject)dataSource.Value.Value, converter, parent))
        {
            DataSource = dataSource;
        }

        /// <summary>
        /// Nested models are initialized with the parent's view accessor inside the constructor. A
        /// null initialization task counts as completed. For an ObjectModel, a parent without an
        /// accessor makes InitializeAsync throw ArgumentNullException, and that exception surfaces
        /// from this constructor.
        /// </summary>
        private static TModel ConvertObject(ExchangeObject obj, Func<ExchangeObject, TModel> converter, ObjectModel parent)
        {
            var result = converter(obj);
            var hasModel = result as ISupportsViewInitialization;
            if (hasModel != null)
            {
                var initializeTask = Task.Factory
                    .StartNew(() => hasModel.InitializeAsync(parent.ViewAccessor) ?? Task.CompletedTask)
                    .Unwrap();
                // The work runs on the thread pool, so awaits inside initialization don't resume
                // on the blocked caller's synchronization context.
                initializeTask.GetAwaiter().GetResult(); // We need the viewfields synchronously for lifetime management of the object
            }
            return result;
        }

        public ExchangeField DataSource { get; private set; }

        public override bool IsReadOnly => base.IsReadOnly && DataSource.ReadOnly;

        public override bool? IsRequired => DataSource.IsRequired;

        protected override ValidationResults ValidationResults => DataSource.ValidationResults;

        public override string Tooltip => DataSource.Tooltip;

        /// <summary>
        /// The display value of the referenced object as the server sent it; the nested model itself has no display form.
        /// </summary>
        public override string DisplayValue => ValueFormatter.Format(DataSource.Value);

        /// <summary>
        /// Returns the object id (a string), instead of the TModel object.
        /// </summary>
        public override object GetStreamableValue()
        {
            var value = Value;
            if (value == null)
            {
                return null;
            }
            return value.ObjectId;
        }
    }
}
