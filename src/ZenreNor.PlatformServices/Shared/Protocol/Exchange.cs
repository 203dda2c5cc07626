/*
 * Defines the data-contract types that carry objects, fields and values through the exchange
 * protocol, together with the rules that keep them consistent. LiveValue and ExchangeAttribute
 * hold either a literal or a prefix-plus-input pair, and LiveValueHelper decides which literal
 * types are allowed. ExchangeCollection holds ExchangeObject items along with view versions,
 * commands, paging data and a manager, which it pushes down to its items and restores after
 * deserialization. ExchangeFieldValue pairs a declared ExchangeFieldValueType with a value whose
 * runtime type is checked on assignment, and nested objects and collections are sealed and cloned
 * with their owner through a shared ExchangeObjectManagerCloner.
 */
using ZenreNor.PlatformServices.Extensions;
using ZenreNor.PlatformServices.Shared.Common;
using ZenreNor.PlatformServices.Shared.Connectivity;
using ZenreNor.PlatformServices.Shared.Utilities;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Runtime.Serialization;

namespace ZenreNor.PlatformServices.Shared.Protocol
{
    /// <summary>
    /// Wire envelope for a payload: Data holds the bytes, and Compression, IsEncrypted, IV and
    /// Signature travel alongside it; the class itself does no compression, encryption or signature
    /// checking.
    /// </summary>
    [Serializable]
    [DataContract(Namespace = "http://schemas.zenrenor.com/platformservices/datacontract")]
    [SuppressMessage("Microsoft.Maintainability", "CA1501:AvoidExcessiveInheritance", Justification = "The hierarchy is maintainable.")]
    public sealed class PSEncodedMessage
    {
        [DataMember]
        public ClientCompressionMode Compression { get; set; }

        [DataMember]
        public bool IsEncrypted { get; set; }

        [DataMember]
        public Byte[] IV { get; set; }

        [DataMember]
        public Byte[] Data { get; set; }

        [DataMember]
        public Byte[] Signature { get; set; }
    }

    /// <summary>
    /// Name-value pair whose value is either a literal (empty Prefix) or a prefixed input
    /// (non-empty Prefix); the three strings are set only by the constructors, and after them
    /// Prefix and Value are never null.
    /// </summary>
    [Serializable]
    [DataContract(Namespace = "http://schemas.zenrenor.com/platformservices/datacontract")]
    [SuppressMessage("Microsoft.Maintainability", "CA1501:AvoidExcessiveInheritance", Justification = "The hierarchy is maintainable.")]
    public sealed class ExchangeAttribute : INamedItem, ILiveValue
    {
        /// <summary>
        /// Private, so outside serialization only the public constructors create instances; every
        /// property stays null until the deserializer fills it.
        /// </summary>
        private ExchangeAttribute()
        {
        }

        public ExchangeAttribute(string name, string textValue)
        {
            // A null or empty name is rejected. A null text value becomes an empty string, so
            // ToString and ILiveValue.Input never see null from this path.
            if (String.IsNullOrEmpty(name))
                throw new ArgumentNullException("name");

            Name = name;
            Prefix = String.Empty;
            Value = textValue ?? String.Empty;
        }

        public ExchangeAttribute(string name, string prefix, string value)
        {
            // An empty or null prefix is allowed here and makes the attribute act exactly like the
            // literal form, since IsLive only tests for a non-empty Prefix.
            if (String.IsNullOrEmpty(name))
                throw new ArgumentNullException("name");

            Name = name;
            Prefix = prefix ?? String.Empty;
            Value = value ?? String.Empty;
        }

        [DataMember]
        public string Name { get; private set; }

        [DataMember]
        public string Prefix { get; private set; }

        [DataMember]
        public string Value { get; private set; }

        /// <summary>
        /// Renders Name, a comma, then the value: with a prefix the value is "prefix:value", and a
        /// literal that contains ':' gets a leading ':' so it cannot be read as the prefix form.
        /// Example: ("size", "", "a:b") gives "size,:a:b", ("size", "px", "10") gives "size,px:10"
        /// and ("size", "10") gives "size,10".
        /// </summary>
        public override string ToString()
        {
            string value;
            if (String.IsNullOrEmpty(Prefix))
                if ((Value != null) && (Value.IndexOf(':') >= 0))
                    value = ":" + Value;
                else
                    value = Value;
            else
                value = Prefix + ':' + Value;
            return Name + ',' + value;
        }

        /// <summary>
        /// Live means the value is a prefixed input to be evaluated rather than a literal.
        /// </summary>
        bool ILiveValue.IsLive
        {
            get { return (!String.IsNullOrEmpty(Prefix)); }
        }

        string ILiveValue.Input
        {
            get { return Value; }
        }
    }

