/*
 * Keeps sealed data holders keyed by object id and extra key, and serializes them as its Data
 * member. StoreData seals a holder and adds it, throwing for a key already present as
 * Dictionary.Add does. GetObjectData returns the holder, or null if it is absent, after pointing
 * the holder's nested proxies back at this manager.
 */
using System;
using System.Runtime.Serialization;

namespace ZenreNor.PlatformServices.Shared.Protocol
{
	[Serializable]
	[DataContract(Namespace = "http://schemas.zenrenor.com/platformservices/datacontract")]
	public sealed class ExchangeObjectManager
	{
		private ExchangeObjectManagerData _data;

		public ExchangeObjectManager()
		{
		}

		internal ExchangeObjectDataHolder GetObjectData(HiXObjectReference objectId, string extraKey)
		{
			ExchangeObjectDataHolder holder;
			if (Data.TryGetValue(new ExchangeObjectManagerKey(objectId, extraKey), out holder))
			{
				holder.SetManager(this);
				return holder;
			}

			return null;
		}

		/// <summary>
		/// This member is private but marked DataMember, so the dictionary travels with the
		/// manager. The getter creates it on demand, which also covers a deserialized manager whose
		/// data member was missing.
		/// </summary>
		[DataMember]
		private ExchangeObjectManagerData Data
		{
			get
			{
				if (_data == null)
					_data = new ExchangeObjectManagerData();

				return _data;
			}
			set { _data = value; }
		}

		internal void StoreData(HiXObjectReference objectId, string extraKey, ExchangeObjectDataHolder data)
		{
			data.Seal();
			var key = new ExchangeObjectManagerKey(objectId, extraKey);
			Data.Add(key, data);
		}
	}
}
