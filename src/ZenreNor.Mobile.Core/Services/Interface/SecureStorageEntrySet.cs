/*
 * A data contract wrapping a HashSet of secure storage entries. Its attributes mark it as kept on
 * logout and as data structure version 1, which is how SecureStorageEntry reads them for its type
 * argument.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using ZenreNor.MacAllan;
using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Core.Services.Interface
{
	/// <summary>
	/// This class represents set of <see cref="ISecureStorageEntry"/>
	/// </summary>
	[ShouldNotBeDeleted]
	[DataStructureVersion(1)]
	[DataContract]
	public class SecureStorageEntrySet
	{
		/// <summary>
		/// For SecureStorageEntry items, entries with the same key and storage-scope prefix count
		/// as duplicates in this set.
		/// </summary>
		[DataMember]
		public HashSet<ISecureStorageEntry> Value { get; private set; } = new HashSet<ISecureStorageEntry>();

		#region Constructors
		public SecureStorageEntrySet() { }
		public SecureStorageEntrySet(HashSet<ISecureStorageEntry> secureStorageEntries)
		{
			// The given set is stored as is; passing null leaves Value null.
			Value = secureStorageEntries;
		}
		#endregion
	}
}
