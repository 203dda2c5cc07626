using ZenreNor.Mobile.Core.Services;
using SQLite;
using System;

namespace ZenreNor.Mobile.Core
{
	/// <summary>
	/// A wrapper for <see cref="ISupportsPersistency"/> so that data can be passed
	/// along to the <see cref="PersistencyService"/>
	/// </summary>
	public sealed class PersistedObject
	{
		/// <summary>
		/// Default constructor, required for SQLite-usage
		/// </summary>
		public PersistedObject()
		{
		}

		/// <summary>
		/// Group defaults to the runtime type's full name when null, so objects of one type share a
		/// group unless a caller names one.
		/// </summary>
		public PersistedObject(ISupportsPersistency obj, string group, int? dataStructureVersion)
			: this()
		{
			// Id stays null so SQLite's auto-increment assigns the key on insert.
			Id = null;

			Group = group ?? obj.GetType().FullName;
			ObjectId = obj.ObjectId;
			// Local time, not UTC, is stored here.
			Timestamp = DateTime.Now;
			DataStructureVersion = dataStructureVersion;

			// Runs last because it reads obj.Data; a null Data leaves DataStream null.
			UpdateDataStream(obj);
		}

		public PersistedObject(ISupportsPersistency obj, string group, string environmentId, int? dataStructureVersion)
			: this(obj, group, dataStructureVersion)
		{
			Environment = environmentId;
		}

		public PersistedObject(ISupportsPersistency obj, string group, string environmentId, string userId, int? dataStructureVersion)
			: this(obj, group, environmentId, dataStructureVersion)
		{
			// if userId is null, this PersistedObject will not be user relevant
			UserId = userId;
		}

		/// <summary>
		/// Primary key of the <see cref="PersistedObject"/>
		/// </summary>
		[PrimaryKey, AutoIncrement, Indexed]
		public int? Id
		{
			get;
			set;
		}

		/// <summary>
		/// The version of the data structure of this persisted object
		/// </summary>
		[Indexed]
		public int? DataStructureVersion
		{
			get;
			set;
		}

		/// <summary>
		/// The optional user id by whome this PersistedObject was persisted
		/// </summary>
		[Indexed]
		public string UserId
		{
			get;
			set;
		}

		/// <summary>
		/// The environment id for which this PersistedObject is persisted
		/// </summary>
		[Indexed]
		public string Environment
		{
			get;
			set;
		}

		/// <summary>
		/// The <see cref="ISupportsPersistency.ObjectId"/> of the <see cref="ISupportsPersistency"/>
		/// object that contains this <see cref="PersistedObject"/>
		/// </summary>
		[Indexed, NotNull]
		public string ObjectId
		{
			get;
			set;
		}

		/// <summary>
		/// The group this <see cref="PersistedObject"/> belongs to
		/// </summary>
		[Indexed, NotNull]
		public string Group
		{
			get;
			set;
		}

		/// <summary>
		/// The timestamp of this <see cref="PersistedObject"/>
		/// </summary>
		[NotNull]
		public DateTime Timestamp
		{
			get;
			set;
		}

		/// <summary>
		/// The data in this <see cref="PersistedObject"/>
		/// </summary>
		public string DataStream
		{
			get;
			set;
		}

		/// <summary>
		/// Tiny utility method for updating this <see cref="PersistedObject"/>'s <see cref="DataStream"/>
		/// </summary>
		/// <param name="obj">The object that contains the data in it's <see cref="ISupportsPersistency.Data"/></param>
		internal void UpdateDataStream(ISupportsPersistency obj)
		{
			object data = obj.Data;
			if (data != null)
			{
				// Serialized with the runtime type of the data, not the declared type.
				DataStream = PersistencyService.SerializeData(data, data.GetType());
			}
		}
	}
}
