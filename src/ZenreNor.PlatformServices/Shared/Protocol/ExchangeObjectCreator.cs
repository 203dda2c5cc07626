/*
 * Builds a graph of exchange objects in a fixed sequence. CreateObjectKey mints a key with a
 * random extra key and an empty data holder. SetFieldValue, SetObjectData and AddExchangeCommand
 * then fill that holder. A final CreateRootObject or CreateRootCollection call moves every pending
 * holder into one shared ExchangeObjectManager and empties the key set. Object and collection
 * field values are passed in as keys and turned into managed ExchangeObject or ExchangeCollection
 * proxies that look up their data through that same manager. After a root exists, later calls fail
 * with InvalidOperationException, either through EnsureUnlocked or because no key is owned any
 * more.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using ZenreNor.PlatformServices.Shared.Utilities;

namespace ZenreNor.PlatformServices.Shared.Protocol
{
	public sealed class ExchangeObjectCreator
	{
		/// <summary>
		/// One manager shared by every proxy this creator builds and by the root. It receives the
		/// holders only when a root is created.
		/// </summary>
		private readonly ExchangeObjectManager _manager;
		/// <summary>
		/// Ownership check for every method that takes a key. It is emptied when a root is built.
		/// </summary>
		private readonly HashSet<ExchangeObjectManagerKey> _objectKeys;
		/// <summary>
		/// One pending holder per minted key, filled until root creation hands them to _manager.
		/// </summary>
		private readonly Dictionary<ExchangeObjectManagerKey, ExchangeObjectDataHolder> _holders;
		/// <summary>
		/// Set by CreateRootObject and SealRootCollection, and read by EnsureUnlocked.
		/// </summary>
		private bool _sealed;

		/// <summary>
		/// These constants supply the view mode and data template for every proxy, collection and
		/// root created here.
		/// </summary>
		private const string ViewMode = "Custom";
		private const string DataTemplate = "Custom";

		public ExchangeObjectCreator()
		{
			_sealed = false;

			_manager = new ExchangeObjectManager();
			_objectKeys = new HashSet<ExchangeObjectManagerKey>();
			_holders = new Dictionary<ExchangeObjectManagerKey, ExchangeObjectDataHolder>();
		}

		private void EnsureUnlocked()
		{
			if (_sealed)
				throw new InvalidOperationException("ExchangeObjectCreator is sealed, a root object/collection is alread created.");
		}

		/// <summary>
		/// A new Guid-derived extra key is generated on each call. Each call therefore yields a new
		/// key with its own empty holder, even when the same objectId is passed twice.
		/// </summary>
		public ExchangeObjectManagerKey CreateObjectKey(HiXObjectReference objectId)
		{
			EnsureUnlocked();

			var extraKey = CryptographyUtilities.GetHexadecimalString(Guid.NewGuid().ToByteArray());

			var key = new ExchangeObjectManagerKey(objectId, extraKey);
			_objectKeys.Add(key);

			var holder = new ExchangeObjectDataHolder();
			_holders.Add(key, holder);
			return key;
		}

		/// <summary>
		/// Checks run before anything is stored: unlocked, non-null key, non-empty field name,
		/// owned key, and a name with a colon after position 0 and no dot. The field must also not
		/// already be set for this key. Example: "ns:Name" passes, ":Name" fails because IndexOf
		/// returns 0, "Name" fails with -1, and "ns:a.b" fails on the dot. Values of other types
		/// pass through unchanged.
		/// </summary>
		[SuppressMessage("ReSharper", "CanBeReplacedWithTryCastAndCheckForNull")]
		public void SetFieldValue(ExchangeObjectManagerKey key, string field, bool isTemplateData, ExchangeFieldValueType fieldValueType, object fieldValue,
			ExchangeFieldData fieldData = null)
		{
			EnsureUnlocked();

			if (key == null)
				throw new ArgumentNullException("key");

			if (string.IsNullOrEmpty(field))
				throw new ArgumentNullException("field");

			if (!_objectKeys.Contains(key))
				throw new InvalidOperationException("ObjectManagerKey (objectId: " + key.ObjectId + ", extrakey: " + key.ExtraKey + ") was not created by this ExchangeObjectCreator.");

			if (field.IndexOf(':') <= 0)
				throw new ArgumentException("Invalid field name");

			if (field.IndexOf('.') >= 0)
				throw new ArgumentException("Invalid field name");

			if (!_holders.TryGetValue(key, out var holder))
				throw new InvalidOperationException("ObjectManagerKey holder data not present");

			if (holder.Values.ContainsKey(field) == true)
				throw new InvalidOperationException("Field value for field '" + field + "' for objectId: " + key.ObjectId + ", extraKey: " + key.ExtraKey + " is already stored.");
			
			// A single referenced key becomes a managed proxy that carries only the id and extra
			// key; its data is resolved later through _manager. Nested proxies get false in
			// SetManager, and only roots get true.
			if (fieldValueType == ExchangeFieldValueType.Object)
			{
				if (fieldValue is ExchangeObjectManagerKey objectKey)
				{
					if (!_objectKeys.Contains(objectKey))
						throw new InvalidOperationException("ObjectManagerKey (objectId: " + objectKey.ObjectId + ", extrakey: " + objectKey.ExtraKey + ") was not created by this ExchangeObjectCreator.");

					var obj = ExchangeObject.CreateNewManaged(objectKey.ObjectId, objectKey.ExtraKey, new ViewVersion("~client", objectKey.ObjectId.ClassId, ViewMode, string.Empty), DataTemplate);
					obj.SetManager(_manager, false);
					fieldValue = obj;
				}
				else
				{
					throw new ArgumentException("'fieldValue' is expected to be an 'ExchangeObjectManagerKey'.");
				}
			}
			else if (fieldValueType == ExchangeFieldValueType.Collection)
			{
				// Every key must be owned and must share the first key's ClassId, compared
				// case-insensitively, so "Order" and "order" match. Because the item is added only
				// at the end, a failure part way through stores nothing for this field.
				if (fieldValue is IEnumerable<ExchangeObjectManagerKey> objectKeys)
				{
					var objects = new List<ExchangeObject>();

					foreach (var objectKey in objectKeys)
					{
						if (!_objectKeys.Contains(objectKey))
							throw new InvalidOperationException("ObjectManagerKey (objectId: " + objectKey.ObjectId + ", extrakey: " + objectKey.ExtraKey + ") was not created by this ExchangeObjectCreator.");

						if (objects.Count > 0)
						{
							if (!string.Equals(objectKey.ObjectId.ClassId, objects[0].ClassId, StringComparison.OrdinalIgnoreCase))
								throw new ArgumentException("'fieldValue' is expected to be an 'IEnumerable<ExchangeObjectManagerKey>' for objects with the same ClassId.");
						}

						var obj = ExchangeObject.CreateNewManaged(objectKey.ObjectId, objectKey.ExtraKey, new ViewVersion("~client", objectKey.ObjectId.ClassId, ViewMode, string.Empty), DataTemplate);
						obj.SetManager(_manager, false);
						objects.Add(obj);
					}

					// An empty key sequence stores a null value rather than an empty collection.
					if (objects.Count == 0)
					{
						fieldValue = null;
					}
					else
					{
						// The collection's class id and view version are taken from the first
						// object.
						var coll = new ExchangeCollection(objects[0].ClassId)
						{
							ViewVersions = { new ViewVersion("~client", objects[0].ClassId, ViewMode, string.Empty) },
							DataTemplate = DataTemplate
						};
						coll.SetManager(_manager, false);
						coll.AddRange(objects);
						fieldValue = coll;
					}
				}
				else
				{
					throw new ArgumentException("'fieldValue' is expected to be an 'IEnumerable<ExchangeObjectManagerKey>'.");
				}
			}

			var value = new ExchangeFieldValue(fieldValueType);
			value.Value = fieldValue;
			
			var item = new ExchangeObjectDataItem();
			item.IsTemplateData = isTemplateData;
			item.FieldData = fieldData;
			item.Value = value;

			// Add cannot collide here because of the ContainsKey check above.
			holder.Values.Add(field, item);
		}

		[SuppressMessage("ReSharper", "CanBeReplacedWithTryCastAndCheckForNull")]
		public void SetObjectData(ExchangeObjectManagerKey key, ExchangeObjectData objectData)
		{
			EnsureUnlocked();

			if (key == null)
				throw new ArgumentNullException("key");

			if (objectData == null)
				throw new ArgumentNullException("objectData");

			if (!_objectKeys.Contains(key))
				throw new InvalidOperationException("ObjectManagerKey (objectId: " + key.ObjectId + ", extrakey: " + key.ExtraKey + ") was not created by this ExchangeObjectCreator.");

			if (!_holders.TryGetValue(key, out var holder))
				throw new InvalidOperationException("ObjectManagerKey holder data not present");

			if (holder.ObjectData != null)
				throw new InvalidOperationException("Object data for objectId: " + key.ObjectId + ", extraKey: " + key.ExtraKey + " is already stored.");

			holder.ObjectData = objectData;
		}

		[SuppressMessage("ReSharper", "CanBeReplacedWithTryCastAndCheckForNull")]
		public void AddExchangeCommand(ExchangeObjectManagerKey key, ExchangeCommand command)
		{
			EnsureUnlocked();

			if (key == null)
				throw new ArgumentNullException("key");

			if (command == null)
				throw new ArgumentNullException("command");

			if (!_objectKeys.Contains(key))
				throw new InvalidOperationException("ObjectManagerKey (objectId: " + key.ObjectId + ", extrakey: " + key.ExtraKey + ") was not created by this ExchangeObjectCreator.");

			if (!_holders.TryGetValue(key, out var holder))
				throw new InvalidOperationException("ObjectManagerKey holder data not present");

			if (holder.ExchangeCommands.ContainsKey(command.Name) == true)
				throw new InvalidOperationException("ExchangeCommand '" + command.Name + "' for objectId: " + key.ObjectId + ", extraKey: " + key.ExtraKey + " is already stored.");

			holder.ExchangeCommands.Add(command);
		}

		/// <summary>
		/// Moves every pending holder into _manager, where StoreData seals each one, including
		/// holders never referenced from the root. It then clears both sets and marks the creator
		/// sealed. No EnsureUnlocked call is needed, because after sealing the owned-key check
		/// rejects every key. The root proxy gets true in SetManager and is sealed before it is
		/// returned.
		/// </summary>
		public ExchangeObject CreateRootObject(ExchangeObjectManagerKey key)
		{
			if (key == null)
				throw new ArgumentNullException("key");

			if (!_objectKeys.Contains(key))
				throw new InvalidOperationException("ObjectManagerKey (objectId: " + key.ObjectId + ", extrakey: " + key.ExtraKey + ") was not created by this ExchangeObjectCreator.");
			
			foreach (var kvp in _holders)
				_manager.StoreData(kvp.Key.ObjectId, kvp.Key.ExtraKey, kvp.Value);

			_holders.Clear();
			_objectKeys.Clear();

			_sealed = true;

			var obj = ExchangeObject.CreateNewManaged(key.ObjectId, key.ExtraKey, new ViewVersion("~client", key.ObjectId.ClassId, ViewMode, string.Empty), DataTemplate);
			obj.SetManager(_manager, true);
			obj.Seal();

			return obj;
		}

		/// <summary>
		/// All keys are checked before any holder moves, so a rejected or empty sequence leaves the
		/// creator usable. SetManager and sealing are left to SealRootCollection, which lets
		/// CreateRootCollection set PageInformation in between.
		/// </summary>
		private ExchangeCollection CreateRootCollectionInternal(IEnumerable<ExchangeObjectManagerKey> keys)
		{
			if (keys == null)
				throw new ArgumentNullException("keys");

			var objects = new List<ExchangeObject>();

			foreach (var objectKey in keys)
			{
				if (!_objectKeys.Contains(objectKey))
					throw new InvalidOperationException("ObjectManagerKey (objectId: " + objectKey.ObjectId + ", extrakey: " + objectKey.ExtraKey + ") was not created by this ExchangeObjectCreator.");

				if (objects.Count > 0)
				{
					if (!string.Equals(objectKey.ObjectId.ClassId, objects[0].ClassId, StringComparison.OrdinalIgnoreCase))
						throw new ArgumentException("'keys' is expected to be an 'IEnumerable<ExchangeObjectManagerKey>' for objects with the same ClassId.");
				}

				var obj = ExchangeObject.CreateNewManaged(objectKey.ObjectId, objectKey.ExtraKey, new ViewVersion("~client", objectKey.ObjectId.ClassId, ViewMode, string.Empty), DataTemplate);
				obj.SetManager(_manager, false);
				objects.Add(obj);
			}

			if (objects.Count == 0)
				throw new InvalidOperationException("Expected at least one 'ExchangeObjectManagerKey' in keys");

			var coll = new ExchangeCollection(objects[0].ClassId);
			coll.ViewVersions.Add(new ViewVersion("~client", objects[0].ClassId, ViewMode, string.Empty));
			coll.DataTemplate = DataTemplate;
			coll.AddRange(objects);

			foreach (var kvp in _holders)
				_manager.StoreData(kvp.Key.ObjectId, kvp.Key.ExtraKey, kvp.Value);

			_holders.Clear();
			_objectKeys.Clear();

			return coll;
		}

		/// <summary>
		/// Only this step marks the creator sealed on the collection path; the collection gets true
		/// in SetManager, like the root object.
		/// </summary>
		private ExchangeCollection SealRootCollection(ExchangeCollection root)
		{
			_sealed = true;
			
			root.SetManager(_manager, true);
			root.Seal();
			return root;
		}

		public ExchangeCollection CreateRootCollection(IEnumerable<ExchangeObjectManagerKey> keys)
		{
			return CreateRootCollection(keys, null);
		}

		/// <summary>
		/// PageInformation is assigned only when it is non-null, so the one-argument overload
		/// leaves the collection's default.
		/// </summary>
		public ExchangeCollection CreateRootCollection(IEnumerable<ExchangeObjectManagerKey> keys, PageInformation pageInformation)
		{
			var root = CreateRootCollectionInternal(keys);

			if (pageInformation != null)
				root.PageInformation = pageInformation;

			return SealRootCollection(root);
		}
	}
}
