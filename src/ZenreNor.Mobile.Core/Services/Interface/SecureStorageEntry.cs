using System;
using System.Reflection;
using System.Runtime.Serialization;
using ZenreNor.MacAllan;
using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Core.Services.Interface
{
	/// <summary>
	/// This class represents a single entry within <see cref="ISecureStorageService"/>
	/// </summary>
	[DataContract]
	internal class SecureStorageEntry<T> : ISecureStorageEntry, IEquatable<ISecureStorageEntry>
	{
		#region Properties

		/// <summary>
		/// Returns true if this value is unencrypted, else false. This property reads the <see cref="NonSensitiveDataAttribute"/> of <typeparamref name="T"/> if it exists.
		/// </summary>
		public bool IsNonSensitiveData => typeof(T).GetCustomAttribute<NonSensitiveDataAttribute>() != null;

		/// <summary>
		/// Returns true if this value should not be deleted on logout, else false. <see cref="ShouldNotBeDeletedAttribute"/>.
		/// </summary>
		public bool ShouldNotBeDeleted => typeof(T).GetCustomAttribute<ShouldNotBeDeletedAttribute>() != null;
		
		[DataMember]
		public string SecureStorageKey { get; private set; }
		
		[DataMember]
		public StorageScope StorageScope { get; private set; }

		[DataMember]
		public int DataStructureVersion { get; private set; }

		[DataMember]
		public string SerializedData { get; set; }

		[DataMember]
		public string Identifier { get; private set; }
		#endregion

		#region Constructors

		public SecureStorageEntry() { }

		public SecureStorageEntry(string secureStorageKey, string serializedData, StorageScope storageScope, int dataStructureVersion, string identifier)
		{
			SecureStorageKey = secureStorageKey;
			StorageScope = storageScope;
			DataStructureVersion = dataStructureVersion;
			SerializedData = serializedData;
			Identifier = identifier;
		}

		#endregion

		#region IEquatable
		public override bool Equals(object other)
		{
			// A direct cast: comparing with an object that is not an ISecureStorageEntry throws
			// InvalidCastException instead of returning false.
			ISecureStorageEntry otherEntry = (ISecureStorageEntry)other;
			return Equals(otherEntry);
		}

		public override int GetHashCode()
		{
			// Hashes key plus scope prefix, the same fields Equals compares, so two scopes sharing
			// a prefix are the same entry in a set. A null key throws here.
			return SecureStorageKey.GetHashCode() + StorageScope.GetStoragePrefix().GetHashCode();
		}

		#endregion

		#region ISecureStorageEntry
		/// <summary>
		/// Version declared on T by attribute. A missing attribute means version 0. Compare it with
		/// DataStructureVersion to detect stored data of an older shape.
		/// </summary>
		public int GetCurrentDataStructurerVersion()
		{
			var dataStructureVersionAttribute = typeof(T).GetCustomAttribute<DataStructureVersionAttribute>();
			return dataStructureVersionAttribute?.DataStructureVersion ?? 0;
		}
		public bool Equals(ISecureStorageEntry other)
		{
			if(other == null)
			{
				return false;
			}
			else
			{
				// Equality ignores data, version and identifier, so an updated value replaces the
				// old one in a HashSet keyed by storage slot.
				return other.SecureStorageKey.Equals(SecureStorageKey) && other.StorageScope.GetStoragePrefix().Equals(StorageScope.GetStoragePrefix());
			}
		}
		#endregion
	}
}