    /// <summary>
    /// This class enables declarations of single valued properties that can be a literal value OR a value Iri.
    /// </summary>
    [Serializable]
    [DataContract(Name = "LiveValue_{0}", Namespace = "http://schemas.zenrenor.com/platformservices/datacontract")]
    public sealed class LiveValue<T>
        : ILiveValue
    {
        private LiveValue()
        {
        }

        /// <summary>
        /// Literal form: Prefix is empty, Value holds the literal and Input stays null. The check
        /// uses the runtime type of the value, so an int[] instance passes here although the prefix
        /// constructor rejects LiveValue&lt;int[]&gt;; a null value is judged by T alone.
        /// </summary>
        public LiveValue(T value)
        {
            if (!LiveValueHelper.IsValueAllowed<T>(value))
                throw new InvalidOperationException("'" + CommonUtility.GetTypeName(typeof(T)) + "' is not allowed as LiveValue");
            Prefix = String.Empty;
            Value = value;
        }

        /// <summary>
        /// Prefix form: only T itself is checked, Value stays default(T) and Input holds the text,
        /// with null turned into an empty string. An empty prefix is rejected because it would make
        /// the instance indistinguishable from the literal form.
        /// </summary>
        public LiveValue(string prefix, string value)
        {
            if (!LiveValueHelper.IsValueTypeAllowed(typeof(T)))
                throw new InvalidOperationException("'" + CommonUtility.GetTypeName(typeof(T)) + "' is not allowed as LiveValue");

            if (String.IsNullOrEmpty(prefix))
                throw new ArgumentNullException("prefix");

            Prefix = prefix;
            Input = value ?? String.Empty;
        }

        [DataMember]
        public string Prefix { get; private set; }

        /// <summary>
        /// With EmitDefaultValue = false, Value is left out of the output for prefixed instances
        /// and Input for literal ones, since each form keeps the other member at its default. A
        /// literal equal to default(T), such as 0 or false, is omitted as well.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public T Value { get; private set; }

        [DataMember(EmitDefaultValue = false)]
        public string Input { get; private set; }

        /// <summary>
        /// Same format as ExchangeAttribute.ToString without the name: a literal containing ':'
        /// gets a leading ':', a prefixed instance gives "prefix:input", and a literal whose Value
        /// is null yields null.
        /// </summary>
        public override string ToString()
        {
            if (String.IsNullOrEmpty(Prefix))
            {
                String text = Value?.ToString();
                if ((text != null) && (text.IndexOf(':') >= 0))
                    return ":" + text;
                return text;
            }
            return Prefix + ':' + Input;
        }

        #region ILiveValue Members

        bool ILiveValue.IsLive
        {
            get { return (!String.IsNullOrEmpty(Prefix)); }
        }

        /// <summary>
        /// Returns the text to evaluate: the stored input when prefixed, otherwise the literal
        /// turned into text with ToString, which is null for a null literal.
        /// </summary>
        string ILiveValue.Input
        {
            get
            {
                if (!String.IsNullOrEmpty(Prefix))
                    return Input;

                return Value?.ToString();
            }
        }

        #endregion ILiveValue Members
    }

    /// <summary>
    /// Decides which types may be LiveValue literals: the built-in numeric types, bool, char,
    /// string, DateTime, TimeSpan, any enum, nullable forms of these, and arrays of them when
    /// checked through an instance. It also holds shared instances for common literals.
    /// </summary>
    public static class LiveValueHelper
    {
        public static bool IsValueAllowed<T>(T value)
        {
            // A null value carries no runtime type, so the static type T decides. Example:
            // IsValueAllowed<object>(5) is true because the boxed value is an int, while
            // IsValueAllowed<object>(null) is false because object itself is not in the list.
            if (value == null)
                return IsValueTypeAllowed(typeof(T));
            if ((value is bool) || (value is byte) || (value is sbyte) || (value is char) || (value is decimal) || (value is double) || (value is float) || (value is int) || (value is uint) || (value is long) || (value is ulong) || (value is short) || (value is ushort) || (value is String) || (value is DateTime) || (value is TimeSpan))
                return true;
            if ((value is bool?) || (value is byte?) || (value is sbyte?) || (value is char?) || (value is decimal?) || (value is double?) || (value is float?) || (value is int?) || (value is uint?) || (value is long?) || (value is ulong?) || (value is short?) || (value is ushort?) || (value is DateTime?) || (value is TimeSpan?))
                return true;
            Type valueType = value.GetType();
            TypeInfo typeInfo = valueType.GetTypeInfo();
            if (typeInfo.IsEnum)
                return true;

            // Arrays are judged by their element type through IsValueTypeAllowed, which has no
            // array case. As a result int[] is allowed, while object[] and int[][] are not.
            if (valueType.IsArray && (valueType.GetElementType() != null))
                return IsValueTypeAllowed(valueType.GetElementType());

            if (valueType.IsConstructedGenericType && (valueType.GetGenericTypeDefinition() == typeof(Nullable<>)))
            {
                Type[] types = typeInfo.GenericTypeArguments;
                if ((types.Length == 1) && (types[0] != null))
                    return IsValueTypeAllowed(types[0]);
            }
            return false;
        }

