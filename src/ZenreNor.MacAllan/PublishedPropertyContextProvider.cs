using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace ZenreNor.MacAllan
{
	/// <summary>
	/// Helper class which manages the published properties of an <see cref="IContextProvider"/>.
	/// </summary>
	internal abstract class PublishedPropertyContextProvider : IContextProvider
	{
		/// <summary>
		/// A list with the cached properties which have been discovered from the property providers attached.
		/// </summary>
		private readonly List<INotifyPropertyChanged> _cachedPropertyProviders = new List<INotifyPropertyChanged>();

		/// <summary>
		/// A list with the cached dynamic properties.
		/// </summary>
		private readonly List<INotifyPropertyChanged> _cachedDynamicPropertyProviders = new List<INotifyPropertyChanged>();

		/// <summary>
		/// The published property values.
		/// </summary>
		private PublishedPropertyValueCollection _publishedPropertyValues = new PublishedPropertyValueCollection();

		/// <summary>
		/// Updates the application context.
		/// </summary>
		protected abstract void UpdateContext();

		/// <summary>
		/// Returns the <paramref name="classId"/> typed objects.
		/// </summary>
		/// <param name="classId">The classId of those objects to obtain. If <c>null</c> <paramref name="category"/> acts as the only filter.</param>
		/// <param name="category">The category of those objects to obtain. If <see cref="ExportToContextCategory.Unknown"/> <paramref name="classId"/> acts as the only filter.</param>
		/// <returns>The specified objects.</returns>
		public abstract IEnumerable<object> GetObjectsByClassId(string classId, ExportToContextCategory category);

		/// <summary>
		/// Returns the <paramref name="classId"/> typed collections.
		/// </summary>
		/// <param name="classId">The classId of those collections to obtain. If <c>null</c> <paramref name="category"/> acts as the only filter.</param>
		/// <param name="category">The category of those collections to obtain. If <see cref="ExportToContextCategory.Unknown"/> <paramref name="classId"/> acts as the only filter.</param>
		/// <returns>The specified collections.</returns>
		public abstract IEnumerable<object> GetCollectionsByClassId(string classId, ExportToContextCategory category);

		/// <summary>
		/// Returns the objects.
		/// </summary>
		/// <returns>The specified objects.</returns>
		public abstract IEnumerable<object> GetObjects();

		/// <summary>
		/// Returns the collections.
		/// </summary>
		/// <returns>The specified collections.</returns>
		public abstract IEnumerable<object> GetCollections();

		/// <summary>
		/// Gets or sets the classId and value combinations for this <see cref="IContextProvider"/>.
		/// </summary>
		internal PublishedPropertyValueCollection PublishedPropertyValues
		{
			// When HasAccesToMainThread returns false, callers get a fresh empty collection, so
			// every query below yields nothing instead of reading the cached values from another
			// thread.
			get => HasAccesToMainThread() ? _publishedPropertyValues : new PublishedPropertyValueCollection();
			// The setter ignores the thread check; it replaces the backing collection outright.
			set => _publishedPropertyValues = value;
		}

		/// <summary>
		/// Indicates whether the published property values are empty.
		/// </summary>
		public bool IsEmpty => _publishedPropertyValues.Count == 0;

		/// <summary>
		/// Adds the specified property provider to this provider.
		/// </summary>
		public void AddPropertyProvider(INotifyPropertyChanged propertyProvider) => _cachedPropertyProviders.Add(propertyProvider);

		/// <summary>
		/// Detaches the property provider's and clears the chached property providers.
		/// </summary>
		public void DetachAndClearPropertyProviders()
		{
			// Handlers are unhooked before the lists are cleared; clearing first would leave
			// subscriptions that nothing can remove and UpdateContext would keep firing.
			_cachedPropertyProviders.ForEach(provider => provider.PropertyChanged -= PropertyProviderPropertyChanged);
			_cachedPropertyProviders.Clear();
			// Dynamic providers are added on every UpdatePublishedPropertyValues pass, so this
			// list is emptied here as well to avoid the same provider being counted twice.
			_cachedDynamicPropertyProviders.ForEach(provider => provider.PropertyChanged -= PropertyProviderPropertyChanged);
			_cachedDynamicPropertyProviders.Clear();
		}

		/// <summary>
		/// Atttach all property providers.
		/// </summary>
		public void AttachPropertyProviders()
		{
			// Calling this twice without a detach in between subscribes the handler twice, and
			// each change then runs UpdateContext twice.
			_cachedPropertyProviders.ForEach(provider => provider.PropertyChanged += PropertyProviderPropertyChanged);
			_cachedDynamicPropertyProviders.ForEach(provider => provider.PropertyChanged += PropertyProviderPropertyChanged);
		}

		/// <summary>
		/// Process the <paramref name="sender"/> <see cref="INotifyPropertyChanged.PropertyChanged"/> event.
		/// </summary>
		private void PropertyProviderPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// A dynamic provider triggers an update for any property name; a static provider only
			// for names that are exported to the context, so unrelated property changes do not
			// rebuild it.
			if (sender is IDynamicExportToContextProperties || ContextPropertyProvider.Instance.GetExportToContextProperties(sender.GetType()).Any(cp => cp.Name == e.PropertyName))
			{
				// The dynamicFilter mechanism or the property mechanism notified us that something has changed.
				UpdateContext();
			}
		}

		/// <summary>
		/// Clears the cached published property values.
		/// </summary>
		internal void ClearPropertyValues() => _publishedPropertyValues.Clear();

		/// <summary>
		/// Returns the <paramref name="classId"/> typed objects that are of type <typeparamref name="TObject"/>.
		/// </summary>
		/// <typeparam name="TObject">The type of the objects.</typeparam>
		/// <param name="classId">The classId of those objects to obtain. If <c>null</c> <paramref name="category"/> acts as the only filter.</param>
		/// <param name="category">The category of those objects to obtain. If <see cref="ExportToContextCategory.Unknown"/> <paramref name="classId"/> acts as the only filter.</param>
		/// <returns>The specified objects.</returns>
		public IEnumerable<TObject> GetObjectsByClassId<TObject>(string classId, ExportToContextCategory category)
		{
			// Entries with a null Value are skipped, because ReplaceAll may set a Value to null
			// after it was published.
			var ppvQuery = from ppv in PublishedPropertyValues
						   where ppv.PropertyType == PublishedPropertyType.Object
								 && (classId == null || ppv.ClassId == classId)
								 && (category == ExportToContextCategory.Unknown || ppv.Category == category)
								 && ppv.Value != null
						   select ppv.Value;
			// Distinct removes the same instance published under several properties; ToList takes
			// a snapshot so later changes to the collection do not affect the result.
			return (from obj in ppvQuery
					where obj is TObject
						select (TObject)obj).Distinct().ToList();
		}

		/// <summary>
		/// Returns the <paramref name="classId"/> typed collections that are of type <typeparamref name="TCollection"/>.
		/// </summary>
		/// <typeparam name="TCollection">The type of the collections.</typeparam>
		/// <param name="classId">The classId of those collections to obtain. If <c>null</c> <paramref name="category"/> acts as the only filter.</param>
		/// <param name="category">The category of those collections to obtain. If <see cref="ExportToContextCategory.Unknown"/> <paramref name="classId"/> acts as the only filter.</param>
		/// <returns>The specified collections.</returns>
		public IEnumerable<TCollection> GetCollectionsByClassId<TCollection>(string classId, ExportToContextCategory category)
		{
			// Same filter as GetObjectsByClassId, but only entries typed as Collection match;
			// entries with PublishedPropertyType.Unknown are never returned by either.
			var ppvQuery = from ppv in PublishedPropertyValues
						   where ppv.PropertyType == PublishedPropertyType.Collection
								 && (classId == null || ppv.ClassId == classId)
								 && (category == ExportToContextCategory.Unknown || ppv.Category == category)
								 && ppv.Value != null
						   select ppv.Value;
			return (from obj in ppvQuery
					where obj is TCollection
						select (TCollection)obj).Distinct().ToList();
		}

		/// <summary>
		/// Returns the <see cref="ClassId"/> typed objects that are of type <typeparamref name="TObject"/>.
		/// </summary>
		/// <typeparam name="TObject">The type of the objects.</typeparam>
		/// <returns>The specified objects.</returns>
		public IEnumerable<TObject> GetObjects<TObject>()
		{
			// No classId or category filter is applied; every non-null object value counts.
			var ppvQuery = from ppv in PublishedPropertyValues
						   where ppv.PropertyType == PublishedPropertyType.Object
								 && ppv.Value != null
						   select ppv.Value;
			return (from ppv in ppvQuery
					where ppv is TObject
						select (TObject)ppv).Distinct().ToList();
		}

		/// <summary>
		/// Returns the <see cref="ClassId"/> typed collections that are of type <typeparamref name="TCollection"/>.
		/// </summary>
		/// <typeparam name="TCollection">The type of the collections.</typeparam>
		/// <returns>The specified collections.</returns>
		public IEnumerable<TCollection> GetCollections<TCollection>()
		{
			// No classId or category filter is applied; every non-null collection value counts.
			var ppvQuery = from ppv in PublishedPropertyValues
						   where ppv.PropertyType == PublishedPropertyType.Collection
								 && ppv.Value != null
						   select ppv.Value;
			return (from ppv in ppvQuery
					where ppv is TCollection
						select (TCollection)ppv).Distinct().ToList();
		}

		/// <summary>
		/// An extra validation for detemining whether <paramref name="propertyValue"/> should be exported.
		/// This method is only intended to filter methods based on context (for example: based on database session).
		/// </summary>
		/// <param name="propertyValue">The property value to validate.</param>
		/// <returns>Returns <c>true</c> if the specified property value is valid.</returns>
		protected virtual bool IsValidPropertyValue(object propertyValue)
		{
			// Subclasses override this to drop values that do not fit the current context; the
			// base accepts everything, including null.
			return true;
		}

		/// <summary>
		/// Override to return false when called off the main thread; PublishedPropertyValues then
		/// exposes an empty collection.
		/// </summary>
		protected virtual bool HasAccesToMainThread()
		{
			// The base assumes access is always allowed.
			return true;
		}

		/// <summary>
		/// Updates the published property values.
		/// </summary>
		internal void UpdatePublishedPropertyValues()
		{
			// determine publishedPropertyValues
			List<PublishedPropertyValue> publishedPropertyValues = (from provider in _cachedPropertyProviders.Select(provider => DeterminePublishedPropertyValues(provider))
																	from ppvs in provider
																	select ppvs).ToList();
			// Null values are removed here because IsValidPropertyValue lets them through by
			// default.
			RemoveInvalidValues(publishedPropertyValues);

			// The values are first gathered in a separate collection so that Distinct can run over
			// the full set before anything is added to the live collection.
			var unfilteredPublishedProperties = new PublishedPropertyValueCollection();
			// Distinct uses GetHashCode and IEquatable from PublishedPropertyValue, so two entries
			// with the same Category, ClassId and Value collapse into one even when they come from
			// different providers or properties.
			publishedPropertyValues.ForEach(ppv => unfilteredPublishedProperties.Add(ppv));

			// Values are appended without clearing, so callers must call ClearPropertyValues first
			// or the entries of earlier passes remain.
			foreach (var publishedPropertyValue in unfilteredPublishedProperties.Distinct())
			{
				_publishedPropertyValues.Add(publishedPropertyValue);
			}
		}

		/// <summary>
		/// Removes the property values without a value and the objects which are not valid.
		/// </summary>
		/// <param name="propertyValues">The property values.</param>
		private static void RemoveInvalidValues(List<PublishedPropertyValue> propertyValues)
		{
			// The loop walks backwards so that RemoveAt does not shift the elements still to be
			// visited.
			for (int index = propertyValues.Count - 1; index >= 0; index--)
			{
				var propertyValue = propertyValues[index];
				// Only Object entries are checked with IsValidOrNewObject; collection entries are
				// kept as long as they are not null.
				if (propertyValue.Value == null || (propertyValue.PropertyType == PublishedPropertyType.Object && !ObjectHelper.IsValidOrNewObject(propertyValue.Value)))
				{
					propertyValues.RemoveAt(index);
				}
			}
		}

		/// <summary>
		/// Gets all properties decorated with an <see cref="ExportToContextAttribute" /> inside the <paramref name="propertyProvider" />.
		/// </summary>
		/// <param name="propertyProvider">The object to look in.</param>
		/// <returns>The properties found.</returns>
		private IEnumerable<PublishedPropertyValue> DeterminePublishedPropertyValues(object propertyProvider)
		{
			// A fresh collection is built per provider, so the Provider assignment below only
			// touches this provider's values.
			var publishedPropertyValues = new System.Collections.ObjectModel.Collection<PublishedPropertyValue>();

			var exportProperties = ContextPropertyProvider.Instance.GetExportToContextProperties(propertyProvider);

			foreach (var exportProperty in exportProperties)
			{
				var propertyValue = exportProperty.GetValue(propertyProvider);

				// A property whose value implements IDynamicExportToContextProperties is expanded
				// into its named properties and is not itself published.
				if (propertyValue is IDynamicExportToContextProperties dynamicProperties)
				{
					// handle the dynamic properties
					var publishedProperty = new PublishedProperty(exportProperty);
					// The dynamic object is cast to INotifyPropertyChanged inside; a dynamic
					// provider that does not implement it throws InvalidCastException.
					ProcessDynamicProperties(publishedProperty, publishedPropertyValues, dynamicProperties);
				}
				else
				{
					// process the static properties
					ProcessStaticProperty(exportProperty, propertyProvider, propertyValue, publishedPropertyValues);
				}
			}

			// Provider is set after both kinds of processing so that static and dynamic values get
			// it alike.
			foreach (PublishedPropertyValue publishedPropertyValue in publishedPropertyValues)
			{
				publishedPropertyValue.Provider = propertyProvider;
			}

			return publishedPropertyValues;
		}

		/// <summary>
		/// Processes a static property.
		/// </summary>
		/// <param name="exportProperty">The property to process.</param>
		/// <param name="propertyProvider">The property provider.</param>
		/// <param name="propertyValue">The property.</param>
		/// <param name="publishedPropertyValues">The published property values collection.</param>
		private void ProcessStaticProperty(IContextProperty exportProperty, object propertyProvider, object propertyValue,
            System.Collections.ObjectModel.Collection<PublishedPropertyValue> publishedPropertyValues)
		{
			// When the value is rejected, nothing is added for this property.
			if (IsValidPropertyValue(propertyValue))
			{
				var publishedProperty = new PublishedProperty(exportProperty);
				PublishedPropertyType publishedPropertyType = publishedProperty.PropertyType;
				// The class id is taken from the property for this specific provider instance, not
				// from the type alone.
				string classId = exportProperty.GetClassId(propertyProvider);
				ExportToContextCategory category = exportProperty.ExportToContextAttribute.ExportToContextCategory;
				var publishedPropertyValue = new PublishedPropertyValue(publishedProperty, publishedPropertyType, classId, category, propertyValue);
				publishedPropertyValues.Add(publishedPropertyValue);
			}
		}

		/// <summary>
		/// Processes the dynamic properties.
		/// </summary>
		/// <param name="publishedProperty">The published property containing base information about this property.</param>
		/// <param name="publishedPropertyValues">The collection to add the published property values to.</param>
		/// <param name="dynamicProperties">The object owning the dynamic property.</param>
        private void ProcessDynamicProperties(PublishedProperty publishedProperty,
				System.Collections.ObjectModel.Collection<PublishedPropertyValue> publishedPropertyValues,
				IDynamicExportToContextProperties dynamicProperties)
		{
			// cache the dynamic providers for 1) attach/detach PropertyChanged and the property provider itself the filter mechanism and 2) dynamic property name retrieval
			_cachedDynamicPropertyProviders.Add(dynamicProperties);

			// process each name of the dynamic provider
			foreach (string propertyName in dynamicProperties.DynamicPropertyNames)
			{
				// the dynamic properties are just normal properties, so these can also be null
				object propertyValue = dynamicProperties[propertyName];
				// The value may be null here; RemoveInvalidValues drops it later.
				if (IsValidPropertyValue(propertyValue))
				{
					string classId = dynamicProperties.ClassIdOfProperty(propertyName);

					Type propertyType = dynamicProperties.TypeOfProperty(propertyName);
					// When the dynamic object reports no type, the entry stays Unknown and none of
					// the typed queries return it.
					var publishedPropertyType = PublishedPropertyType.Unknown;
					if (propertyType != null)
					{
						// Any type that is not an object type is treated as a collection, without
						// checking IsAssignableFromCollection.
						publishedPropertyType = ObjectHelper.IsAssignableFromObject(propertyType) ? PublishedPropertyType.Object : PublishedPropertyType.Collection;
					}
					// Dynamic values always get category Unknown, so a query for a specific
					// category never returns them.
					publishedPropertyValues.Add(new PublishedPropertyValue(publishedProperty, publishedPropertyType, classId, ExportToContextCategory.Unknown, propertyValue));
				}
			}
		}
	}
}
