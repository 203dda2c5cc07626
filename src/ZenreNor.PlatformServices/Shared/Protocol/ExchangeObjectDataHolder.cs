/*
 * Stores everything known about one exchange object: field items keyed by field name, optional
 * object-level data and named commands. Sealing cascades to the commands, the object data and the
 * Values dictionary before the base seal runs. ExchangeObjectManager.GetObjectData calls
 * SetManager so that nested object and collection proxies resolve through that manager. Both
 * collections are created lazily on first read. Clone registers a new holder with an
 * ExchangeObjectManagerCloner before copying the items into it.
 */
using System;
using System.Runtime.Serialization;
using ZenreNor.PlatformServices.Shared.Common;

namespace ZenreNor.PlatformServices.Shared.Protocol
{
	[Serializable]
	[DataContract(Namespace = "http://schemas.zenrenor.com/platformservices/datacontract")]
	public sealed class ExchangeObjectDataHolder : SealableObject
	{
		private ExchangeObjectData _objectData;
		private SealableStringDictionary<ExchangeObjectDataItem> _values;
		private SealableNamedCollection<ExchangeCommand> _exchangeCommands;

		/// <summary>
		/// True only between the serialization callbacks. It keeps the ExchangeCommands getter from
		/// creating an empty collection during serialization, so a holder without commands omits
		/// that member under EmitDefaultValue = false.
		/// </summary>
		[NonSerialized]
		private bool _isSerializing;
		
		[OnSerializing]
		private void OnSerializing(StreamingContext context)
		{
			_isSerializing = true;
		}

		[OnSerialized]
		private void OnSerialized(StreamingContext context)
		{
			_isSerializing = false;
		}

		[DataMember]
		public SealableStringDictionary<ExchangeObjectDataItem> Values
		{
			get
			{
				// SealInternal reads this getter, so sealing creates the dictionary if it is
				// missing and then seals it.
				if (_values == null)
					_values = new SealableStringDictionary<ExchangeObjectDataItem>(true);
				
				return _values;
			}
			private set
			{
				// Can be set using DataContractSerializer, but not intended for external data
				EnsureUnlocked();
				_values = value;
			}
		}

		[DataMember(EmitDefaultValue = false)]
		public ExchangeObjectData ObjectData
		{
			get { return _objectData; }
			set
			{
				EnsureUnlocked();
				_objectData = value;
			}
		}

		[DataMember(EmitDefaultValue = false)]
		public SealableNamedCollection<ExchangeCommand> ExchangeCommands
		{
			get
			{
				if (_exchangeCommands == null && !_isSerializing)
				{
					var coll = new SealableNamedCollection<ExchangeCommand>(true);
					// A collection first created after the holder is sealed is sealed at once, so
					// it cannot accept commands.
					if (IsSealed)
						coll.Seal();

					_exchangeCommands = coll;
				}

				return _exchangeCommands;
			}
			private set
			{
				// Can be set using DataContractSerializer, but not intended for external data
				EnsureUnlocked();
				_exchangeCommands = value;
			}
		}

		protected override void SealInternal()
		{
			if (_exchangeCommands != null)
				_exchangeCommands.Seal();

			if (_objectData != null)
				_objectData.Seal();

			Values.Seal();
			base.SealInternal();
		}

		/// <summary>
		/// Attaches the manager, with false, to each Object or Collection field value. Other value
		/// types and null values are skipped.
		/// </summary>
		internal void SetManager(ExchangeObjectManager manager)
		{
			foreach (var kvp in Values)
			{
				if (kvp.Value.Value.ValueType == ExchangeFieldValueType.Object)
				{
					var obj = (ExchangeObject) kvp.Value.Value.Value;
					if (obj != null)
						obj.SetManager(manager, false);
				}
				else if (kvp.Value.Value.ValueType == ExchangeFieldValueType.Collection)
				{
					var coll = (ExchangeCollection) kvp.Value.Value.Value;
					if (coll != null)
						coll.SetManager(manager, false);
				}
			}
		}

		/// <summary>
		/// Nothing is returned; the new holder is reachable only through the cloner. It is stored
		/// there before its Values are filled, so it is already registered while each item's
		/// Clone(cloner) runs. Object data and commands are cloned only when present.
		/// </summary>
		public void Clone(HiXObjectReference objectId, string extraKey, ExchangeObjectManagerCloner cloner)
		{
			var holder = new ExchangeObjectDataHolder();

			if (_objectData != null)
				holder.ObjectData = ObjectData.Clone();

			if (_exchangeCommands != null)
			{
				foreach (var command in ExchangeCommands)
					holder.ExchangeCommands.Add(command.Clone());
			}

			cloner.StoreHolder(objectId, extraKey, holder);
			
			foreach (var kvp in Values)
				holder.Values.Add(kvp.Key, kvp.Value.Clone(cloner));
		}
	}
}