        /// <summary>
        /// Type-only check, used when no instance is available. Nullable types are unwrapped
        /// recursively, so int? is allowed and Guid? is not; array types are never allowed here,
        /// and a null type throws ArgumentNullException.
        /// </summary>
        public static bool IsValueTypeAllowed(Type valueType)
        {
            if (valueType == null)
                throw new ArgumentNullException("valueType");
            if ((valueType == typeof(bool)) || (valueType == typeof(byte)) || (valueType == typeof(sbyte)) || (valueType == typeof(char)) || (valueType == typeof(decimal)) || (valueType == typeof(double)) || (valueType == typeof(float)) || (valueType == typeof(int)) || (valueType == typeof(uint)) || (valueType == typeof(long)) || (valueType == typeof(ulong)) || (valueType == typeof(short)) || (valueType == typeof(ushort)) || (valueType == typeof(String)) || (valueType == typeof(DateTime)) || (valueType == typeof(TimeSpan)))
                return true;
            if (valueType.GetTypeInfo().IsEnum)
                return true;
            return (valueType.GetTypeInfo().IsGenericType && (valueType.GetGenericTypeDefinition() == typeof(Nullable<>)) && IsValueTypeAllowed(valueType.GenericTypeArguments[0]));
        }

        /// <summary>
        /// Shared instances, created once per process. LiveValue exposes only private setters, so
        /// callers cannot change them through its public members.
        /// </summary>
        private static LiveValue<String> _emptyStringLiveValue = new LiveValue<string>(String.Empty);

        public static LiveValue<String> EmptyStringLiveValue
        {
            get { return _emptyStringLiveValue; }
        }

        private static LiveValue<Boolean> _trueLiveValue = new LiveValue<bool>(true);

        public static LiveValue<Boolean> TrueLiveValue
        {
            get { return _trueLiveValue; }
        }

        private static LiveValue<Boolean> _falseLiveValue = new LiveValue<bool>(false);

        public static LiveValue<Boolean> FalseLiveValue
        {
            get { return _falseLiveValue; }
        }
    }

    #region Object-based exchange format

