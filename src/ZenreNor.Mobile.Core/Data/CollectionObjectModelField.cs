namespace ZenreNor.Mobile.Core.Data {
	using ZenreNor.Mobile.Core.Extensions;
	using ZenreNor.PlatformServices.Client;
	using ZenreNor.PlatformServices.Shared.Protocol;

	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Threading.Tasks;

	/// <summary>
	/// <see cref="ObjectModelField"/> for collections of <see cref="IObjectModel"/>s.
	/// </summary>
	/// <typeparam name="TModel">The type of models in the collection.</typeparam>
	public sealed class CollectionObjectModelField<TModel> : CustomObjectModelField<IEnumerable<TModel>> where TModel : IObjectModel {

		/// <summary>
		/// Initializes a new instance of the <see cref="CollectionObjectModelField{TModel}"/> class.
		/// </summary>
		/// <param name="fieldName">Name of the <see cref="ObjectModelField"/>.</param>
		/// <param name="dataSource">The data source of the <see cref="ObjectModelField"/>.</param>
		/// <param name="objectConverter">The converter of decendents of <paramref name="dataSource"/> to <see cref="IObjectModel"/>s.</param>
		/// <param name="parent">The parent model of the <see cref="ObjectModelField"/>.</param>
		public CollectionObjectModelField(string fieldName,
										  ExchangeField dataSource,
										  Func<ExchangeObject, TModel> objectConverter,
										  ObjectModel parent)
			: base(fieldName,
				   dataSource.Value.ValueType,
				   ConvertCollection(dataSource.Value.Value as ExchangeCollection, objectConverter, parent)) {
			// The base constructor runs first, so the collection is converted before DataSource is
			// assigned.
			this.DataSource = dataSource;

			// Null when the source value is not a collection; GetStreamableValue then passes a
			// null class id.
			this.CollectionClassId = (dataSource.Value.Value as ExchangeCollection)?.ClassId;
		}

		/// <summary>
		/// Gets this objects XML data source.
		/// </summary>
		public ExchangeField DataSource { get; private set; }

		/// <summary>
		/// Gets a value indicating whether the data represented by this instance is a read-only value.
		/// </summary>
		/// <returns>
		/// <c>true</c> if the data is a read-only value; otherwise, <c>false</c>.
		/// </returns>
		public override bool IsReadOnly { get { return base.IsReadOnly && this.DataSource.ReadOnly; } }

		/// <summary>
		/// Gets a value indicating whether the field is required to a have a value.
		/// <c>null</c> if it cannot be determined whether or not the field is required.
		/// </summary>
		/// <value>
		/// <c>true</c> if the field is required to have a value, <c>false</c> otherwise.
		/// </value>
		public override bool? IsRequired => this.DataSource.IsRequired;

		/// <summary>Gets the validation results of the field.</summary>
		protected override ValidationResults ValidationResults => this.DataSource.ValidationResults;

		public override string Tooltip => this.DataSource.Tooltip;

		public string CollectionClassId { get; }

		/// <summary>
		/// Gets a value in an HiX streamable form.
		/// </summary>
		/// <returns>The value in a HiX streamable form.</returns>
		public override object GetStreamableValue() {
			return this.Value.ToHiXCollectionReference(this.CollectionClassId);
		}

		private static IEnumerable<TModel> ConvertCollection(ExchangeCollection value,
															 Func<ExchangeObject, TModel> objectConverter,
															 ObjectModel parent) {
			if (value == null) {
				// A missing collection gives a null value rather than an empty one.
				return null;
			}

			// ToArray forces conversion and initialization once here instead of on every
			// enumeration.
			return value.Select(obj => {
				var model = objectConverter(obj);

				if (model is ISupportsViewInitialization hasModel) {
					// The async initialization is run on a task and blocked on because a
					// constructor cannot await; a null task from InitializeAsync is treated as
					// completed.
					Task.Factory.StartNew(() => hasModel.InitializeAsync(parent.ViewAccessor) ?? Task.CompletedTask).Unwrap().GetAwaiter().GetResult();
				}

				return model;
			}).ToArray();
		}
	}
}
