/*
 * Describes one field column in a view: its field path, header, tooltip, visibility, read-only
 * flag and metadata, plus named subviews and inline subview field lists keyed by class id. The
 * setters call EnsureUnlocked, and SealInternal seals the subview dictionaries and any metadata
 * together with the field. When unset, the string LiveValue getters fall back to a shared empty
 * value and Visible falls back to a shared true value. Clone makes a new field from part of this
 * state.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using ZenreNor.PlatformServices.Shared.Common;
using DebuggerDisplay = System.Diagnostics.DebuggerDisplayAttribute;

namespace ZenreNor.PlatformServices.Shared.Protocol
{
    [Serializable]
    [DataContract(Namespace = "http://schemas.zenrenor.example/platformservices/datacontract")]
    [DebuggerDisplay("ViewFieldRef: {_name}")]
    public sealed class ViewFieldRef : NamedAttributedObject<ExchangeAttribute>, INamedItem
    {
        string _name;
        LiveValue<string> _fieldPath;
        LiveValue<string> _columnHeader;
        LiveValue<string> _tooltip;
        SealableStringDictionary<string> _subViews;
        SealableStringDictionary<SealableNamedCollection<ViewFieldRef>> _inlineSubView;
        string _defaultSubView;
        LiveValue<bool> _visible;
        bool? _readOnly;
        bool _liveTooltip;
        FieldMetadata _fieldMetadata;

        public ViewFieldRef() { }

        /// <summary>
        /// Reference fields are copied as they are, so the clone shares the LiveValue instances
        /// with the original. FieldMetadata is rebuilt carrying only IsRequired. SubViews entries
        /// and attributes are added one by one to the clone's own collections. ReadOnly and inline
        /// subviews are not copied.
        /// </summary>
        public ViewFieldRef Clone()
        {
            ViewFieldRef clone = new ViewFieldRef
            {
                _name = _name,
                _columnHeader = _columnHeader,
                _fieldPath = _fieldPath,
                _tooltip = _tooltip,
                _liveTooltip = _liveTooltip,
                _visible = _visible,
                _defaultSubView = _defaultSubView,
                FieldMetadata = _fieldMetadata == null ? (FieldMetadata)null : new FieldMetadata()
                {
                    IsRequired = _fieldMetadata.IsRequired
                }
            };
            // Reading SubViews on either object creates an empty dictionary there if none exists
            // yet.
            foreach (KeyValuePair<string, string> subView in SubViews)
                clone.SubViews.Add(subView.Key, subView.Value);
            foreach (ExchangeAttribute attribute in Attributes)
                clone.Attributes.Add(attribute);
            return clone;
        }

        /// <summary>
        /// The getters create SubViews and InlineSubViewData if they are still null, so both exist
        /// once sealing is done; FieldMetadata is sealed only when it is present.
        /// </summary>
        protected override void SealInternal()
        {
            base.SealInternal();
            SubViews.Seal();
            InlineSubViewData.Seal();
            FieldMetadata?.Seal();
        }

        [DataMember]
        public string Name
        {
            get { return _name; }
            set
            {
                EnsureUnlocked();
                _name = value;
            }
        }

        [DataMember]
        public LiveValue<string> FieldPath
        {
            get { return _fieldPath ?? LiveValueHelper.EmptyStringLiveValue; }
            set
            {
                EnsureUnlocked();
                _fieldPath = value;
            }
        }

        [DataMember]
        public LiveValue<string> ColumnHeader
        {
            get { return _columnHeader ?? LiveValueHelper.EmptyStringLiveValue; }
            set
            {
                EnsureUnlocked();
                _columnHeader = value;
            }
        }

        [DataMember]
        public LiveValue<string> Tooltip
        {
            get { return _tooltip ?? LiveValueHelper.EmptyStringLiveValue; }
            set
            {
                EnsureUnlocked();
                _tooltip = value;
            }
        }

        /// <summary>
        /// Has no DataMember attribute, so LiveTooltip is not serialized and a deserialized field
        /// reads false, although Clone does copy it.
        /// </summary>
        public bool LiveTooltip
        {
            get { return _liveTooltip; }
            set
            {
                EnsureUnlocked();
                _liveTooltip = value;
            }
        }

        [DataMember]
        public string DefaultSubView
        {
            get { return _defaultSubView; }
            set
            {
                EnsureUnlocked();
                _defaultSubView = value;
            }
        }

        [DataMember]
        public SealableStringDictionary<string> SubViews
        {
            get
            {
                if (_subViews == null)
                    _subViews = new SealableStringDictionary<string>(true);
                return _subViews;
            }
            private set
            {
                EnsureUnlocked();
                _subViews = value;
            }
        }

        /// <summary>
        /// Internal and keyed by class id. Other code goes through AddInlineSubView and
        /// TryGetInlineSubview, and both store or look up a null class id under the empty-string
        /// key.
        /// </summary>
        [DataMember]
        internal SealableStringDictionary<SealableNamedCollection<ViewFieldRef>> InlineSubViewData
        {
            get
            {
                if (_inlineSubView == null)
                    _inlineSubView = new SealableStringDictionary<SealableNamedCollection<ViewFieldRef>>(true);
                return _inlineSubView;
            }
            set
            {
                EnsureUnlocked();
                _inlineSubView = value;
            }
        }

        /// <summary>
        /// A null or empty class id is stored under the empty-string key. A second add for the same
        /// key throws, and this includes keys that only match after that mapping: Add(null, ...)
        /// followed by Add("", ...) throws on the second call.
        /// </summary>
        public void AddInlineSubView(string classId, IList<ViewFieldRef> fields)
        {
            if (String.IsNullOrEmpty(classId))
                classId = String.Empty;

            if (InlineSubViewData.ContainsKey(classId))
                throw new Exception($"Inline subview for '{classId}' already exists.");

            InlineSubViewData.Add(classId, new SealableNamedCollection<ViewFieldRef>(fields, true));
        }

        /// <summary>
        /// Maps null to the empty-string key, so it finds entries that AddInlineSubView stored for
        /// a null or empty id; it returns false when no entry matches.
        /// </summary>
        public bool TryGetInlineSubview(string classId, out SealableNamedCollection<ViewFieldRef> fields)
        {
            return InlineSubViewData.TryGetValue(classId ?? String.Empty, out fields);
        }

        [DataMember]
        public LiveValue<bool> Visible
        {
            // Unset visibility reads as the shared true value.
            get { return _visible ?? LiveValueHelper.TrueLiveValue; }
            set
            {
                EnsureUnlocked();
                _visible = value;
            }
        }

        /// <summary>
        /// Nullable so that unset is different from false, and EmitDefaultValue false leaves null
        /// out of the payload.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public bool? ReadOnly
        {
            get { return _readOnly; }
            set
            {
                EnsureUnlocked();
                _readOnly = value;
            }
        }

        /// <summary>
        /// Nothing creates this on read, unlike the subview dictionaries, so it can be null;
        /// SealInternal allows for that with a null-conditional call.
        /// </summary>
        [DataMember]
        public FieldMetadata FieldMetadata
        {
            get
            {
                return _fieldMetadata;
            }
            set
            {
                EnsureUnlocked();
                _fieldMetadata = value;
            }
        }
    }
}