    /// <summary>
    /// Sealable list of ExchangeObject items that share one class id, plus the view versions, data
    /// template, paging data and commands that apply to them. The manager it holds is serialized
    /// only when the collection is a root, and it is handed down to every item.
    /// </summary>
    [Serializable]
    [DataContract(Namespace = "http://schemas.zenrenor.com/platformservices/datacontract")]
    [DebuggerDisplay("ExchangeCollection: {ClassId} Count = {Count}")]
    public sealed class ExchangeCollection
        : SealableCollection<ExchangeObject>, IExchangeCollectionHolder, IClassIdInfo
    {
        private ExchangeCollection()
        {
        }

        /// <summary>
        /// Factory method to create an exchange collection based on a specific exchange object.
        /// It will copy all viewversions of the exchange object and create it based on the exchange objects class id and template database name.
        /// </summary>
        /// <param name="exchangeObject">The exchange object.</param>
        /// <returns></returns>
        public static ExchangeCollection CreateCollectionFromObject(ExchangeObject exchangeObject, PageInformation pageInformation = null)
        {
            // Copies view versions, template and manager from the object, registering the manager
            // as root so it is serialized with this collection, then adds the object as the only
            // item. exchangeObject must not be null, since its members are read right away.
            var result = new ExchangeCollection(exchangeObject.ClassId);
            result.ViewVersions.AddRange(exchangeObject.ViewVersions);
            result.DataTemplate = exchangeObject.DataTemplate;
            result.SetManager(exchangeObject.Manager, true);
            result.PageInformation = pageInformation;
            result.Add(exchangeObject);
            // Sealing comes only after every property and the item are assigned, so the
            // EnsureUnlocked checks in the setters run on an unsealed collection; a sealed source
            // yields a sealed result.
            if (exchangeObject.IsSealed)
                result.Seal();
            return result;
        }

        /// <summary>
        /// Only the class id is taken here; view versions and commands are created lazily and the
        /// other members are set afterwards.
        /// </summary>
        public ExchangeCollection(string classId)
        {
            ClassId = classId;
        }

        /// <summary>
        /// Root collections keep the manager in both slots so it is serialized; nested ones keep it
        /// only in the run-time slot, so the manager is written once at the root. Items always
        /// receive it as non-root.
        /// </summary>
        internal void SetManager(ExchangeObjectManager manager, bool isRoot)
        {
            if (isRoot)
                SerializedManager = NonSerializedManager = manager;
            else
            {
                SerializedManager = null;
                NonSerializedManager = manager;
            }
            foreach (var item in this)
            {
                item.SetManager(manager, false);
            }
        }

        /// <summary>
        /// True only between OnSerializing and OnSerialized. The ViewVersions and ExchangeCommands
        /// getters read it so they create no empty members while being written, and so an empty
        /// view version set is reported as null.
        /// </summary>
        [NonSerialized]
        private bool _isSerializing = false;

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

        private string _classId;

        [DataMember]
        public string ClassId
        {
            get
            {
                // A null or empty stored id is reported as HiXObjectReference.Invalid.ClassId
                // instead of being returned as is.
                if (String.IsNullOrEmpty(_classId))
                {
                    return HiXObjectReference.Invalid.ClassId;
                }
                return _classId;
            }
            set
            {
                // Every setter on this class calls EnsureUnlocked before writing, tying writes to
                // the sealed state.
                EnsureUnlocked();
                _classId = value;
            }
        }

        public ViewVersion ViewVersion
        {
            get { return ViewVersions.OneOrDefault(); }
        }

        private HashSet<ViewVersion> _viewVersions;

        /// <summary>
        /// Views that are applicable for the items in the collection.
        /// Never null.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        [CSJsonProperty(EmitDefaultValue = false, IsSingleOrMultiValue = true, Name = "ViewVersion")]
        public HashSet<ViewVersion> ViewVersions
        {
            // Outside serialization a missing set is created on first read, which is what keeps
            // the property non-null for callers. While serializing, a missing set stays null and
            // an empty set reads as null, so EmitDefaultValue = false leaves it out of the output.
            get
            {
                if ((_viewVersions == null) && !_isSerializing)
                    _viewVersions = new HashSet<ViewVersion>();
                else if ((_viewVersions != null) && (_viewVersions.Count == 0) && _isSerializing)
                    return null;
                return _viewVersions;
            }
            private set
            {
                _viewVersions = value;
            }
        }

        private string _dataTemplate;

        [DataMember]
        public string DataTemplate
        {
            get
            {
                return _dataTemplate;
            }
            internal set
            {
                // Assignable only from within the assembly, and checked by EnsureUnlocked like the
                // other setters.
                EnsureUnlocked();
                _dataTemplate = value;
            }
        }

        private PageInformation _pageInformation;

        [DataMember(EmitDefaultValue = false)]
        public PageInformation PageInformation
        {
            get { return _pageInformation; }
            set
            {
                EnsureUnlocked();
                _pageInformation = value;
            }
        }

        /// <summary>
        /// _serializedManager is written with the collection and holds a value only for roots;
        /// _nonSerializedManager is the in-memory manager used at run time and is restored from the
        /// serialized one in OnDeserialized.
        /// </summary>
        private ExchangeObjectManager _serializedManager;
        [NonSerialized]
        private ExchangeObjectManager _nonSerializedManager;
        private SealableNamedCollection<ExchangeCommand> _exchangeCommands;

        [DataMember(EmitDefaultValue = false)]
        public SealableNamedCollection<ExchangeCommand> ExchangeCommands
        {
            get
            {
                // Created lazily like ViewVersions. A new command list takes on the sealed state,
                // so a sealed collection returns a sealed list even if the list never existed
                // before. During serialization an absent list stays null and is omitted.
                if ((_exchangeCommands == null) && (!_isSerializing))
                {
                    var commands = new SealableNamedCollection<ExchangeCommand>();
                    if (IsSealed)
                        commands.Seal();
                    _exchangeCommands = commands;
                }
                return _exchangeCommands;
            }
            private set
            {
                _exchangeCommands = value;
            }
        }

        /// <summary>
        /// Sealing cascades: the command list, if it was created, and every item are sealed along
        /// with the collection.
        /// </summary>
        protected override void SealInternal()
        {
            base.SealInternal();
            if (_exchangeCommands != null)
                _exchangeCommands.Seal();
            foreach (var item in this)
                item.Seal();
        }

        /// <summary>
        /// Creates a reference collection for this collection.
        /// </summary>
        /// <returns>The reference collection.</returns>
        public HiXCollectionReference CreateReferenceCollection()
        {
            return new HiXCollectionReference(this);
        }

        private ExchangeObjectManager NonSerializedManager
        {
            get { return _nonSerializedManager; }
            set { _nonSerializedManager = value; }
        }

        /// <summary>
        /// Serialized under the name Manager even though the property is private; only root
        /// collections carry a value here, so nested collections are written without one.
        /// </summary>
        [DataMember(EmitDefaultValue = false, Name = "Manager")]
        private ExchangeObjectManager SerializedManager
        {
            get { return _serializedManager; }
            set { _serializedManager = value; }
        }

        /// <summary>
        /// Prefers the run-time manager and falls back to the serialized one.
        /// </summary>
        internal ExchangeObjectManager Manager
        {
            get
            {
                if (NonSerializedManager != null)
                    return NonSerializedManager;
                return SerializedManager;
            }
        }

        #region IExchangeCollectionHolder Members

        ExchangeCollection IExchangeCollectionHolder.Collection
        {
            get { return this; }
        }

        #endregion IExchangeCollectionHolder Members

        /// <summary>
        /// After deserialization the root's manager is copied into the run-time slot and handed to
        /// each item as non-root. A nested collection has no serialized manager and is left
        /// unchanged here.
        /// </summary>
        [OnDeserialized]
        private void OnDeserialized(StreamingContext context)
        {
            var manager = SerializedManager;
            if (manager != null)
            {
                NonSerializedManager = manager;
                foreach (var item in this)
                {
                    item.SetManager(manager, false);
                }
            }
        }

        /// <summary>
        /// Exchange Collection cloner.
        /// </summary>
        /// <param name="comparison">The sort comparison to be performed. If no sort should be performed, use <see cref="Clone()"/></param>
        /// <returns></returns>
        public ExchangeCollection Sort(Comparison<ExchangeObject> comparison)
        {
            return SortInternal(comparison);
        }

        /// <summary>
        /// Exchange Collection cloner.
        /// </summary>
        /// <param name="predicate">If specified the predicate must be true to add any exchange object to the new collection.</param>
        /// <param name="comparison">The comparison conditions. If null, the collection is not sorted.</param>
        /// <returns></returns>
        public ExchangeCollection Filter(Predicate<ExchangeObject> predicate, Comparison<ExchangeObject> comparison = null)
        {
            return FilterInternal(predicate, comparison);
        }

        /// <summary>
        /// Exchange Collection cloner.
        /// </summary>
        /// <returns></returns>
        public ExchangeCollection Clone()
        {
            // A new cloner is built from the current manager and the clone is made as root, so it
            // gets its own serialized manager.
            var cloner = new ExchangeObjectManagerCloner(Manager);
            return CloneInternal(cloner, true, null, null);
        }

        /// <summary>
        /// Used for nested collections reached from cloned field values. The caller's cloner is
        /// shared, so every object in one clone operation goes through the same cloner, and the
        /// result is non-root.
        /// </summary>
        internal ExchangeCollection Clone(ExchangeObjectManagerCloner clonedManager)
        {
            return CloneInternal(clonedManager, false, null, null);
        }

        /// <summary>
        /// Sort can be used to clone an exchange collection and sort it.
        /// </summary>
        /// <param name="comparison"></param>
        /// <returns>A sorted exchange collection implementation.</returns>
        private ExchangeCollection SortInternal(Comparison<ExchangeObject> comparison)
        {
            var cloner = new ExchangeObjectManagerCloner(Manager);
            return CloneInternal(cloner, true, comparison, null);
        }

        /// <summary>
        /// Filter can be used to clone an exchange collection, filter the items in the collection and sort it.
        /// </summary>
        /// <param name="predicate">If specified the predicate must be true to add any exchange object to the new collection.</param>
        /// <param name="comparison">The comparison conditions. If null, the collection is not sorted.</param>
        /// <returns>A sorted exchange collection implementation.</returns>
        private ExchangeCollection FilterInternal(Predicate<ExchangeObject> predicate, Comparison<ExchangeObject> comparison)
        {
            var cloner = new ExchangeObjectManagerCloner(Manager);
            return CloneInternal(cloner, true, comparison, predicate);
        }

        /// <summary>
        /// Builds a new collection, copies its header data, clones the items through clonedManager,
        /// then assigns managers and seals to match the source. Items go straight in when neither
        /// predicate nor comparison is given; otherwise they are filtered into a list, cloned, and
        /// added after sorting.
        /// </summary>
        private ExchangeCollection CloneInternal(ExchangeObjectManagerCloner clonedManager, bool isRoot, Comparison<ExchangeObject> comparison, Predicate<ExchangeObject> predicate)
        {
            // The clone starts unsealed, so the setters and Add calls below run before any
            // sealing.
            var clone = new ExchangeCollection();
            clone.ViewVersions.AddRange(ViewVersions);
            clone.DataTemplate = DataTemplate;
            clone.ClassId = ClassId;

            if (_pageInformation != null)
            {
                clone.PageInformation = PageInformation.Clone();
            }

            // Commands are copied through ExchangeCommand.Clone, which gives new unsealed
            // instances; the paging data above goes through its own Clone.
            if (_exchangeCommands != null)
            {
                foreach (var command in _exchangeCommands)
                    clone.ExchangeCommands.Add(command.Clone());
            }

            List<ExchangeObject> sortedItems = null;

            // If no comparison is done, add the items directly to the clone's collection.
            if ((comparison == null) && (predicate == null))
            {
                foreach (var exchangeObject in this)
                {
                    var clonedObject = exchangeObject.Clone(clonedManager);
                    clone.Add(clonedObject);
                }
            }
            else
            {
                sortedItems = new List<ExchangeObject>(Count);
                foreach (var exchangeObject in this)
                {
                    // Only items that pass the predicate are cloned. With a predicate and no
                    // comparison, the kept items retain their source order.
                    if ((predicate == null) || predicate(exchangeObject))
                    {
                        var clonedObject = exchangeObject.Clone(clonedManager);
                        sortedItems.Add(clonedObject);
                    }
                }
            }
            // Root clones get the cloner's final manager in the serialized slot and its
            // intermediate manager for run time; non-root clones get only the intermediate one,
            // matching the split in SetManager.
            if (!isRoot)
            {
                clone.SerializedManager = null;
                clone.NonSerializedManager = clonedManager.GetIntermediateManager();
            }
            else
            {
                clone.NonSerializedManager = clonedManager.GetIntermediateManager();
                clone.SerializedManager = clonedManager.GetFinalManager();
            }

            if (sortedItems != null)
            {
                if (comparison != null)
                    sortedItems.Sort((x, y) => comparison(x, y));
                foreach (var exchangeObject in sortedItems)
                {
                    clone.Add(exchangeObject);
                }
            }

            // Sealed only after all items are added. A sealed source gives a sealed clone, and
            // sealing cascades to the cloned items and commands.
            if (IsSealed)
                clone.Seal();

            return clone;
        }
    }

