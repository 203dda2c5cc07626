/*
 * Models one editable element of a dynamic form view. The element's current value sits in the
 * Value field of a nested DynamicTypedValue object. OnInitialized snapshots it as OriginalValue,
 * which serves as the baseline for ValueChanged, RollBack and the clearing rule. The Value setter
 * guards edits, LookupValue maps lookup choices onto Value, and GetElementValue turns the current
 * value into a post value keyed by the source class and field name.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Medication.Models.Base;
using ZenreNor.PlatformServices.Medication.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace ZenreNor.Mobile.Modules.Medication.Models.View
{
    public class Element : ObjectModel
    {
        public ElementLookup _lookUpValue;
        /// <summary>
        /// Local lock, combined with the server's ReadOnly field by OR. Setting it to false cannot
        /// unlock a field the server marked read-only.
        /// </summary>
        private bool _readOnly;

        public bool IsFocused { get; set; }

        public Element(ExchangeObject dataSource)
            : base(dataSource)
        {
        }

        /// <summary>
        /// The snapshot is taken after base initialization and is never updated later.
        /// </summary>
        protected override void OnInitialized()
        {
            base.OnInitialized();
            OriginalValue = Value;
        }

        /// <summary>
        /// Entries of the lookup collection are wrapped as ElementLookup, so LookupCollection can
        /// return typed entries.
        /// </summary>
        protected override IObjectModelField CreateField(string name, ExchangeField field)
        {
            switch (name)
            {
                case ExchangeObjectNames.LookupCollection:
                    {
                        return new CollectionObjectModelField<ElementLookup>(name, field,
                            obj => new ElementLookup(obj), this);
                    }
                default:
                    return base.CreateField(name, field);
            }
        }

        public IEnumerable<ElementLookup> LookupCollection => base[ExchangeObjectNames.LookupCollection].ValueAs<IEnumerable<ElementLookup>>();

        public ElementLookup LookupValue
        {
            // Returns the first lookup entry whose object has the same ObjectId as the current
            // value, or null when none matches.
            get => LookupCollection.FirstOrDefault(obj => obj.Object.ObjectId.Equals(((ObjectModel)_value)?.ObjectId));
            set
            {
                // Goes through the Value setter, so read-only and unchanged writes are ignored
                // here too. Clearing the selection writes null.
                Value = value?.Object;
                RaisePropertyChanged("LookupValue");
            }
        }

        public bool ReadOnly
        {
            get => _readOnly || base[ExchangeObjectNames.ReadOnly].ValueAs<bool>();
            set
            {
                _readOnly = value;
                RaisePropertyChanged(nameof(ReadOnly));
            }
        }

        public ObjectModel Source => base[ExchangeObjectNames.Source].ValueAs<ObjectModel>();

        public string FieldName => base[ExchangeObjectNames.FieldName].ValueAs<string>();

        public string FieldDisplayName => base[ExchangeObjectNames.FieldDisplayName].ValueAs<string>();

        public string FieldDisplayValue => base[ExchangeObjectNames.FieldDisplayValue].ValueAs<string>();

        /// <summary>
        /// Reports the field type of the nested value, not of this element. GetElementValue uses it
        /// to choose how to post the value.
        /// </summary>
        public ExchangeFieldValueType ValueFieldType => ((ObjectModel)this[ExchangeObjectNames.DynamicTypedValue].Value)[ExchangeObjectNames.Value].FieldType;

        /// <summary>
        /// Also handles a null OriginalValue, for example an empty object reference.
        /// </summary>
        public bool ValueChanged => !Equals(OriginalValue, Value);

        /// <summary>
        /// Null when there was no original value. Clearing such a field therefore stores null.
        /// </summary>
        private Type ValueType => OriginalValue?.GetType();

        /// <summary>
        /// Raw access to the nested value with no guards. RollBack uses it to restore the value
        /// even when the element is read-only.
        /// </summary>
        private object _value
        {
            get => ((ObjectModel)this[ExchangeObjectNames.DynamicTypedValue].Value)[ExchangeObjectNames.Value].Value;
            set => ((ObjectModel)this[ExchangeObjectNames.DynamicTypedValue].Value)[ExchangeObjectNames.Value].Value = value;
        }

        public object Value
        {
            get => _value;
            set
            {
                // Read-only elements silently keep their value. Equal values are skipped.
                if (ReadOnly || Equals(_value, value))
                    return;
                // Clearing a value-typed field stores the default of the original type, so a
                // cleared int becomes 0 rather than null. Other fields are cleared to null.
                if (value == null && ValueType != null && ValueType.IsValueType)
                {
                    _value = Activator.CreateInstance(ValueType);
                    return;
                }
                _value = value;
            }
        }

        public object OriginalValue { get; private set; }

        public bool AutoFill => base[ExchangeObjectNames.AutoFill].ValueAs<bool>();

        public bool FocusOnStart => base[ExchangeObjectNames.Focus].ValueAs<bool>();

        public int Column => base[ExchangeObjectNames.Column].ValueAs<int>();

        public int Span => base[ExchangeObjectNames.Span].ValueAs<int>();

        public string TypeCode => base[ExchangeObjectNames.TypeCode].ValueAs<string>();

        public bool AllowEmpty => base[ExchangeObjectNames.AllowEmpty].ValueAs<bool>();

        public string DisplayField => base[ExchangeObjectNames.DisplayField].ValueAs<string>();

        public int Row => base[ExchangeObjectNames.Row].ValueAs<int>();

        public int RowSpan => base[ExchangeObjectNames.RowSpan].ValueAs<int>();

        public string Content => base[ExchangeObjectNames.Content].ValueAs<string>();

        public ObjectModel NumericSource => this[ExchangeObjectNames.NumericSource].ValueAs<ObjectModel>();

        public string NumericField => this[ExchangeObjectNames.NumericField].ValueAs<string>();

        public ObjectModel Target => base[ExchangeObjectNames.Target].ValueAs<ObjectModel>();

        public string Presets => base[ExchangeObjectNames.Presets].ValueAs<string>();

        /// <summary>
        /// Falls back to 2 when the field holds no value. A stored value must be a boxed int for
        /// the cast to succeed.
        /// </summary>
        public int Decimals => (int)(base[ExchangeObjectNames.Decimals].Value ?? 2);

        public ElementValue ElementValue => GetElementValue();

        /// <summary>
        /// Example: an object-typed element cleared to null posts an empty reference of the
        /// original object's class. This needs OriginalValue to be an ObjectModel.
        /// </summary>
        private ElementValue GetElementValue()
        {
            object value = Value;
            // The starting post type is a numeric cast, so it depends on both enums sharing
            // values. Only object and collection types are remapped below.
            var type = (PostValueFieldType)ValueFieldType;
            switch (ValueFieldType)
            {
                case ExchangeFieldValueType.Object:
                    type = PostValueFieldType.ObjectReference;
                    value = value == null ? new HiXObjectReference(((ObjectModel)this.OriginalValue).ObjectId.ClassId) : ((ObjectModel)value).ObjectId;
                    break;
                case ExchangeFieldValueType.Collection:
                    type = PostValueFieldType.CollectionReference;
                    // Each collection item is cast to ObjectModel and the collection is converted
                    // to a collection reference.
                    value = ((IEnumerable<object>) value).Cast<ObjectModel>().ToHiXCollectionReference();
                    break;
            }
            // The post value is addressed by the source object's class id and this element's field
            // name.
            return new ElementValue(Source.ObjectId.ClassId, FieldName, new PostValue(type, value));
        }

        public void RollBack()
        {
            // Writes the raw value so the rollback is not blocked by ReadOnly. LookupValue is
            // notified as well because it is derived from the value.
            _value = OriginalValue;
            RaisePropertyChanged(nameof(Value));
            RaisePropertyChanged(nameof(LookupValue));
        }
    }
}
