using System;

namespace ZenreNor.Mobile.Core
{
	/// <summary>
	/// A wrapper that implements the <see cref="ISupportsPersistency"/> interface
	/// so it can be persisted by the MacAllan OfflineStorage capabilities
	/// </summary>
	public class PersistedWrapper : ISupportsPersistency
	{
		private readonly object _data;
		private readonly string _objectId;
		private readonly string _userId;
		private readonly Type _dataTypeForVersioning;

		/// <summary>
		/// With no explicit versioning type the runtime type of data is used; null data gives a
		/// null versioning type.
		/// </summary>
		public PersistedWrapper(object data, string objectId, Type dataTypeForVersioning = null)
		{
			_data = data;
			_objectId = objectId;
			_dataTypeForVersioning = dataTypeForVersioning ?? data?.GetType();
		}

		/// <summary>
		/// A null userId keeps the wrapper free of user scoping.
		/// </summary>
		public PersistedWrapper(object data, string objectId, string userId, Type dataTypeForVersioning = null)
			: this(data, objectId, dataTypeForVersioning)
		{
			_userId = userId;
		}

		object ISupportsPersistency.Data => _data;
		string ISupportsPersistency.ObjectId => _objectId;
		public string UserId => _userId;
		public Type DataTypeForVersioning => _dataTypeForVersioning;
	}
}