    /// <summary>
    /// Wraps a collection with a status of enum type T and a message. ClassId forwards to the
    /// collection and is null when no collection is set.
    /// </summary>
    [Serializable]
    [DataContract(Namespace = "http://schemas.zenrenor.com/platformservices/datacontract")]
    public sealed class ExchangeCollectionWithStatus<T>
        : IExchangeCollectionHolder, IClassIdInfo, IClassIdAllowNullValue
               where T : struct, Enum
    {
        [DataMember]
        [DisableHiXClassIdValidation]
        public ExchangeCollection Collection { get; set; }

        [DataMember]
        public T Status { get; set; }

        [DataMember]
        public String Message { get; set; }

        #region IClassIdInfo Members

        public String ClassId
        {
            get { return Collection?.ClassId; }
        }
        #endregion IClassIdInfo Members
    }

    #endregion Object-based exchange format

    /// <summary>
    /// Named command with an enabled flag, attached to a collection. Both properties call
    /// EnsureUnlocked on each write.
    /// </summary>
    [Serializable]
    [DataContract(Namespace = "http://schemas.zenrenor.com/platformservices/datacontract")]
    [DebuggerDisplay("ExchangeCommand: {_name}")]
    public sealed class ExchangeCommand
        : SealableObject, INamedItem
    {
        public ExchangeCommand() : base()
        {
        }

        public ExchangeCommand(string name, bool isEnabled): this()
        {
            Name = name;
            IsEnabled = isEnabled;
        }

        private string _name;
        [DataMember]
        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                EnsureUnlocked();
                _name = value;
            }
        }

        private bool _isEnabled;
        [DataMember]
        public bool IsEnabled
        {
            get
            {
                return _isEnabled;
            }
            set
            {
                EnsureUnlocked();
                _isEnabled = value;
            }
        }

        /// <summary>
        /// Returns a new unsealed copy even when this command is sealed, which lets CloneInternal
        /// add it to the command list of an unsealed clone.
        /// </summary>
        public ExchangeCommand Clone()
        {
            return new ExchangeCommand() { IsEnabled = IsEnabled, Name = Name };
        }
    }

    /// <summary>
    /// Per-field state around an ExchangeFieldValue: read-only flag, tooltip, required flag and
    /// validation results. It has no data-contract attributes of its own.
    /// </summary>
    public sealed class ExchangeField
        : SealableObject
    {
        private bool _readOnly;
        private string _validationMessage;
        private bool? _isValid;
        private ExchangeFieldValue _value;
        private string _tooltip;
        private bool? _isRequired;
        private ValidationResults _validationResults;

        public ExchangeField()
            : base()
        {
        }

        public ExchangeFieldValue Value
        {
            get
            {
                // Reading Value on an empty field creates and stores a value of type Unknown,
                // which accepts only null as its content.
                if (_value == null)
                {
                    _value = new ExchangeFieldValue(ExchangeFieldValueType.Unknown);
                }
                return _value;
            }
            set
            {
                EnsureUnlocked();
                _value = value;
            }
        }

        public bool ReadOnly
        {
            get
            {
                return _readOnly;
            }
            set
            {
                EnsureUnlocked();
                _readOnly = value;
            }
        }

        [Obsolete]
        public string ValidationMessage
        {
            get
            {
                return _validationMessage;
            }
            set
            {
                EnsureUnlocked();
                _validationMessage = value;
            }
        }

        [Obsolete]
        public bool? IsValid
        {
            get
            {
                return _isValid;
            }
            set
            {
                EnsureUnlocked();
                _isValid = value;
            }
        }

        public ValidationResults ValidationResults
        {
            get
            {
                // When no results were assigned, the getter builds them from the obsolete
                // ValidationMessage: one Error result if a message exists, otherwise an empty set.
                // These built objects are new on every read and are not stored.
                if (_validationResults == null)
                {
                    if (ValidationMessage != null)
                    {
                        var vr = new ExchangeValidationResult(ExchangeValidationResult.SeverityLevel.Error, ValidationMessage);
                        return new ValidationResults(new ExchangeValidationResult[] { vr });
                    }
                    return new ValidationResults(new ExchangeValidationResult[0]);
                }

                return _validationResults;
            }
            set
            {
                EnsureUnlocked();
                _validationResults = value;
            }
        }

        public string Tooltip
        {
            get
            {
                return _tooltip;
            }
            set
            {
                EnsureUnlocked();
                _tooltip = value;
            }
        }

        public bool? IsRequired
        {
            get
            {
                return _isRequired;
            }
            set
            {
                EnsureUnlocked();
                _isRequired = value;
            }
        }

        protected override void SealInternal()
        {
            // Value is sealed first; reading it here creates an Unknown value if none was set, so
            // a sealed field always ends up with a sealed value.
            Value.Seal();
            base.SealInternal();
        }
    }

    /// <summary>
    /// Typed value of a field: ValueType fixes which runtime type Value may hold, checked on each
    /// assignment except during deserialization. Date and Time values are written as separate
    /// components and rebuilt afterwards, and the KnownType list names the non-primitive types
    /// Value may carry.
    /// </summary>
    [Serializable]
    [DataContract(Namespace = "http://schemas.zenrenor.com/platformservices/datacontract")]
    [DebuggerDisplay("ExchangeFieldValue: Type = {ValueType}, Value = {Value}")]
    [KnownType(typeof(ExchangeObject))]
    [KnownType(typeof(ExchangeCollection))]
    [KnownType(typeof(HiXObjectReference))]
    [KnownType(typeof(HiXCollectionReference))]
    [KnownType(typeof(HiXImageValue))]
    [KnownType(typeof(Byte[]))]
    [SuppressMessage("Microsoft.Maintainability", "CA1501:AvoidExcessiveInheritance", Justification = "The hierarchy is maintainable.")]
    public sealed class ExchangeFieldValue
        : SealableObject, IJsonCustomMemberTypeProvider
    {
        /// <summary>
        /// Leaves ValueType at its default. Clone uses it and sets ValueType before assigning
        /// Value, so validation runs against the right type.
        /// </summary>
        internal ExchangeFieldValue()
        {
        }

        #region trick compatability with Newtonsoft
        /// <summary>
        /// Carrier for Date and Time values during serialization: filled in OnSerializing, read in
        /// OnDeserialized, and null at all other times.
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = false, Name = "StreamedDateTime")]
        [CSJsonProperty(EmitDefaultValue = false, IsRequired = false, Name = "StreamedDateTime", NoTypeName = false)]
        internal StreamValueDateTime _streamedDatetime { get; set; }

        /// <summary>
        /// True from OnDeserializing to OnDeserialized, so ValidateValue accepts whatever the
        /// deserializer assigns.
        /// </summary>
        [NonSerialized]
        private bool _deserializing;

        /// <summary>
        /// Date and time split into integer parts. MiliSecond holds only whole milliseconds, so
        /// sub-millisecond ticks and the DateTimeKind are not carried.
        /// </summary>
        [Serializable]
        [DataContract(Namespace = "http://schemas.zenrenor.com/platformservices/datacontract")]
        internal sealed class StreamValueDateTime
        {
            [DataMember]
            public int Year { get; set; }

            [DataMember]
            public int Month { get; set; }

            [DataMember]
            public int Day { get; set; }

            [DataMember]
            public int Hour { get; set; }

            [DataMember]
            public int Minute { get; set; }

            [DataMember]
            public int Second { get; set; }

            [DataMember]
            public int MiliSecond { get; set; }
        }
        #endregion trick compatability with Newtonsoft

        public ExchangeFieldValue(ExchangeFieldValueType valueType)
            : base()
        {
            ValueType = valueType;
        }

        public ExchangeFieldValue(ExchangeFieldValueType valueType, object data)
            : base()
        {
            // ValueType is set before Value, so the data is validated against it; a mismatched
            // runtime type throws ArgumentException.
            ValueType = valueType;
            Value = data;
        }

        [DataMember]
        [CSJsonProperty(NoTypeName = true)]
        public object Value
        {
            get
            {
                return _value;
            }
            set
            {
                // Writes are checked by EnsureUnlocked and then by ValidateValue, which throws
                // ArgumentException when the runtime type does not match ValueType.
                EnsureUnlocked();
                ValidateValue(value);
                _value = value;
            }
        }

        private object _value;

        [OnSerializing]
        private void OnSerializing(StreamingContext context)
        {
            _streamedDatetime = null;

            // Only Date and Time values that hold a DateTime are split into _streamedDatetime;
            // values of type DateTime and all other types are written through Value alone.
            switch (ValueType)
            {
                case ExchangeFieldValueType.Date:
                case ExchangeFieldValueType.Time:
                    var v = Value;
                    if (v is DateTime)
                    {
                        var value = (DateTime)v;
                        _streamedDatetime = new StreamValueDateTime() { Year = value.Year, Month = value.Month, Day = value.Day, Hour = value.Hour, Minute = value.Minute, Second = value.Second, MiliSecond = value.Millisecond };
                    }
                    break;
            }
        }

        [OnSerialized]
        private void Onserialized(StreamingContext context)
        {
            _streamedDatetime = null;
        }

        [OnDeserializing]
        private void OnDeserializing(StreamingContext context)
        {
            _deserializing = true;
        }

        [OnDeserialized]
        private void OnDeserialized(StreamingContext context)
        {
            // Rebuilds Date and Time values from the components, always with DateTimeKind.Local,
            // replacing whatever was read into _value. Example: 13:45:30.1234567 comes back as
            // 13:45:30.123 Local. The carrier is then cleared and validation is switched back on.
            if (_streamedDatetime != null)
            {
                switch (ValueType)
                {
                    case ExchangeFieldValueType.Date:
                    case ExchangeFieldValueType.Time:
                        _value = new DateTime(_streamedDatetime.Year, _streamedDatetime.Month, _streamedDatetime.Day,
                                                                      _streamedDatetime.Hour, _streamedDatetime.Minute, _streamedDatetime.Second, _streamedDatetime.MiliSecond, DateTimeKind.Local);
                        break;
                }
                _streamedDatetime = null;
            }
            _deserializing = false;
        }

        private void ValidateValue(object value)
        {
            // Null is accepted for every ValueType. Otherwise the runtime type must match exactly:
            // Blob takes byte[], Boolean bool, Collection ExchangeCollection, Currency and Float
            // double, Date, DateTime and Time DateTime, Image HiXImageValue, ImageUrl, Url, Memo
            // and String string, Integer int, Integer64 long and Object ExchangeObject; any other
            // ValueType, such as Unknown, accepts no non-null value.
            if (_deserializing)
                return;
            if (value == null)
                return;
            switch (ValueType)
            {
                case ExchangeFieldValueType.Blob:
                    if (!(value is Byte[]))
                        ThrowInvalidDataType(value);
                    break;

                case ExchangeFieldValueType.Boolean:
                    if (!(value is Boolean))
                        ThrowInvalidDataType(value);
                    break;

                case ExchangeFieldValueType.Collection:
                    if (!(value is ExchangeCollection))
                        ThrowInvalidDataType(value);
                    break;

                case ExchangeFieldValueType.Currency:
                    if (!(value is Double))
                        ThrowInvalidDataType(value);
                    break;

                case ExchangeFieldValueType.Date:
                    if (!(value is DateTime))
                        ThrowInvalidDataType(value);
                    break;

                case ExchangeFieldValueType.DateTime:
                    if (!(value is DateTime))
                        ThrowInvalidDataType(value);
                    break;

                case ExchangeFieldValueType.Float:
                    if (!(value is Double))
                        ThrowInvalidDataType(value);
                    break;

                case ExchangeFieldValueType.Image:
                    if (!(value is HiXImageValue))
                        ThrowInvalidDataType(value);
                    break;

                case ExchangeFieldValueType.ImageUrl:
                    if (!(value is String))
                        ThrowInvalidDataType(value);
                    break;

                case ExchangeFieldValueType.Url:
                    if (!(value is String))
                        ThrowInvalidDataType(value);
                    break;

                // No widening applies: a boxed long or short given to an Integer value throws, and
                // so does an int given to Integer64.
                case ExchangeFieldValueType.Integer:
                    if (!(value is Int32))
                        ThrowInvalidDataType(value);
                    break;

                case ExchangeFieldValueType.Integer64:
                    if (!(value is Int64))
                        ThrowInvalidDataType(value);
                    break;

                case ExchangeFieldValueType.Memo:
                    if (!(value is String))
                        ThrowInvalidDataType(value);
                    break;

                case ExchangeFieldValueType.Object:
                    if (!(value is ExchangeObject))
                        ThrowInvalidDataType(value);
                    break;

                case ExchangeFieldValueType.String:
                    if (!(value is String))
                        ThrowInvalidDataType(value);
                    break;

                case ExchangeFieldValueType.Time:
                    if (!(value is DateTime))
                        ThrowInvalidDataType(value);
                    break;

                default:
                    if (value != null)
                        ThrowInvalidDataType(value);
                    break;
            }
        }

        /// <summary>
        /// The message names the runtime type of the rejected value together with the declared
        /// ValueType.
        /// </summary>
        private void ThrowInvalidDataType(object value)
        {
            string valueTypeName;
            if (value == null)
                valueTypeName = "(null)";
            else
                valueTypeName = CommonUtility.GetTypeName(value.GetType());
            throw new ArgumentException("Invalid data type '" + valueTypeName + "' for '" + ValueType.ToString() + "'");
        }

        #region PSN-1070 Applied IJsonCustomMemberTypeProvider to return the data type of the Value type

        /// <summary>
        /// Tells the JSON layer which type to use for the Value member, mapped from ValueType by
        /// ExchangeUtil. The member name is compared case-sensitively, and any other member gets
        /// null.
        /// </summary>
        Type IJsonCustomMemberTypeProvider.ProvideMemberType(string member)
        {
            if (String.Equals("Value", member, StringComparison.Ordinal))
                return ExchangeUtil.MapExchangeFieldValueType(this.ValueType, true);

            return null;
        }

        #endregion PSN-1070 Applied IJsonCustomMemberTypeProvider to return the data type of the Value type

        [DataMember]
        [CSJsonProperty(Order = -2)]
        public ExchangeFieldValueType ValueType { get; private set; }

        /// <summary>
        /// Formats with the current culture; use the overload with a formatter for any other
        /// format.
        /// </summary>
        public string AsString()
        {
            return AsString(new CurrentCultureExchangeFieldValueFormatter());
        }

        public string AsString(ExchangeFieldValueFormatter formatter)
        {
            return formatter.Format(this);
        }

        /// <summary>
        /// Any Value that implements ISealable is sealed along with this value, so nested objects
        /// and collections are frozen together with it.
        /// </summary>
        protected override void SealInternal()
        {
            base.SealInternal();
            if (Value is ISealable)
                ((ISealable)Value).Seal();
        }

        /// <summary>
        /// Nested objects and collections are cloned through the shared cloner, the collection as
        /// non-root. All other values are assigned as is, so a byte[] or HiXImageValue is shared
        /// between source and clone. The clone is unsealed and goes through ValidateValue, because
        /// ValueType is set first.
        /// </summary>
        internal ExchangeFieldValue Clone(ExchangeObjectManagerCloner cloner)
        {
            var clone = new ExchangeFieldValue();
            clone.ValueType = ValueType;
            if (Value is ExchangeObject)
            {
                clone.Value = ((ExchangeObject)Value).Clone(cloner);
            }
            else if (Value is ExchangeCollection)
            {
                clone.Value = ((ExchangeCollection)Value).Clone(cloner);
            }
            else
                clone.Value = Value;
            return clone;
        }
    }
}
