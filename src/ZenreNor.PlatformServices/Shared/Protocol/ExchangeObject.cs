/*
 * Holds one exchanged object: its reference, key, view versions and data template. Its field
 * values live in a data holder fetched from the object's manager on first use. TryGetDataItem
 * walks a dotted field path through nested objects, reporting void state and whether every step
 * was template data. GetValue, GetField, GetTemplateField and the display helpers build on it and
 * differ in which flags make them throw. The manager sits in two fields so only root objects carry
 * it into serialization, and deserialization restores the working copy.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.Serialization;
using ZenreNor.PlatformServices.Diagnostics;
using ZenreNor.PlatformServices.Extensions;
using ZenreNor.PlatformServices.Shared.Common;
using ZenreNor.PlatformServices.Shared.Utilities;
namespace ZenreNor.PlatformServices.Shared.Protocol
{
    [DataContract(Namespace = "http://schemas.vendor.example/platformservices/datacontract")]
    [DebuggerDisplay("ExchangeObject: {_objectId}")]
    [Serializable]
    public sealed class ExchangeObject : SealableObject, IExchangeObjectHolder, IClassIdInfo
    {
        #region Private fields

        /// <summary>
        /// Read through ObjectId, which replaces null with HiXObjectReference.Invalid.
        /// </summary>
        private HiXObjectReference _objectId;
        /// <summary>
        /// Stays null until ViewVersions is read outside serialization; while serializing, an empty
        /// set is hidden.
        /// </summary>
        private HashSet<ViewVersion> _viewVersions;
        private string _dataTemplate;
        /// <summary>
        /// Lock for the lazy load in DataHolder; it is no data member, so OnDeserialized recreates
        /// it.
        /// </summary>
        private Object _syncRoot;
        /// <summary>
        /// True only between the OnSerializing and OnSerialized callbacks; ViewVersions reads it.
        /// </summary>
        [NonSerialized]
        private bool _isSerializing;
        /// <summary>
        /// Backing field of ExtraKey; null or empty marks the object as managed (see IsManaged).
        /// </summary>
        private String _nonManagedId;
        /// <summary>
        /// Written out under the name Manager; SetManager fills it only for root objects, and the
        /// public Clone sets it on the returned copy.
        /// </summary>
        private ExchangeObjectManager _serializedManager;
        /// <summary>
        /// Working manager used at run time; it is not serialized and Manager prefers it.
        /// </summary>
        [NonSerialized]
        private ExchangeObjectManager _nonSerializedManager;
        /// <summary>
        /// Loaded once by DataHolder and cached afterwards; it carries no DataMember attribute.
        /// </summary>
        private ExchangeObjectDataHolder _dataHolder;

        #endregion // Private fields

        #region Constructors

        /// <summary>
        /// Private, so new objects come from CreateNew, CreateNewManaged or Clone.
        /// </summary>
        private ExchangeObject()
            : base()
        {
            _syncRoot = new object();
        }

        public static ExchangeObject CreateNew()
        {
            // The object gets a fresh GUID as ExtraKey, so IsManaged is false for it; its ObjectId
            // reads as Invalid until set.
            var obj = new ExchangeObject();
            obj.InitNewObject();
            return obj;
        }

        internal static ExchangeObject CreateNewManaged(HiXObjectReference objectId, string extraKey, ViewVersion viewVersion, string dataTemplate)
        {
            // extraKey is stored as given, so null or empty makes the object managed; a null
            // viewVersion leaves the set empty.
            var obj = new ExchangeObject();
            obj.ObjectId = objectId;
            obj.ExtraKey = extraKey;
            if (viewVersion != null)
            {
                obj.ViewVersions.Add(viewVersion);
            }
            obj.DataTemplate = dataTemplate;
            return obj;
        }

        private void InitNewObject()
        {
            // The "D" format gives 32 hex digits in hyphen-separated groups.
            ExtraKey = Guid.NewGuid().ToString("D");
        }

        #endregion // Constructors

        #region Serialization/deserialization

        [OnSerializing]
        void OnSerializing(StreamingContext context)
        {
            // Set before members are read so that ViewVersions can return null for an empty set.
            _isSerializing = true;
        }

        [OnSerialized]
        void OnSerialized(StreamingContext context)
        {
            _isSerializing = false;
        }

        #region Manager

        private ExchangeObjectManager NonSerializedManager
        {
            get
            {
                return _nonSerializedManager;
            }
            set
            {
                _nonSerializedManager = value;
            }
        }

        [DataMember(Name = "Manager", EmitDefaultValue = false)]
        private ExchangeObjectManager SerializedManager
        {
            get
            {
                return _serializedManager;
            }
            set
            {
                _serializedManager = value;
            }
        }

        internal ExchangeObjectManager Manager
        {
            get
            {
                // The run-time manager wins; the serialized one is used only when no working
                // manager is set.
                return NonSerializedManager ?? SerializedManager;
            }
        }

        [DataMember(EmitDefaultValue = false)]
        public string ExtraKey
        {
            get
            {
                return _nonManagedId;
            }
            private set
            {
                EnsureUnlocked();
                _nonManagedId = value;
            }
        }

        internal bool IsManaged
        {
            get
            {
                // Managed means no ExtraKey: objects from CreateNew carry a GUID key and so are
                // not managed.
                return string.IsNullOrEmpty(ExtraKey);
            }
        }

        /// <param name="manager">If root: set both NonSerializedManager and SerializedManager, else clear SerializedManager and only set NonSerializedManager.</param>
        internal void SetManager(ExchangeObjectManager manager, bool isRoot)
        {
            if (isRoot)
            {
                NonSerializedManager = SerializedManager = manager;
            }
            else
            {
                // Clearing the serialized copy means a nested object writes no manager of its own
                // when its root is serialized.
                SerializedManager = null;
                NonSerializedManager = manager;
            }
        }
        
        [OnDeserialized]
        void OnDeserialized(StreamingContext context)
        {
            // DataContract deserialization does not run the constructor, so the lock object is
            // recreated here; without it the first DataHolder read would fail at the lock.
            _syncRoot = new object();
            ExchangeObjectManager serializedManager = SerializedManager;
            if (serializedManager != null)
            {
                // Makes the deserialized manager the working one, so Manager and DataHolder behave
                // as before serialization.
                NonSerializedManager = serializedManager;
                bool isManaged = IsManaged;
            }
        }

        #endregion // Manager

        #endregion // Serialization/deserialization

        #region GetTemplateField

        public ExchangeField GetTemplateField(string fieldPath)
        {
            bool isVoid;
            // Discards the void flag, so a value inside a void object comes back without notice.
            return GetTemplateField(fieldPath, out isVoid);
        }

        #endregion // GetTemplateField

        #region Internal methods

        private ExchangeObjectDataHolder DataHolder
        {
            get
            {
                if (_dataHolder == null) // Purpose: When we do not need the data, we can should not retrieve the data (node: use ObjectMetaData to get the DataTemplate).
                {
                    // Double-checked lock: the outer test skips locking once loaded, the inner one
                    // keeps two threads from both fetching. The fetch needs Manager to be set;
                    // when the manager returns null nothing is cached, so the next read fetches
                    // and throws again.
                    lock (_syncRoot)
                    {
                        if (_dataHolder == null)
                        {
                            _dataHolder = Manager.GetObjectData(ObjectId, ExtraKey);
                            if (_dataHolder == null)
                            {
                                throw new Exception("ObjectData is not present for object '" + ObjectId + "' with key '" + ExtraKey + "'.");
                            }
                        }
                    }
                }
                return _dataHolder;
            }
        }

        private bool TryGetDataItem(string fieldPath, out ExchangeObjectDataItem resultDataItem, out bool isVoid, out bool isTemplateData)
        {
            // Each dotted segment names a key in the current holder: "Address.City" looks up
            // "field:Address" here, then "field:City" in the object held by that field.
            string[] fields = fieldPath.Split('.');
            isVoid = ObjectId.IsVoid;
            isTemplateData = false;
            resultDataItem = null;
            bool isCompletelyTemplateData = true;
            ExchangeObjectDataHolder curDataHolder = this.DataHolder;
            ExchangeObject curEo = this;
            for (int i = 0; i < fields.Length; ++i)
            {
                bool isLastField = i == fields.Length - 1;
                string curField = fields[i];
                ExchangeObjectDataItem valueContainer;
                int separatorPos = curField.IndexOf(':');
                string newCurField = curField;
                // A segment without a colon gets "field:" in front, one starting with a colon gets
                // "field" (":Name" becomes "field:Name"), and one with another prefix such as
                // "x:Name" is used unchanged.
                if (separatorPos < 0)
                {
                    newCurField = "field" + ":" + curField;
                }
                else if (separatorPos == 0)
                {
                    newCurField = "field" + curField;
                }
                // A missing key at any depth ends the lookup with false, leaving resultDataItem
                // null.
                if (!curDataHolder.Values.TryGetValue(newCurField, out valueContainer))
                {
                    return false;
                }
                if (isLastField)
                {
                    if (curEo != null &&
                        curEo.ObjectId.IsVoid)
                    {
                        isVoid = true;
                    }
                    ExchangeFieldValue fieldValue = valueContainer.Value;
                    // An Object value may be null at the last segment; a null value is not void.
                    if (fieldValue.ValueType == ExchangeFieldValueType.Object && fieldValue.Value != null && ((ExchangeObject)fieldValue.Value).ObjectId.IsVoid)
                    {
                        isVoid = true;
                    }
                    if (!valueContainer.IsTemplateData)
                    {
                        isCompletelyTemplateData = false;
                    }
                    // isTemplateData ends true only if the item at every step, not just the last,
                    // is template data.
                    isTemplateData = isCompletelyTemplateData;
                    resultDataItem = valueContainer;
                    return true;
                }
                else
                {
                    if (!valueContainer.IsTemplateData)
                    {
                        isCompletelyTemplateData = false;
                    }
                    ExchangeFieldValue fieldValue = valueContainer.Value;
                    // Only Object values can be stepped into: a null object throws, and any other
                    // value type ends the lookup with false.
                    if (fieldValue.ValueType == ExchangeFieldValueType.Object)
                    {
                        ExchangeObject eo = (ExchangeObject)fieldValue.Value;
                        if (eo == null)
                        {
                            throw new Exception("Field not found. (eo == null)");
                        }
                        if (eo.ObjectId.IsVoid)
                        {
                            isVoid = true;
                        }
                        curEo = eo;
                        // Reading the nested holder may fetch it from that object's manager.
                        curDataHolder = eo.DataHolder;
                    }
                    else
                    {
                        return false;
                    }
                }
            }

            return false;
        }
        
        internal bool TryGetRawValue(string fieldPath, out ExchangeFieldValue value)
        {
            bool isVoid, isTemplateData;
            ExchangeObjectDataItem dataItem;
            if (TryGetDataItem(fieldPath, out dataItem, out isVoid, out isTemplateData))
            {
                // The void and template flags are ignored, so view-only and void values come back
                // too; the display helpers use this, so they can show fields that GetValue
                // rejects.
                value = dataItem.Value;
                return true;
            }
            else
            {
                value = null;
                return false;
            }
        }
        internal bool TryGetField(string fieldPath, out ExchangeField field, out bool isVoid, out bool isTemplate)
        {
            ExchangeObjectDataItem dataItem;
            // Same lookup as GetField without the template check: a missing key gives false
            // instead of an exception, and both flags go to the caller.
            if (TryGetDataItem(fieldPath, out dataItem, out isVoid, out isTemplate))
            {
                field = dataItem.CreateField();
                return true;
            }
            field = null;
            return false;
        }

        #endregion // Internal methods

        #region Public methods

        /// <summary>
        /// requireTemplateData adds the check that GetTemplateField always applies; neither method
        /// checks void.
        /// </summary>
        public ExchangeField GetField(string fieldPath, bool requireTemplateData)
        {
            bool isVoid, isTemplateData;
            ExchangeObjectDataItem dataItem;
            if (!TryGetDataItem(fieldPath, out dataItem, out isVoid, out isTemplateData))
            {
                throw new Exception("Field '" + fieldPath + "' not found");
            }
            if (requireTemplateData && !isTemplateData)
            {
                throw new Exception("Field '" + fieldPath + "' is only available in view data.");
            }
            return dataItem.CreateField();
        }

        public ExchangeField GetTemplateField(string fieldPath, out bool isVoid)
        {
            bool isTemplateData;
            ExchangeObjectDataItem dataItem;
            // Throws when the path is missing or any step came from view data; void objects are
            // allowed and reported through isVoid.
            if (!TryGetDataItem(fieldPath, out dataItem, out isVoid, out isTemplateData))
            {
                throw new Exception("Field '" + fieldPath + "' not found");
            }
            if (!isTemplateData)
            {
                throw new Exception("Field '" + fieldPath + "' is only available in view data.");
            }
            return dataItem.CreateField();
        }

        public SealableNamedCollection<ExchangeCommand> ExchangeCommands
        {
            get
            {
                // Reading commands loads the data holder if it is not loaded yet.
                return DataHolder.ExchangeCommands;
            }
        }

        public T GetValue<T>(string fieldPath)
        {
            T value;
            // This overload rejects values inside void objects.
            GetValueInternal(fieldPath, allowVoid: false, throwOnMissingDataItem: true, value: out value);
            return value;
        }

        public T GetValue<T>(bool allowVoid, string fieldPath)
        {
            T value;
            GetValueInternal(fieldPath, allowVoid: allowVoid, throwOnMissingDataItem: true, value: out value);
            return value;
        }

        /// <summary>
        /// Finds the field named <paramref name="findAttributeName"/> in this object and, with
        /// <paramref name="recurse"/>, depth first in the objects held by its fields. Returns the
        /// first value of type T found, or default(T) when there is none.
        /// </summary>
        public T GetValue<T>(string findAttributeName, bool recurse)
        {
            T value;
            FindValue("field" + ":" + findAttributeName, recurse, new HashSet<ExchangeObject>(), out value);
            return value;
        }

        private bool FindValue<T>(string key, bool recurse, HashSet<ExchangeObject> visited, out T value)
        {
            ExchangeObjectDataItem dataItem;
            // Each object is searched once, so objects that refer to each other end the search.
            if (visited.Add(this))
            {
                if (DataHolder.Values.TryGetValue(key, out dataItem) && dataItem.Value != null && dataItem.Value.Value is T)
                {
                    value = (T)dataItem.Value.Value;
                    return true;
                }
                if (recurse)
                {
                    foreach (var item in DataHolder.Values)
                    {
                        var nested = item.Value.Value?.Value as ExchangeObject;
                        if (nested != null && nested.FindValue(key, true, visited, out value))
                            return true;
                    }
                }
            }
            value = default(T);
            return false;
        }

        /// <summary>
        /// Checks run in a fixed order: missing path, null field value, view-only data, then void.
        /// Only after all pass is the stored object cast to T, which throws InvalidCastException on
        /// a mismatch, e.g. reading a boxed int as long.
        /// </summary>
        private bool GetValueInternal<T>(string fieldPath, bool allowVoid, bool throwOnMissingDataItem, out T value)
        {
            ExchangeObjectDataItem dataItem;
            bool isVoid;
            bool isTemplateData;
            if (!TryGetDataItem(fieldPath, out dataItem, out isVoid, out isTemplateData))
            {
                // With throwOnMissingDataItem false, the miss is only logged and default(T)
                // returned; the later checks still throw.
                if (throwOnMissingDataItem)
                {
                    throw new KeyNotFoundException("Field '" + fieldPath + "' was not found in object '" + ObjectId + "'. DataTemplate: " + DataTemplate);
                }
                else
                {
                    InfoEvent.Log("TryGetValue: failed to find field '" + fieldPath + "'. object: " + ObjectId + " dataTemplate: " + DataTemplate);
                    value = default(T);
                    return false;
                }
            }
            if (dataItem.Value == null)
            {
                throw new Exception("TryGetValue: field value of field '" + fieldPath + "' is null. object: " + ObjectId + " dataTemplate: " + DataTemplate);
            }
            if (!isTemplateData)
            {
                throw new Exception("Field '" + fieldPath + "' is only available in view data. objectId: " + ObjectId + ",dataTemplate: " + DataTemplate);
            }
            if (isVoid && !allowVoid)
            {
                throw new KeyNotFoundException("Field '" + fieldPath + "' was found in an void object '" + ObjectId + "' and 'allowVoid' was not specified. DataTemplate: " + DataTemplate);
            }
            value = (T)dataItem.Value.Value;
            return true;
        }

        public bool TryGetFormattedDisplayValue(ExchangeFieldValueFormatter formatter, string fieldPath, out string displayValue)
        {
            ExchangeFieldValue value;
            if (!TryGetRawValue(fieldPath, out value))
            {
                InfoEvent.Log("TryGetEnsuredDisplayValue: failed to find field '" + fieldPath + "'. object: " + ObjectId + " dataTemplate: " + DataTemplate);
                displayValue = string.Empty;
                return false;
            }
            if (formatter == null)
            {
                // A null formatter uses the value's own AsString; in both branches a null result
                // becomes an empty string.
                displayValue = value.AsString() ?? string.Empty;
            }
            else
            {
                displayValue = value.AsString(formatter) ?? string.Empty;
            }
            return true;
        }

        /// <returns>defaultValue, or string.Empty when it is null, if field not found</returns>
        public string TryGetDisplayValue(string fieldPath, string defaultValue)
        {
            string displayValue;
            if (!TryGetFormattedDisplayValue(null, fieldPath, out displayValue))
            {
                return defaultValue ?? string.Empty;
            }
            return displayValue;
        }

        /// <returns>defaultValue, or string.Empty when it is null, if field not found.</returns>
        public string TryGetFormattedDisplayValue(ExchangeFieldValueFormatter formatter, string fieldPath, string defaultValue)
        {
            string displayValue;
            if (!TryGetFormattedDisplayValue(formatter, fieldPath, out displayValue))
            {
                return defaultValue ?? string.Empty;
            }
            return displayValue;
        }

        /// <returns>string.Empty if field not found.</returns>
        public string TryGetFormattedDisplayValue(ExchangeFieldValueFormatter formatter, string fieldPath)
        {
            string displayValue;
            TryGetFormattedDisplayValue(formatter, fieldPath, out displayValue);
            return displayValue;
        }

        /// <returns>string.Empty if field not found.</returns>
        public string TryGetDisplayValue(string fieldPath)
        {
            string displayValue;
            TryGetFormattedDisplayValue(null, fieldPath, out displayValue);
            return displayValue;
        }

        public string ClassId
        {
            get
            {
                return ObjectId.ClassId;
            }
        }

        #endregion // Public methods

        #region Relevant properties

        [DataMember]
        [DisableHiXClassIdValidation]
        public HiXObjectReference ObjectId
        {
            get
            {
                // An unset id reads as HiXObjectReference.Invalid, so this getter never returns
                // null.
                if (_objectId == null)
                {
                    _objectId = HiXObjectReference.Invalid;
                }
                return _objectId;
            }
            set
            {
                EnsureUnlocked();
                _objectId = value;
            }
        }

        public ViewVersion ViewVersion
        {
            get
            {
                // Reading ViewVersions here also creates the empty set when none exists yet.
                return ViewVersions.OneOrDefault();
            }
        }

        [DataMember(EmitDefaultValue = false)]
        [CSJsonProperty(EmitDefaultValue = false, IsSingleOrMultiValue = true, Name = "ViewVersion")]
        public HashSet<ViewVersion> ViewVersions
        {
            get
            {
                if (_viewVersions == null && !_isSerializing) // Purpose: Object in 'Request' should not contain 'ViewVersions' - while repeated usage of this property after 
                    // the request was built by the using code should not repeat that object's 'ViewVersions' (hence the check for '_viewVersion != null' here.
                {
                    _viewVersions = new HashSet<ViewVersion>();
                }
                else if (_viewVersions != null && _viewVersions.Count == 0 && _isSerializing) // Purpose: Object in 'Request' should not contain 'ViewVersions'.
                {
                    // Null lets EmitDefaultValue=false leave the empty set out of the output.
                    return null;
                }
                return _viewVersions;
            }
            private set
            {
                _viewVersions = value;
            }
        }

        [DataMember(EmitDefaultValue = false)]
        public string DataTemplate
        {
            get
            {
                return _dataTemplate;
            }
            internal set
            {
                EnsureUnlocked();
                _dataTemplate = value;
            }
        }

        public ExchangeObjectData ObjectData
        {
            get
            {
                // Reading this loads the data holder through the manager.
                return DataHolder.ObjectData;
            }
        }

        [Obsolete]
        public bool? IsValid
        {
            get
            {
                return ObjectData?.IsValid;
            }
        }

        [Obsolete]
        public string ValidationMessage
        {
            get
            {
                return ObjectData?.ValidationMessage;
            }
        }

        public ValidationResults ValidationResults
        {
            get
            {
                // Falls back to the obsolete ValidationMessage as a single Error result. With no
                // message at all, the result is empty.
                var validationResults = ObjectData?.ValidationResults;
                if (validationResults == null)
                {
                    if (ValidationMessage != null)
                    {
                        var result = new ExchangeValidationResult(ExchangeValidationResult.SeverityLevel.Error, ValidationMessage);
                        return new ValidationResults(new[] { result });
                    }
                    else
                    {
                        return new ValidationResults(new ExchangeValidationResult[0]);
                    }
                }
                // Reached only when ObjectData has results; ObjectData is read again from the
                // cached holder.
                return ObjectData?.ValidationResults;
            }
        }

        #endregion // Relevant properties

        #region Protected overrides

        /// <summary>
        /// Lets code that takes an IExchangeObjectHolder accept an object directly.
        /// </summary>
        ExchangeObject IExchangeObjectHolder.Object
        {
            get
            {
                return this;
            }
        }

        protected override void SealInternal()
        {
            base.SealInternal();
        }

        #endregion // Protected overrides

        public ExchangeObject Clone()
        {
            // One cloner collects the data every copied object needs. Only the returned copy gets
            // the final manager in SerializedManager; its NonSerializedManager still holds the
            // intermediate manager from the inner Clone, and Manager prefers that one at run time.
            ExchangeObjectManagerCloner identityManager = new ExchangeObjectManagerCloner(Manager);
            ExchangeObject clone = Clone(identityManager);
            clone.SerializedManager = identityManager.GetFinalManager();
            return clone;
        }

        internal ExchangeObject Clone(ExchangeObjectManagerCloner clonedManager)
        {
            // Copies identity fields but not the loaded data holder, so the copy loads its data
            // through its own manager on first use.
            var newObject = new ExchangeObject();
            newObject.ExtraKey = ExtraKey;
            // The source getter creates an empty set when none exists, so AddRange gets no null
            // outside serialization.
            newObject.ViewVersions.AddRange(ViewVersions);
            newObject.DataTemplate = DataTemplate;
            newObject.ObjectId = ObjectId;

            // Registers this object's id and key so the cloner's managers can serve its data.
            clonedManager.InformRequiredData(ObjectId, ExtraKey);

            ExchangeObjectManager manager = clonedManager.GetIntermediateManager();
            newObject.SerializedManager = null; // Do not serialize - it becomes too large.
            newObject.NonSerializedManager = manager;

            // Sealing comes after every setter has run on the still unsealed copy.
            if (IsSealed)
            {
                newObject.Seal();
            }

            return newObject;
        }
    }
}
