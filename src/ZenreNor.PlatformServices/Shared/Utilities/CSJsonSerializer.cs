/*
 * Writes .NET object graphs as JSON through an IJsonWriter, with a synchronous path and a
 * ValueTask-based asynchronous path that mirror each other step for step. Each runtime type is
 * analysed once by CreateObjectInfo into a JsonObjectInfo, which holds the type's shape, its
 * member getters with their order, its serialization callbacks and its tuple-name context. These
 * objects are kept in a copy-on-write cache that is read without locking. HandleObjectType is the
 * central dispatcher: it lets the settings' WriteValueCallback swap the value or the settings,
 * writes null and raw JSON directly, and otherwise routes to the dictionary, collection, object or
 * simple-value writers, which recurse back into it. A ref bool "first" and a bool "second" are
 * threaded through every call so that raw JSON fragments get the commas the writer cannot add for
 * them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.CompilerServices;
using ZenreNor.PlatformServices.Diagnostics;
using ZenreNor.PlatformServices.Extensions;
using System.Text;
using System.Threading.Tasks;
using System.Runtime.Serialization;

namespace ZenreNor.PlatformServices.Shared.Utilities
{
    /// <summary>
    /// All state is static, so every caller shares one metadata cache and one default settings
    /// instance. The public Serialize and SerializeAsObject entry points, in both sync and async
    /// forms, replace a null settings argument with that default instance.
    /// </summary>
    public static class CSJsonSerializer
    {
        /// <summary>
        /// Taken only when a type misses the cache, so that just one thread at a time builds and
        /// publishes a new cache dictionary; lookups that hit the cache never take it.
        /// </summary>
        private static readonly object _globalLock = new object();
        /// <summary>
        /// Never changed after it is published: GetObjectInfo builds a larger copy and swaps the
        /// reference. That is why the field is not readonly and why lock-free readers always see a
        /// complete dictionary.
        /// </summary>
        private static Dictionary<Type, JsonObjectInfo> ObjectInfoCache = new Dictionary<Type, JsonObjectInfo>();
        /// <summary>
        /// Passed uncloned into the internal methods whenever a caller supplies no settings. The
        /// static constructor fills in its assembly names, and the public DefaultSettings property
        /// only hands out clones of it.
        /// </summary>
        private static readonly CSJsonSerializerSettings _defaultSettings = new CSJsonSerializerSettings();

        /// <summary>
        /// Tree that links tuple element names to members. TupleNames maps a value-tuple field name
        /// such as Item1 to its slot in the flat tuple-name array. Properties maps a member name,
        /// or the fixed names "Key", "Value" and "Item", to the context of that member's generic
        /// type.
        /// </summary>
        private sealed class TupleContextInfo
        {
            public Type Type;
            public Dictionary<string, int> TupleNames;
            public Dictionary<string, TupleContextInfo> Properties;
        }

        /// <summary>
        /// Cached description of one runtime type. The Handle* methods branch on its flags in the
        /// order string dictionary, dictionary, collection, object, and fall back to a simple value
        /// when none of these is set.
        /// </summary>
        private sealed class JsonObjectInfo
        {
            public Type ObjectType;
            public CSJsonObjectAttribute JsonObjectAttribute;
            /// <summary>
            /// For dictionaries this is KeyValuePair&lt;K,V&gt;, and for collections and arrays it
            /// is IEnumerable&lt;T&gt;. ToIEnumeratorFunc is built from this type, and the
            /// key/value accessors in ReflectionUtility are keyed on it.
            /// </summary>
            public Type ItemType;
            public Type KeyType;
            public bool KeyIsEnum;
            public bool KeyIsFlagsEnum;
            /// <summary>
            /// Holds the element type of a collection, the value type of a dictionary, or the
            /// underlying type of a Nullable. The Handle* methods pass it as the declared type of
            /// each child value.
            /// </summary>
            public Type ValueType;
            public TypeInfo ObjectTypeInfo;
            /// <summary>
            /// Keyed by the emitted JSON name with ordinal comparison. A second member that maps to
            /// the same name makes Dictionary.Add throw while the metadata is being built.
            /// </summary>
            public readonly Dictionary<string, JsonPropertyInfo> Properties = new Dictionary<string, JsonPropertyInfo>(StringComparer.Ordinal);
            /// <summary>
            /// Filled in base-to-derived order while the type chain is walked, then reversed once
            /// at the end of CreateObjectInfo. OnSerializing keeps the base-first order.
            /// </summary>
            public readonly List<Action<object, StreamingContext>> OnSerialized = new List<Action<object, StreamingContext>>();

            public readonly List<Action<object, StreamingContext>> OnSerializing = new List<Action<object, StreamingContext>>();
            // ReSharper disable once InconsistentNaming
            public Func<object, IEnumerator> ToIEnumeratorFunc;

            /// <summary>
            /// Set for System.Object and for interfaces. Such metadata has no members, because
            /// HandleObjectType always looks up metadata by the runtime type of the value and
            /// reaches this only through a declared type, as RequireTypeName does.
            /// </summary>
            public bool IsUntyped;

            public bool IsObject;

            public bool IsTuple;
            /// <summary>
            /// The number of generic arguments of a Tuple or ValueTuple, or 2 for KeyValuePair. It
            /// is 0 when IsTuple is false.
            /// </summary>
            public int TupleRank;

            public bool IsCollection;
            public bool IsDictionary;
            /// <summary>
            /// True for string keys and for enum keys; these dictionaries are written as a JSON
            /// object. Other key types leave it false and go through HandleDictionary as an array
            /// of Key/Value objects.
            /// </summary>
            public bool IsStringDictionary;

            public bool IsNullable;

            public bool IsFlagsEnum;

            public DataContractAttribute DataContract;

            public CollectionDataContractAttribute CollectionDataContract;

            public TupleContextInfo TupleContextInfo;
            /// <summary>
            /// The number of tuple-name slots used by the root type alone, as counted by
            /// CreateTupleContextInfo. HandleObjectType rejects a caller-supplied name array of any
            /// other length.
            /// </summary>
            public int TupleNameCount;

            /// <summary>
            /// Names taken from a TupleElementNamesAttribute on the type itself. When present,
            /// HandleObjectType uses them, together with this type's context, in place of any names
            /// passed down by the caller.
            /// </summary>
            public string[] TupleNames;
        }
        /// <summary>
        /// One serialized member: how to read it, what to call it in JSON, and how it is written.
        /// </summary>
        private sealed class JsonPropertyInfo
        {
            public Type PropertyType;

            public string PropertyName;

            /// <summary>
            /// The CLR member name. Tuple contexts are keyed by it, while PropertyName carries the
            /// possibly renamed JSON name.
            /// </summary>
            public string OriginalPropertyName;
            // ReSharper disable once InconsistentNaming
            public Func<object, object> GetValueFunc;

            /// <summary>
            /// Sort key for writing. Contract members take it from the attribute's Order; tuple
            /// members take their position in the name-sorted member list.
            /// </summary>
            public int Order;

            /// <summary>
            /// When set, the value's runtime type is used as its declared type. Because
            /// RequireTypeName then sees equal types, no "$type" member is written for it unless a
            /// callback asks for one.
            /// </summary>
            public bool NoTypeProperty;
            
            /// <summary>
            /// Lets a collection member holding exactly one item be written as that bare item
            /// instead of a one-element array.
            /// </summary>
            public bool IsSingleOrMultiValue;

            public string[] TupleNames;

            /// <summary>
            /// Once either attribute sets it to false it stays false. A false value makes
            /// HandleObject drop members equal to their type's default, and makes the collection
            /// and dictionary writers omit empty named members.
            /// </summary>
            public bool EmitDefaultValue = true; //Default = true
        }
        
        /// <summary>
        /// Builds the tuple context for a type and its base classes and counts the tuple-name slots
        /// of the root type. Slots are handed out depth-first in generic-argument order. For (int,
        /// (string, bool)), the outer Item1 and Item2 take slots 0 and 1, the inner tuple's Item1
        /// and Item2 take slots 2 and 3, the inner context is stored under "Item2", and
        /// tupleNameCount comes out as 4.
        /// </summary>
        private static TupleContextInfo CreateTupleContextInfo(Type rootType, out int tupleNameCount)
        {
            var ti = rootType.GetTypeInfo();

            var info = new List<Tuple<Type, TypeInfo>>();

            TypeInfo intTypeInfo = ti;

            info.Add(new Tuple<Type, TypeInfo>(rootType, ti));

            while (intTypeInfo.BaseType != null)
            {
                var baseTi = intTypeInfo.BaseType.GetTypeInfo();

                // object and ValueType are skipped because they are not generic, so they would add
                // nothing to the context.
                if (intTypeInfo.BaseType != typeof(object) && intTypeInfo.BaseType != typeof(ValueType))
                    info.Add(new Tuple<Type, TypeInfo>(intTypeInfo.BaseType, baseTi));

                intTypeInfo = baseTi;
            }

            var result = new TupleContextInfo{
                Type = rootType,
                TupleNames = new Dictionary<string, int>(StringComparer.Ordinal),
                Properties = new Dictionary<string, TupleContextInfo>(StringComparer.Ordinal)
            };
            
            // Maps each generic parameter of the root type's definition to the slot where its
            // argument's names begin. When a base class receives the same parameter, it can then
            // point back at those slots instead of taking new ones.
            var typeIndex = new Dictionary<Type, int>();

            var tupleNameCountTemp = 0;
            
            // Passed by ref across iterations. After the root call it holds the generic arguments
            // of the root definition's base type, expressed as root parameters. The next
            // iteration, which handles that base type, uses them to find each of its parameters'
            // offsets in typeIndex.
            Type[] gtd = null;

            // ReSharper disable once ForCanBeConvertedToForeach
            for(var i = 0; i < info.Count; i++)
            {
                // Each type gets its own counter, but only the root's final count (i == 0) is
                // reported. Base types reuse root slots through typeIndex rather than adding to
                // the count.
                var l = 0;
                CreateTypeContext(result, info[i], ref gtd, typeIndex, i == 0, false, ref l);
               
                if(i == 0)
                    tupleNameCountTemp = l;
            }

            tupleNameCount = tupleNameCountTemp;
            
            return result;
        }

        /// <summary>
        /// Fills currentContext for one constructed generic type in four steps. It claims slots for
        /// its own value-tuple fields, builds a child context for each generic argument by
        /// recursion, and then links the members whose declared type is a generic parameter to that
        /// parameter's child. tupleNameOffset is the running slot counter shared by the whole walk.
        /// </summary>
        private static void CreateTypeContext(TupleContextInfo currentContext, Tuple<Type, TypeInfo> x2, ref Type[] genericParameterDefinitions, Dictionary<Type, int> typeIndex, bool topLevel, bool isParameter, ref int tupleNameOffset)
        {
            var valueType = x2.Item1;
            var valueTypeInfo = x2.Item2;

            // Non-generic and open types have no arguments that could carry tuple names, so they
            // add nothing.
            if (!valueType.IsConstructedGenericType)
                return;

            // A nullable tuple is unwrapped first, so that its fields and members are read from
            // the tuple type itself.
            var isTupleType = IsTupleType(valueType, valueTypeInfo, out int _, out bool isNullable);
            if (isTupleType && isNullable)
            {
                valueTypeInfo = valueType.GenericTypeArguments[0].GetTypeInfo();
                valueType = valueType.GenericTypeArguments[0];
            }

            if(IsValueTuple(valueType, out _, out isNullable))
            {
                if (isNullable)
                {
                    valueTypeInfo = valueType.GenericTypeArguments[0].GetTypeInfo();
                    valueType = valueType.GenericTypeArguments[0];
                }

                // Each declared field of the value tuple takes the next slot, in declaration
                // order, so Item1 and Item2 of a pair take offset and offset + 1.
                foreach (var x in valueTypeInfo.DeclaredFields)
                {
                    currentContext.TupleNames.Add(x.Name, tupleNameOffset);
                    tupleNameOffset++;
                }
            }
            
            var gt = valueType.GetGenericTypeDefinition();
            var gtti = gt.GetTypeInfo();
            var gttp = gtti.GenericTypeParameters;

            var gta = valueTypeInfo.GenericTypeArguments;
             
            // old keeps the mapping handed in by the caller. The ref parameter is then overwritten
            // with this definition's base-type arguments, which is how CreateTupleContextInfo
            // carries the mapping on to the next base class.
            var old = genericParameterDefinitions;

            genericParameterDefinitions = gtti.BaseType?.GenericTypeArguments;

            if (gta.Length != gttp.Length)
                throw new NotSupportedException("ta.Length != tda.Length");

            // old is indexed by argument position below, so its length has to match this type's
            // argument count one for one.
            if (old != null && old.Length != gta.Length)
                throw new NotSupportedException("parameterDefinitions.Length != ta.Length");
            
            // Keyed by the generic parameters of the definition, which are the same Type objects
            // that appear as member types on the definition. The member-linking steps below depend
            // on that.
            var foundTypes = new Dictionary<Type, TupleContextInfo>();

            for (var x = 0; x < gttp.Length; x++)
            {
                var context = new TupleContextInfo
                {
                    Type = gta[x],
                    TupleNames = new Dictionary<string, int>(StringComparer.Ordinal),
                    Properties = new Dictionary<string, TupleContextInfo>(StringComparer.Ordinal)
                };

                int innerTupleNameOffset = tupleNameOffset;

                bool cachedType = false;

                Type[] innerParameterDefinitions = null;

                // Case for a base type: the argument is traced back to a root parameter through
                // old, and its names are read from the root's slots instead of taking new ones.
                if (old != null)
                {
                    var parameterDefinition = old[x];
                    if (typeIndex.TryGetValue(parameterDefinition, out int v))
                    {
                        innerTupleNameOffset = v;
                        
                        cachedType = true;
                    }
                }
              
                // For a non-root type, a parameter already listed in typeIndex also reuses its
                // slots. For the root, each of its own parameters is recorded with the slot where
                // its argument's names start, so that base classes can find them later.
                if (!topLevel && typeIndex.TryGetValue(gttp[x], out int v2))
                {
                    innerTupleNameOffset = v2;
                    
                    cachedType = true;
                }
                else if (topLevel && !isParameter)
                    typeIndex.Add(gttp[x], innerTupleNameOffset);

                // The recursion passes isParameter = true, so nested parameters are never added to
                // typeIndex. innerParameterDefinitions is local, so the base-type mapping of a
                // nested type is dropped.
                CreateTypeContext(context, new Tuple<Type, TypeInfo>(gta[x], gta[x].GetTypeInfo()), ref innerParameterDefinitions, typeIndex, topLevel, true, ref innerTupleNameOffset);

                // The shared counter moves forward only by newly claimed slots. A reused argument
                // points back at existing slots and must not push later names further along.
                if (!cachedType)
                    tupleNameOffset = innerTupleNameOffset;

                foundTypes.Add(gttp[x], context);
            }
            
            var found = false;
            
            //Get the Interfaces of the object
            if (valueTypeInfo.GetCustomAttribute<DataContractAttribute>() == null)
            {
                var isDictionary = valueType.HasInterface(typeof(IDictionary)) || valueType.HasInterface(typeof(IDictionary<,>));

                var isCollection = valueTypeInfo.GetCustomAttribute<CollectionDataContractAttribute>() != null || valueType.HasInterface(typeof(IEnumerable)) || valueType.HasInterface(typeof(IEnumerable<>));

                if (isDictionary)
                {
                    // When the definition is IDictionary<,> itself, it is its own interface;
                    // otherwise the IDictionary<,> interface implemented by the definition is
                    // used.
                    var it = gtti.IsInterface && gt == typeof(IDictionary<,>) ? gt : gt.GetInterfaceType(typeof(IDictionary<,>));

                    if (it == null)
                        throw new NotSupportedException("isDictionary && IDictionary<> == null");
                    
                    var itti = it.GetTypeInfo();

                    // On the open interface the parameters appear in GenericTypeParameters, and on
                    // an interface found through a definition they appear in GenericTypeArguments.
                    // Concatenating both puts the key at index 0 and the value at index 1 in
                    // either case.
                    var v = itti.GenericTypeArguments.Concat(itti.GenericTypeParameters).ToArray();

                    var keyType = v[0];
                    var valueType2 = v[1];

                    if (foundTypes.TryGetValue(keyType, out var c) && !currentContext.Properties.ContainsKey("Key"))
                        currentContext.Properties.Add("Key", c);

                    if (foundTypes.TryGetValue(valueType2, out c) && !currentContext.Properties.ContainsKey("Value"))
                        currentContext.Properties.Add("Value", c);
                    
                    found = true;
                }
                else if (isCollection)
                {
                    var it = gtti.IsInterface && gt == typeof(IEnumerable<>) ? gt : gt.GetInterfaceType(typeof(IEnumerable<>));

                    if (it == null)
                        throw new NotSupportedException("isCollection && IEnumerable<> == null");
                    
                    var itti = it.GetTypeInfo();

                    var v = itti.GenericTypeArguments.Concat(itti.GenericTypeParameters).ToArray();

                    var itemType = v[0];

                    if (foundTypes.TryGetValue(itemType, out var c) && !currentContext.Properties.ContainsKey("Item"))
                        currentContext.Properties.Add("Item", c);
                    
                    found = true;
                }
            }

            // For other types, a member is linked when its declared type is one of the
            // definition's own parameters. Tuples link every such member, while other types link
            // only members marked with CSJsonProperty or DataMember. Compiler-generated backing
            // fields are left out.
            if (!found)
            {
                foreach (var x in gtti.DeclaredProperties)
                {
                    if ((isTupleType || x.GetCustomAttribute<CSJsonPropertyAttribute>(false) != null || x.GetCustomAttribute<DataMemberAttribute>(false) != null) && foundTypes.TryGetValue(x.PropertyType, out var c))
                        currentContext.Properties.Add(x.Name, c);
                }

                foreach (var x in gtti.DeclaredFields)
                {
                    if (x.GetCustomAttribute<CompilerGeneratedAttribute>() == null)
                    {
                        if ((isTupleType || x.GetCustomAttribute<CSJsonPropertyAttribute>(false) != null || x.GetCustomAttribute<DataMemberAttribute>(false) != null) && foundTypes.TryGetValue(x.FieldType, out var c))
                            currentContext.Properties.Add(x.Name, c);
                    }
                }
            }
        }

        /// <summary>
        /// Builds the cached metadata for one type: it classifies the type, collects its members
        /// and callbacks from the root type down through every base class, and checks the contract
        /// rules. Only GetObjectInfo calls it, and it does so under the cache lock.
        /// </summary>
        private static JsonObjectInfo CreateObjectInfo(Type rootType)
        {
            var rootTypeInfo = rootType.GetTypeInfo();

            var info = new List<Tuple<Type, TypeInfo>>();
            
            TypeInfo intTypeInfo = rootTypeInfo;
            
            info.Add(new Tuple<Type, TypeInfo>(rootType, rootTypeInfo));

            // Unlike the tuple walk, this chain includes System.Object. The member loop below
            // therefore visits every class from the root up to object.
            while (intTypeInfo.BaseType != null)
            {
                var baseTi = intTypeInfo.BaseType.GetTypeInfo();

                info.Add(new Tuple<Type, TypeInfo>(intTypeInfo.BaseType, baseTi));

                intTypeInfo = baseTi;
            }

            var result = new JsonObjectInfo() { ObjectType = rootType };

            var rootTen = rootType.GetCustomAttribute<TupleElementNamesAttribute>(false);

            if(rootTen != null)
            {
                if (rootTen.TransformNames == null)
                    throw new Exception($"{nameof(rootTen)}.{nameof(rootTen.TransformNames)} == null");

                // The names are stored only for a TupleElementNamesAttribute placed on the type
                // itself. At write time they take priority over names passed down by the caller.
                result.TupleNames = rootTen.TransformNames.ToArray(); // copy manually, otherwise big arrays are created
            }

            result.ObjectTypeInfo = rootTypeInfo;
           
            result.JsonObjectAttribute = rootTypeInfo.GetCustomAttribute<CSJsonObjectAttribute>();

            // Types that CSJsonParser.IsSimpleType accepts skip member discovery, so they never
            // get properties or callbacks. Among them, arrays other than byte[] become collections
            // of their element type, Nullable records its underlying type, and enums record
            // whether they carry FlagsAttribute. byte[] stays a simple value and is written as
            // base64.
            if (CSJsonParser.IsSimpleType(rootType, rootTypeInfo))
            {
                if (rootType.IsArray && (rootType != typeof(byte[])))
                {
                    result.IsCollection = true;

                    var valueTypeInfo = rootType.GetElementType();

                    result.ValueType = valueTypeInfo;
                    // Arrays use IEnumerable<T> as their item type, the same interface that
                    // generic collections get below, so both share one enumeration path.
                    result.ItemType = typeof(IEnumerable<>).MakeGenericType(valueTypeInfo);
                    result.ToIEnumeratorFunc = result.ItemType.ToIEnumerator();
                }
                else if(rootType.IsConstructedGenericType && rootType.GetGenericTypeDefinition() == typeof(Nullable<>))
                {
                    result.IsNullable = true;
                    result.ValueType = rootType.GenericTypeArguments[0];
                }
                else if(rootTypeInfo.IsEnum)
                {
                    result.IsFlagsEnum = rootTypeInfo.GetCustomAttribute<FlagsAttribute>() != null;
                }

                return result; // Is simple type
            }

            // An object or interface type has no members to describe, so it returns before tuple
            // context and member discovery.
            if (rootType == typeof(object) || rootTypeInfo.IsInterface)
            {
                result.IsUntyped = true;

                return result;
            }

            int tupleNameCount;
            // The context is computed for every complex type. Types without constructed generics
            // get an empty context and a count of 0.
            result.TupleContextInfo = CreateTupleContextInfo(rootType, out tupleNameCount);
            result.TupleNameCount = tupleNameCount;

            var dataContract = rootTypeInfo.GetCustomAttribute<DataContractAttribute>();

            if (dataContract == null)
            {
                //Support for default json serialization
                var collectionDataContract = rootTypeInfo.GetCustomAttribute<CollectionDataContractAttribute>();

                // Dictionaries are checked first because they also implement IEnumerable and would
                // otherwise be classified as collections.
                result.IsDictionary = rootType.HasInterface(typeof (IDictionary)) || rootType.HasInterface(typeof (IDictionary<,>));

                if (result.IsDictionary)
                {
                    var it = rootType.GetInterfaceType(typeof(IDictionary<,>));
                    if(it == null)
                        throw new NotSupportedException("Only generic dictionaries are supported, type: " + rootType.GetTypeName());

                    result.KeyType = it.GenericTypeArguments[0];
                    var kt = result.KeyType.GetTypeInfo();
                    result.ValueType = it.GenericTypeArguments[1];

                    // String keys and enum keys can be written as JSON object member names, so
                    // both set IsStringDictionary. Any other key type leaves it false, and the
                    // dictionary is written as an array of Key/Value objects.
                    if (result.KeyType == typeof (string))
                        result.IsStringDictionary = true;
                    else if (kt.IsEnum)
                    {
                        result.IsStringDictionary = true;
                        result.KeyIsEnum = true;
                        result.KeyIsFlagsEnum = kt.GetCustomAttribute<FlagsAttribute>() != null;
                    }

                    result.ItemType = typeof(KeyValuePair<,>).MakeGenericType(result.KeyType, result.ValueType);
                    result.ToIEnumeratorFunc = typeof(IEnumerable<>).MakeGenericType(result.ItemType).ToIEnumerator();
                }
                else
                {
                    // A CollectionDataContract attribute alone marks the type as a collection, but
                    // the lookup that follows still needs an IEnumerable<T> interface and throws
                    // without one.
                    result.IsCollection = rootTypeInfo.GetCustomAttribute<CollectionDataContractAttribute>() != null || rootType.HasInterface(typeof (IEnumerable)) || rootType.HasInterface(typeof (IEnumerable<>));

                    if (result.IsCollection)
                    {
                        var it = rootType.GetInterfaceType(typeof (IEnumerable<>));
                        if (it == null)
                            throw new NotSupportedException("Only generic collections are supported, type: " + rootType.GetTypeName());

                        result.ValueType = it.GenericTypeArguments[0];
                        result.ItemType = it;
                        result.ToIEnumeratorFunc = it.ToIEnumerator();
                    }

                    int tupleRank;
                    bool isNullable;
                    // KeyValuePair counts as a tuple here, so a free-standing pair is written as
                    // an object with Key and Value members.
                    result.IsTuple = IsTupleType(rootType, rootTypeInfo, out tupleRank, out isNullable);
                    result.TupleRank = tupleRank;

                    if (result.IsTuple)
                    {
                        // For a nullable tuple, the members are read from the underlying tuple
                        // type. rootType is reassigned so that the checks and messages that follow
                        // refer to that type.
                        if(isNullable)
                        {
                            result.IsNullable = true;
                            result.ValueType = rootType.GenericTypeArguments[0];

                            rootType = result.ValueType;
                            rootTypeInfo = rootType.GetTypeInfo();
                        }

                        // Tuple members are numbered by position: public readable properties
                        // sorted ordinally by name, then public fields sorted by name. For
                        // ValueTuple<int, string>, the fields Item1 and Item2 get orders 0 and 1.
                        // For KeyValuePair<K, V>, the properties Key and Value get 0 and 1.
                        var propertyIndex = -1;

                        result.IsObject = true;

                        foreach (var pi in rootTypeInfo.DeclaredProperties.Where(x => x.CanRead && x.GetMethod.IsPublic).OrderBy(x => x.Name, StringComparer.Ordinal))
                        {
                            propertyIndex++;

                            var propertyName = pi.Name;

                            var jsonPropertyInfo = new JsonPropertyInfo
                            {
                                GetValueFunc = pi.CreatePropertyGetter<object, object>(),
                                Order = propertyIndex,
                                PropertyName = propertyName,
                                OriginalPropertyName = pi.Name,
                                PropertyType = pi.PropertyType,
                                EmitDefaultValue = true
                            };

                            // Tuple members keep their CLR names here. HandleObject may replace
                            // Item1, Item2 and so on with tuple element names when the settings
                            // enable that.
                            result.Properties.Add(jsonPropertyInfo.PropertyName, jsonPropertyInfo);
                        }

                        foreach (var fi in rootTypeInfo.DeclaredFields.Where(x => x.IsPublic).OrderBy(x => x.Name, StringComparer.Ordinal))
                        {
                            propertyIndex++;

                            var propertyName = fi.Name;

                            var jsonPropertyInfo = new JsonPropertyInfo
                            {
                                GetValueFunc = fi.CreateFieldGetter<object, object>(),
                                Order = propertyIndex,
                                PropertyName = propertyName,
                                OriginalPropertyName = fi.Name,
                                PropertyType = fi.FieldType,
                                EmitDefaultValue = true
                            };

                            result.Properties.Add(jsonPropertyInfo.PropertyName, jsonPropertyInfo);
                        }
                    }
                    else
                    {
                        // Without a data contract, a plain class counts as an object only when it
                        // carries CSJsonObjectAttribute.
                        result.IsObject = rootTypeInfo.GetCustomAttribute<CSJsonObjectAttribute>() != null;
                    }
                }

                if (collectionDataContract == null)
                {
                    // A type with no contract attribute that is not a collection, dictionary,
                    // tuple or CSJsonObject is rejected when its metadata is first built, so the
                    // whole serialization call fails.
                    if (!result.IsCollection && !result.IsDictionary && !result.IsTuple && !result.IsObject)
                        throw new NotSupportedException($"Type '{rootType.GetTypeName()}' is not supported, its expected to contain a 'DataContract' or 'CollectionDataContract' attribute.");
                }
                else
                {
                    result.CollectionDataContract = collectionDataContract;
                }

            }
            else
            {
                // A DataContract type is always an object, and its members come only from
                // DataMember and CSJsonProperty attributes in the loop below.
                result.IsObject = true;
                result.DataContract = dataContract;
            }

            // The walk starts at the most-derived end of the list's opposite side, the top-most
            // base class, and ends at the root type. Base-class members are therefore added first,
            // and base-class OnSerializing callbacks run before derived ones. Only declared
            // members are read, so each member is visited once per class that declares it.
            for (var i = info.Count - 1; i >= 0; i--)
            {
                var ti = info[i];

                foreach (var pi in ti.Item2.DeclaredProperties)
                {
                    // A member may carry both DataMember and CSJsonProperty. The CSJsonProperty
                    // values are applied second and overwrite the name and order, while
                    // EmitDefaultValue can only move from true to false.
                    JsonPropertyInfo jsonPropertyInfo = null;

                    var memberAttribute = pi.GetCustomAttribute<DataMemberAttribute>(false);

                    if (memberAttribute != null)
                    {
                        var propertyName = pi.Name;

                        if (!string.IsNullOrEmpty(memberAttribute.Name))
                            propertyName = memberAttribute.Name;

                        if (jsonPropertyInfo == null)
                        {
                            jsonPropertyInfo = new JsonPropertyInfo
                            {
                                GetValueFunc = pi.CreatePropertyGetter<object, object>()
                            };
                        }

                        jsonPropertyInfo.PropertyName = propertyName;
                        jsonPropertyInfo.OriginalPropertyName = pi.Name;
                        jsonPropertyInfo.PropertyType = pi.PropertyType;
                        jsonPropertyInfo.Order = memberAttribute.Order;
                        if (jsonPropertyInfo.EmitDefaultValue)
                            jsonPropertyInfo.EmitDefaultValue = memberAttribute.EmitDefaultValue;
                    }

                    var opa = pi.GetCustomAttribute<CSJsonPropertyAttribute>(false);

                    if (opa != null)
                    {
                        var propertyName = pi.Name;

                        if (!string.IsNullOrEmpty(opa.Name))
                            propertyName = opa.Name;

                        if (jsonPropertyInfo == null)
                        {
                            jsonPropertyInfo = new JsonPropertyInfo
                            {
                                GetValueFunc = pi.CreatePropertyGetter<object, object>()
                            };
                        }

                        jsonPropertyInfo.PropertyName = propertyName;
                        jsonPropertyInfo.OriginalPropertyName = pi.Name;
                        jsonPropertyInfo.PropertyType = pi.PropertyType;
                        jsonPropertyInfo.Order = opa.Order;
                        if (jsonPropertyInfo.EmitDefaultValue)
                            jsonPropertyInfo.EmitDefaultValue = opa.EmitDefaultValue;

                        // The flag is only ever set, never cleared, so a value already set to true
                        // is kept.
                        if(opa.IsSingleOrMultiValue)
                            jsonPropertyInfo.IsSingleOrMultiValue = opa.IsSingleOrMultiValue;
                        
                        if(opa.NoTypeName)
                            jsonPropertyInfo.NoTypeProperty = true;
                    }

                    // Only members marked with one of the two attributes become JSON members;
                    // unmarked members are ignored whatever their visibility.
                    if (jsonPropertyInfo != null)
                    {
                        // A TupleElementNamesAttribute on the member names the elements of its own
                        // tuple type. HandleObject passes these names down with a null context, so
                        // HandleObjectType pairs them with the value type's context and checks
                        // their count.
                        var ten = pi.GetCustomAttribute<TupleElementNamesAttribute>(false);

                        if(ten != null)
                        {                
                            if (ten.TransformNames == null)
                                throw new Exception($"{nameof(ten)}.{nameof(ten.TransformNames)} == null");

                            jsonPropertyInfo.TupleNames = ten.TransformNames.ToArray(); // copy manually, otherwise big arrays are created
                        }
                
                        result.Properties.Add(jsonPropertyInfo.PropertyName, jsonPropertyInfo);
                    }
                }

                // Fields follow exactly the same marking, naming and ordering rules as properties.
                foreach (var fi in ti.Item2.DeclaredFields)
                {
                    JsonPropertyInfo jsonPropertyInfo = null;

                    var dataMemberAttribute = fi.GetCustomAttribute<DataMemberAttribute>(false);

                    if (dataMemberAttribute != null)
                    {
                        var propertyName = fi.Name;

                        if (!string.IsNullOrEmpty(dataMemberAttribute.Name))
                            propertyName = dataMemberAttribute.Name;

                        if (jsonPropertyInfo == null)
                        {
                            jsonPropertyInfo = new JsonPropertyInfo
                            {
                                GetValueFunc = fi.CreateFieldGetter<object, object>()
                            };
                        }

                        jsonPropertyInfo.PropertyName = propertyName;
                        jsonPropertyInfo.OriginalPropertyName = fi.Name;
                        jsonPropertyInfo.PropertyType = fi.FieldType;
                        jsonPropertyInfo.Order = dataMemberAttribute.Order;
                        if (jsonPropertyInfo.EmitDefaultValue)
                            jsonPropertyInfo.EmitDefaultValue = dataMemberAttribute.EmitDefaultValue;
                    }

                    var opa = fi.GetCustomAttribute<CSJsonPropertyAttribute>(false);

                    if (opa != null)
                    {
                        var propertyName = fi.Name;

                        if (!string.IsNullOrEmpty(opa.Name))
                            propertyName = opa.Name;

                        if (jsonPropertyInfo == null)
                        {
                            jsonPropertyInfo = new JsonPropertyInfo
                            {
                                GetValueFunc = fi.CreateFieldGetter<object, object>()
                            };
                        }

                        jsonPropertyInfo.PropertyName = propertyName;
                        jsonPropertyInfo.OriginalPropertyName = fi.Name;
                        jsonPropertyInfo.PropertyType = fi.FieldType;
                        jsonPropertyInfo.Order = opa.Order;
                        if (jsonPropertyInfo.EmitDefaultValue)
                            jsonPropertyInfo.EmitDefaultValue = opa.EmitDefaultValue;

                        if (opa.IsSingleOrMultiValue)
                            jsonPropertyInfo.IsSingleOrMultiValue = opa.IsSingleOrMultiValue;

                        if (opa.NoTypeName)
                            jsonPropertyInfo.NoTypeProperty = true;
                    }

                    if (jsonPropertyInfo != null)
                    {
                        var ten = fi.GetCustomAttribute<TupleElementNamesAttribute>(false);

                        if (ten != null)
                        {
                            if (ten.TransformNames == null)
                                throw new Exception($"{nameof(ten)}.{nameof(ten.TransformNames)} == null");

                            jsonPropertyInfo.TupleNames = ten.TransformNames.ToArray(); // copy manually, otherwise big arrays are created
                        }
                
                        result.Properties.Add(jsonPropertyInfo.PropertyName, jsonPropertyInfo);
                    }
                }

                // Methods marked OnSerializing or OnSerialized in any class of the chain,
                // including non-public ones, are compiled into delegates. Each must be an instance
                // method that takes exactly one StreamingContext argument, or building the
                // delegate fails.
                foreach (var mi in ti.Item2.DeclaredMethods)
                {
                    var osa = mi.GetCustomAttributes(typeof (OnSerializingAttribute), false).ToArray();

                    if (osa != null && osa.Length > 0)
                        result.OnSerializing.Add(CreateCallbackAction(mi));

                    var ssa = mi.GetCustomAttributes(typeof (OnSerializedAttribute), false).ToArray();

                    if (ssa != null && ssa.Length > 0)
                        result.OnSerialized.Add(CreateCallbackAction(mi));
                }
            }

            // Collections and dictionaries are written from their items alone, so marked members
            // on them are refused when the metadata is built rather than silently dropped.
            if (result.IsCollection || result.IsDictionary)
            {
                if (result.Properties.Count > 0)
                    throw new Exception(("A collection or dictionary contract cannot contain properties."));
            }

            // After reversing, OnSerialized runs derived first. For Derived : Base the order is
            // OnSerializing Base then Derived, and OnSerialized Derived then Base.
            result.OnSerialized.Reverse();

            return result;
        }
        
        private static bool IsTypePropertyHandlingRequired(Type type)
        {
            if (type.IsInterface)
                return true;

            return false;
        }

        /// <summary>
        /// Reports whether a type is a ValueTuple of any arity, also through Nullable&lt;&gt;. A
        /// nullable wrapper sets isNullable to true even when the inner type turns out not to be a
        /// tuple. Non-tuples report an item count of -1.
        /// </summary>
        internal static bool IsValueTuple(Type t, out int tupleItemCount, out bool isNullable)
        {
            if (!t.IsGenericType)
            { 
                tupleItemCount = -1;
                isNullable = false;
                return false;
            }

            var gt = t.GetGenericTypeDefinition();

            if (gt == typeof(Nullable<>))
            {
                bool dummyIsNullable;
                var result = IsValueTuple(t.GenericTypeArguments[0], out tupleItemCount, out dummyIsNullable);

                isNullable = true;

                return result;
            }
            else if(gt == typeof(ValueTuple<>) ||
                    gt == typeof(ValueTuple<,>) ||
                    gt == typeof(ValueTuple<,,>) ||
                    gt == typeof(ValueTuple<,,,>) ||
                    gt == typeof(ValueTuple<,,,,>) ||
                    gt == typeof(ValueTuple<,,,,,>) ||
                    gt == typeof(ValueTuple<,,,,,,>) ||
                    gt == typeof(ValueTuple<,,,,,,,>))
            {
                // Counts generic arguments, so an eight-argument ValueTuple reports 8, with its
                // trailing rest tuple counted as one item.
                tupleItemCount = t.GetGenericArguments().Length;
                isNullable = false;
                return true;
            }

            tupleItemCount = -1;
            isNullable = false;
            return false;
        }
        
        /// <summary>
        /// Wider than IsValueTuple: it accepts reference Tuple types, ValueTuple types and
        /// KeyValuePair, and looks through Nullable&lt;&gt;. Non-tuples report rank 0. The caller
        /// must pass the TypeInfo of the same type, because the generic check reads valueTypeInfo
        /// while the definition is read from valueType.
        /// </summary>
        internal static bool IsTupleType(Type valueType, TypeInfo valueTypeInfo, out int tupleRank, out bool isNullable)
        {
            tupleRank = 0;
            isNullable = false;
            if(!valueTypeInfo.IsGenericType)
                return false;
            
            var gt = valueType.GetGenericTypeDefinition();

            if (gt == typeof(Nullable<>))
            {
                bool dummyIsNullable;
                var result = IsTupleType(valueType.GenericTypeArguments[0], valueType.GenericTypeArguments[0].GetTypeInfo(), out tupleRank, out dummyIsNullable);

                isNullable = true;

                return result;
            }
            else if(gt == typeof(Tuple<>) ||
                    gt == typeof(Tuple<,>) ||
                    gt == typeof(Tuple<,,>) ||
                    gt == typeof(Tuple<,,,>) ||
                    gt == typeof(Tuple<,,,,>) ||
                    gt == typeof(Tuple<,,,,,>) ||
                    gt == typeof(Tuple<,,,,,,>) ||
                    gt == typeof(Tuple<,,,,,,,>))
            {
                tupleRank = valueType.GenericTypeArguments.Length;
                return true;
            }
            else if (gt == typeof(ValueTuple<>) ||
                    gt == typeof(ValueTuple<,>) ||
                    gt == typeof(ValueTuple<,,>) ||
                    gt == typeof(ValueTuple<,,,>) ||
                    gt == typeof(ValueTuple<,,,,>) ||
                    gt == typeof(ValueTuple<,,,,,>) ||
                    gt == typeof(ValueTuple<,,,,,,>) ||
                    gt == typeof(ValueTuple<,,,,,,,>))
            {
                tupleRank = valueType.GenericTypeArguments.Length;
                return true;
            }
            else if (gt == typeof(KeyValuePair<,>))
            {
                // KeyValuePair always has two generic arguments, so its rank is fixed at 2.
                tupleRank = 2;
                return true;
            }

            return false;
        }
        
        public static CSJsonSerializerSettings DefaultSettings
        {
            // A clone is returned so that callers can change it freely; the shared instance inside
            // the serializer is never exposed.
            get {  return _defaultSettings.Clone();  }
        }

        static CSJsonSerializer()
        {
            // The serializer's own assembly becomes the default assembly, and the core library
            // that defines string is added by name. GetTypeName writes only the short assembly
            // name for types from either one.
            _defaultSettings.DefaultAssemblyName = new CSJsonDefaultAssemblyVersion(typeof(CSJsonSerializer).GetTypeInfo().Assembly.GetName());
            _defaultSettings.AddDefaultAssemblyName(typeof(string).GetTypeInfo().Assembly.GetName());
        }

        public static void Serialize<T>(T input, IJsonWriter writer, CSJsonSerializerSettings writerSettings = null, string[] tupleNames = null)
        {
            // typeof(T) becomes the declared type. If T is object or a base class of the runtime
            // type, RequireTypeName makes HandleObject write a "$type" member.
            Serialize(input, typeof(T), writer, writerSettings ?? _defaultSettings, tupleNames);
        }

        public static void Serialize(object input, Type inputType, IJsonWriter writer, CSJsonSerializerSettings serialiserSettings = null, string[] tupleNames = null)
        { 
            bool first = true;

            // This is a top-level call. The write callback runs, no type-name override is given,
            // and no property name is set, so a bare value is written. first = true and second =
            // false keep raw JSON free of commas.
            HandleObjectType(input, inputType, false, default(bool?), writer, serialiserSettings ?? _defaultSettings, tupleNames, null, false, true, null, ref first, false);
        }

        /// <summary>
        /// Writes a single JSON object whose members come from the given name/value/type entries,
        /// in enumeration order.
        /// </summary>
        public static void SerializeAsObject(IEnumerable<CSJsonWriterProperty> objectData, IJsonWriter writer, CSJsonSerializerSettings serialiserSettings = null)
        {
            SerializeAsObjectInternal(objectData, writer, serialiserSettings ?? _defaultSettings);
        }

        public static ValueTask SerializeAsync<T>(T input, IJsonWriter writer, CSJsonSerializerSettings serialiserSettings = null, string[] tupleNames = null)
        {
            return SerializeAsync(input, typeof (T), writer, serialiserSettings ?? _defaultSettings, tupleNames);
        }

        public static ValueTask SerializeAsync(object input, Type inputType, IJsonWriter writer, CSJsonSerializerSettings serialiserSettings = null, string[] tupleNames = null)
        {
            bool first = true;

            // HandleObjectTypeAsync is not an async method, so it can take the ref local. It
            // finishes every step that uses first before it returns the pending task.
            return HandleObjectTypeAsync(input, inputType, false, default (bool?), writer, serialiserSettings ?? _defaultSettings, tupleNames, null, false, true, null, ref first, false);
        }

        public static ValueTask SerializeAsObjectAsync(IEnumerable<CSJsonWriterProperty> objectData, IJsonWriter writer, CSJsonSerializerSettings serialiserSettings = null)
        {
            return SerializeAsObjectInternalAsync(objectData, writer, serialiserSettings ?? _defaultSettings);
        }

        /// <summary>
        /// Reads one item ahead so that hasNext is known before the current entry is written. It is
        /// passed as "second", so a leading raw JSON entry can append its own trailing comma.
        /// </summary>
        private static void SerializeAsObjectInternal(IEnumerable<CSJsonWriterProperty> objectData, IJsonWriter writer, CSJsonSerializerSettings settings)
        {
            writer.WriteStartObject();

            var first = true;

            using (var enumerator = objectData.GetEnumerator())
            {
                var hasNext = enumerator.MoveNext();
                var current = hasNext ? enumerator.Current : null;

                while (hasNext)
                {
                    var info = current;

                    hasNext = enumerator.MoveNext();
                    current = hasNext ? enumerator.Current : null;

                    // Each entry's Name becomes the property name. The shared first flag turns
                    // false after the first entry, which tells later raw entries to add a leading
                    // comma.
                    HandleObjectType(info.Value, info.ValueType, false, default(bool?), writer, settings, null, null, false, true, info.Name, ref first, hasNext);
                }
            }
            
            writer.WriteEndObject();
        }

        private static async ValueTask SerializeAsObjectInternalAsync(IEnumerable<CSJsonWriterProperty> objectData, IJsonWriter writer, CSJsonSerializerSettings settings)
        {
            writer.WriteStartObject();

            var first = true;

            using (var enumerator = objectData.GetEnumerator())
            {
                var hasNext = enumerator.MoveNext();
                var current = hasNext ? enumerator.Current : null;

                while (hasNext)
                {
                    var info = current;

                    hasNext = enumerator.MoveNext();
                    current = hasNext ? enumerator.Current : null;

                    await HandleObjectTypeAsync(info.Value, info.ValueType, false, default(bool?), writer, settings, null, null, false, true, info.Name, ref first, hasNext).NoSync();
                }
            }
            
            writer.WriteEndObject();
        }

        #region Handle Object Type

        /// <summary>
        /// Central dispatcher for one value, optionally written as a named property. first is true
        /// while nothing has been written yet in the enclosing container, and second says whether
        /// another item follows. Only raw JSON uses them to place commas itself: as the first of
        /// two items raw "1" becomes "1,", and as a later item it becomes ",1".
        /// </summary>
        private static void HandleObjectType(object input, Type inputType, bool skipWriteCallback, bool? typeName, IJsonWriter writer, CSJsonSerializerSettings settings, string[] tupleNames, TupleContextInfo tupleContext, bool isSingleOrMultiValue, bool emitDefaultValue, string propertyName, ref bool first, bool second)
        {
            // Callers that have already run GetActualValue, namely the property writers and the
            // dictionary key/value writers, pass true so that the callback is not run twice. In
            // that case the typeName they pass in is kept.
            if(!skipWriteCallback)
                GetActualValue(ref input, inputType, ref settings, out typeName);
        
            // NULL
            if (input == null)
            {
                // A null value is always written, even when emitDefaultValue is false. Skipping
                // default members happens earlier, in HandleObject.
                first = false;

                if(propertyName != null)
                    writer.WritePropertyName(propertyName);

                writer.WriteNullValue();
                return;
            }

            var type = input.GetType();

            if (type == typeof(CSJsonWriterRawJson))
            {
                var rawJson = ((CSJsonWriterRawJson)input).Json;

                if (propertyName != null)
                {
                    // When the property is named, the encoded name and a colon go in front of the
                    // raw text, and the comma rule is the same as for an unnamed item.
                    if (!first)
                        rawJson = "," + writer.EncodePropertyName(propertyName) + ":" + rawJson;
                    else
                    {
                        rawJson = writer.EncodePropertyName(propertyName) + ":" + rawJson;

                        if (second)
                            rawJson += ",";
                    }
                }
                else
                {
                    if (!first)
                        rawJson = "," + rawJson;
                    else if (second)
                        rawJson += ",";
                }
 
                writer.WriteRaw(rawJson);

                return;
            }

            // Metadata is looked up by the runtime type. inputType only affects the callback and
            // the "$type" decision.
            var info = GetObjectInfo(type);

            // Check tuple usage
            if(info.TupleNames != null)
            {
                tupleContext = info.TupleContextInfo;
                tupleNames = info.TupleNames;
            }
            else if(tupleNames != null && tupleContext == null)
            {
                tupleContext = info.TupleContextInfo;

                if (tupleNames.Length != info.TupleNameCount)
                    throw new ArgumentOutOfRangeException(nameof(tupleNames));
            }

            // String dictionaries are also flagged IsDictionary, so they must be tested first to
            // be written as an object instead of a Key/Value array.
            if (info.IsStringDictionary)
            {
                HandleStringDictionary(input, info, writer, settings, tupleNames, tupleContext, emitDefaultValue, ref first, propertyName);
            }
            else if (info.IsDictionary)
            {
                HandleDictionary(input, info, writer, settings, tupleNames, tupleContext, emitDefaultValue, ref first, propertyName);
            }
            else if (info.IsCollection)
            {
                // A collection is written in single-or-multi form when either the member's
                // attribute or the type's CSJsonObject attribute asks for it.
                HandleCollection(input, info, writer, settings, tupleNames, tupleContext, isSingleOrMultiValue || (info.JsonObjectAttribute != null && info.JsonObjectAttribute.IsSingleOrMultiValue), emitDefaultValue, propertyName, ref first, second);
            }
            else if (info.IsObject)
            {
                // Objects and simple values always produce output, so first is cleared before the
                // name is written.
                first = false;

                if(propertyName != null)
                    writer.WritePropertyName(propertyName);

                HandleObject(input, inputType, typeName, info, writer, settings, tupleNames, tupleContext);
            }
            else
            {
                first = false;

                if(propertyName != null)
                    writer.WritePropertyName(propertyName);

                HandleSimpleType(input, info, writer, settings);
            }
        }
        #endregion

        #region Handle Object Type Async

        /// <summary>
        /// Mirrors HandleObjectType. The method is not async so it can take the ref flag, and it
        /// returns a completed ValueTask for nulls and simple values.
        /// </summary>
        private static ValueTask HandleObjectTypeAsync(object input, Type inputType, bool skipWriteCallback, bool? typeName, IJsonWriter writer, CSJsonSerializerSettings settings, string[] tupleNames, TupleContextInfo tupleContext, bool isSingleOrMultiValue, bool emitDefaultValue, string propertyName, ref bool first, bool second)
        {
            if (!skipWriteCallback)
                GetActualValue(ref input, inputType, ref settings, out typeName);

            // NULL
            if (input == null)
            {
                first = false;

                if (propertyName != null)
                    writer.WritePropertyName(propertyName);

                writer.WriteNullValue();
                return default(ValueTask);
            }

            var type = input.GetType();

            if (type == typeof (CSJsonWriterRawJson))
            {
                var rawJson = ((CSJsonWriterRawJson) input).Json;

                if (propertyName != null)
                {
                    if (!first)
                        rawJson = "," + writer.EncodePropertyName(propertyName) + ":" + rawJson;
                    else
                    {
                        rawJson = writer.EncodePropertyName(propertyName) + ":" + rawJson;
                        
                        if (second)
                            rawJson += ",";
                    }
                }
                else
                {
                    if (!first)
                        rawJson = "," + rawJson;
                    else if (second)
                        rawJson += ",";
                }

                // For raw JSON the write itself is the returned task; nothing else is done after
                // it.
                return writer.WriteRawAsync(rawJson);
            }

            var info = GetObjectInfo(type);

            // Check tuple usage
            if (info.TupleNames != null)
            {
                tupleContext = info.TupleContextInfo;
                tupleNames = info.TupleNames;
            }
            else if (tupleNames != null && tupleContext == null)
            {
                tupleContext = info.TupleContextInfo;

                if (tupleNames.Length != info.TupleNameCount)
                    throw new ArgumentOutOfRangeException(nameof(tupleNames));
            }

            if (info.IsStringDictionary)
            {
                return HandleStringDictionaryAsync(input, info, writer, settings, tupleNames, tupleContext, emitDefaultValue, ref first, propertyName);
            }

            if (info.IsDictionary)
            {
                return HandleDictionaryAsync(input, info, writer, settings, tupleNames, tupleContext, emitDefaultValue, ref first, propertyName);
            }

            if (info.IsCollection)
            {
                return HandleCollectionAsync(input, info, writer, settings, tupleNames, tupleContext, isSingleOrMultiValue || (info.JsonObjectAttribute != null && info.JsonObjectAttribute.IsSingleOrMultiValue), emitDefaultValue, propertyName, ref first, second);
            }

            if (info.IsObject)
            {
                first = false;

                if (propertyName != null)
                    writer.WritePropertyName(propertyName);

                return HandleObjectAsync(input, inputType, typeName, info, writer, settings, tupleNames, tupleContext);
            }

            first = false;

            if (propertyName != null)
                writer.WritePropertyName(propertyName);

            HandleSimpleType(input, info, writer, settings);

            return default(ValueTask); // maybe we should create a async version but it does not matter that much since all simple types are "local"
        }
        #endregion

        #region Custom types and settings
        
        /// <summary>
        /// Lets settings.WriteValueCallback inspect a value before it is written and replace the
        /// value, the settings, or both, and choose whether a type name is written. Without a
        /// callback, typeName stays null and nothing else changes.
        /// </summary>
        private static void GetActualValue(ref object input, Type inputType, ref CSJsonSerializerSettings settings, out bool? typeName)
        {
            typeName = null;

            if (settings.WriteValueCallback != null)
            {
                var args = new CSJsonSerializerWriteValueCallbackArgs();
                // The arguments are filled in and read back through the
                // ICSJsonSerializerWriteValueCallbackArgs interface, while the callback receives
                // the concrete object.
                ICSJsonSerializerWriteValueCallbackArgs interfaceArgs = args;

                interfaceArgs.CurrentSettings = settings;
                interfaceArgs.Value = input;
                interfaceArgs.InputType = inputType;

                settings.WriteValueCallback.Invoke(args);

                if (interfaceArgs.ReplaceSettings)
                {
                    // Replacement settings are cloned, so later changes made through the
                    // callback's instance do not affect this write. A null replacement falls back
                    // to a fresh clone of the defaults.
                    var newSettings = interfaceArgs.CurrentSettings;

                    if (newSettings != null)
                        settings = newSettings.Clone();
                    else
                        settings = DefaultSettings;
                }

                if (interfaceArgs.ReplaceValue)
                {
                    input = interfaceArgs.Value;

                    if (!interfaceArgs.ReplaceSettings) // settings not specified
                    {
                        settings = settings.Clone();
                        settings.WriteValueCallback = null; // so we don't get infinitive loop from updated source
                    }
                }

                // Carries the callback's choice into HandleObject: true forces a "$type" member,
                // false suppresses it, and null leaves the decision to RequireTypeName.
                typeName = interfaceArgs.TypeName;
            }
        }

        #endregion

        #region Simple Type

        // ReSharper disable once CyclomaticComplexity
        private static void HandleSimpleType(object input, JsonObjectInfo info, IJsonWriter writer, CSJsonSerializerSettings settings)
        {
            // A nullable with a value is written through the metadata of its underlying type, and
            // an empty one is written as null. Every other type is matched exactly against the
            // list below, and any type IsSimpleType accepts that is not listed fails with
            // NotSupportedException.
            if (info.IsNullable)
            {
                if (ReflectionUtility.NullableHasValue(info.ObjectType)(input))
                    HandleSimpleType(ReflectionUtility.NullableValue(info.ObjectType)(input), GetObjectInfo(info.ValueType), writer, settings);
                else
                    writer.WriteNullValue();
            }
            else if (info.ObjectTypeInfo.IsEnum)
            {
                // The enum's type is passed along, so the writer decides how an enum value is
                // written.
                writer.WriteEnumValue(info.ObjectType, (Enum)input);
            }
            else if (info.ObjectType == typeof (string))
            {
                writer.WriteStringValue((string) input);
            }
            else if (info.ObjectType == typeof (bool))
            {
                writer.WriteBooleanValue((bool) input);
            }
            else if (info.ObjectType == typeof (byte))
            {
                writer.WriteNumberValue((byte) input);
            }
            else if (info.ObjectType == typeof (sbyte))
            {
                writer.WriteNumberValue((sbyte) input);
            }
            else if (info.ObjectType == typeof (short))
            {
                writer.WriteNumberValue((short) input);
            }
            else if (info.ObjectType == typeof (ushort))
            {
                writer.WriteNumberValue((ushort) input);
            }
            else if (info.ObjectType == typeof (int))
            {
                writer.WriteNumberValue((int) input);
            }
            else if (info.ObjectType == typeof (uint))
            {
                writer.WriteNumberValue((uint) input);
            }
            else if (info.ObjectType == typeof (long))
            {
                writer.WriteNumberValue((long) input);
            }
            else if (info.ObjectType == typeof (ulong))
            {
                writer.WriteNumberValue((ulong) input);
            }
            else if (info.ObjectType == typeof (IntPtr))
            {
                writer.WriteNumberValue((IntPtr) input);
            }
            else if (info.ObjectType == typeof (UIntPtr))
            {
                writer.WriteNumberValue((UIntPtr) input);
            }
            else if (info.ObjectType == typeof (double))
            {
                writer.WriteNumberValue((double) input);
            }
            else if (info.ObjectType == typeof (float))
            {
                writer.WriteNumberValue((float) input);
            }
            else if (info.ObjectType == typeof (decimal))
            {
                writer.WriteNumberValue((decimal) input);
            }
            else if (info.ObjectType == typeof (DateTime))
            {
                writer.WriteDateTimeValue((DateTime) input);
            }
            else if (info.ObjectType == typeof (TimeSpan))
            {
                writer.WriteTimeSpanValue((TimeSpan) input);
            }
            else if (info.ObjectType == typeof (Uri))
            {
                writer.WriteUriValue((Uri) input);
            }
            else if (info.ObjectType == typeof (Guid))
            {
                writer.WriteGuidValue((Guid) input);
            }
            else if (info.ObjectType == typeof (byte[]))
            {
                // byte[] was kept out of the collection path in CreateObjectInfo so that it
                // arrives here as a single base64 value.
                writer.WriteBase64Value((byte[]) input);
            }
            else
            {
                throw new NotSupportedException(info.ObjectType.GetTypeName());
            }
        }
        #endregion

        #region String Dictionary

        /// <summary>
        /// Writes a dictionary with string or enum keys as a JSON object of key: value members.
        /// OnSerializing runs before enumeration and OnSerialized after it, including when an empty
        /// named member is omitted.
        /// </summary>
        private static void HandleStringDictionary(object input, JsonObjectInfo info, IJsonWriter writer, CSJsonSerializerSettings settings, string[] tupleNames, TupleContextInfo tupleContext, bool emitDefaultValue, ref bool first, string propertyName)
        {
            if (input == null)
                throw new ArgumentNullException(nameof(input));

            HandleCallbacks1(input, info);

            var secondPropertyOrArrayItem = true;

            // Comes precompiled
            var enumerator = info.ToIEnumeratorFunc(input);

            using (DisposableWrapper.Create(enumerator))
            {
                var hasNext = enumerator.MoveNext();

                // An empty dictionary under a member with EmitDefaultValue false is left out
                // completely. first stays unchanged so that the next sibling still knows nothing
                // was written.
                if(!hasNext && !emitDefaultValue && propertyName != null)
                {
                    HandleCallbacks2(input, info);
                    return;
                }

                first = false;

                if(propertyName != null)
                    writer.WritePropertyName(propertyName);

                writer.WriteStartObject();

                var current = hasNext ? enumerator.Current : null;

                while(hasNext)
                {
                    var item = current;

                    string key;
                    // A plain enum key is written as its name. A flags key is written as the names
                    // of the flags that CommonUtility.GetUniqueFlags returns, joined with ", ".
                    if (info.KeyIsEnum)
                    {
                        var ienum = ReflectionUtility.GetKeyFromKeyValuePair(info.ItemType)(item);
                        if (!info.KeyIsFlagsEnum)
                            key = Enum.GetName(info.KeyType, ienum);
                        else
                            key = string.Join(", ", CommonUtility.GetUniqueFlags((Enum)ienum).Select(x => Enum.GetName(info.KeyType, x)));
                    }
                    else
                        key = (string)ReflectionUtility.GetKeyFromKeyValuePair(info.ItemType)(item);

                    var value = ReflectionUtility.GetValueFromKeyValuePair(info.ItemType)(item);
                    
                    string[] tn = null;
                    TupleContextInfo tc = null;

                    // Values use the dictionary's "Value" tuple context. Tuple names are passed on
                    // only when that context exists, so they are never checked against an
                    // unrelated type.
                    if (tupleContext?.Properties.TryGetValue("Value", out tc) ?? false)
                        tn = tupleNames;

                    // Reads ahead so that the value just read can be told whether another member
                    // follows. secondPropertyOrArrayItem tracks commas inside this object only,
                    // separate from the caller's first flag.
                    hasNext = enumerator.MoveNext();
                    current = hasNext ? enumerator.Current : null;

                    // null = try to determine, required for class inheritance
                    HandleObjectType(value, info.ValueType, false, null, writer, settings, tn, tc, false, true, key, ref secondPropertyOrArrayItem, hasNext);
                }
            }

            writer.WriteEndObject();

            HandleCallbacks2(input, info);
        }

        /// <summary>
        /// The synchronous part decides whether to write anything and opens the object. On the
        /// early return or on an exception it disposes the enumerator wrapper itself; otherwise the
        /// wrapper is handed to CompleteHandleStringDictionaryAsync, which disposes it when the
        /// loop ends.
        /// </summary>
        private static ValueTask HandleStringDictionaryAsync(object input, JsonObjectInfo info, IJsonWriter writer, CSJsonSerializerSettings settings, string[] tupleNames, TupleContextInfo tupleContext, bool emitDefaultValue, ref bool first, string propertyName)
        {
            if (input == null)
                throw new ArgumentNullException(nameof(input));

            HandleCallbacks1(input, info);

            var enumerator = info.ToIEnumeratorFunc(input);

            var wrapper = DisposableWrapper.Create(enumerator);

            bool hasNext;

            try
            {
                hasNext = enumerator.MoveNext();

                if (!hasNext && !emitDefaultValue && propertyName != null)
                {
                    HandleCallbacks2(input, info);

                    wrapper.Dispose();

                    // ReSharper disable once RedundantAssignment
                    return default(ValueTask);
                }

                first = false;

                if (propertyName != null)
                    writer.WritePropertyName(propertyName);

                writer.WriteStartObject();
            }
            catch
            {
                wrapper.Dispose();

                throw;
            }

            return CompleteHandleStringDictionaryAsync(input, info, writer, settings, tupleNames, tupleContext, enumerator, wrapper, hasNext);
        }

        /// <summary>
        /// Writes the remaining members, closes the object and runs OnSerialized. hasNext comes
        /// from the MoveNext that the caller already made.
        /// </summary>
        private static async ValueTask CompleteHandleStringDictionaryAsync(object input, JsonObjectInfo info, IJsonWriter writer, CSJsonSerializerSettings settings, string[] tupleNames, TupleContextInfo tupleContext, IEnumerator e, DisposableWrapper<IEnumerator> wrapper, bool hasNext)
        {
            // ReSharper disable AccessToDisposedClosure
            using (wrapper)
            // ReSharper restore AccessToDisposedClosure
            {
                var secondPropertyOrArrayItem = true;

                var current = hasNext ? e.Current : null;

                while (hasNext)
                {
                    var item = current;

                    string key;
                    if (info.KeyIsEnum)
                    {
                        var ienum = ReflectionUtility.GetKeyFromKeyValuePair(info.ItemType)(item);
                        if (!info.KeyIsFlagsEnum)
                            key = Enum.GetName(info.KeyType, ienum);
                        else
                            key = string.Join(", ", CommonUtility.GetUniqueFlags((Enum)ienum).Select(x => Enum.GetName(info.KeyType, x)));
                    }
                    else
                        key = (string)ReflectionUtility.GetKeyFromKeyValuePair(info.ItemType)(item);

                    var value = ReflectionUtility.GetValueFromKeyValuePair(info.ItemType)(item);

                    string[] tn = null;
                    TupleContextInfo tc = null;

                    if (tupleContext?.Properties.TryGetValue("Value", out tc) ?? false)
                        tn = tupleNames;

                    hasNext = e.MoveNext();
                    current = hasNext ? e.Current : null;

                    await HandleObjectTypeAsync(value, info.ValueType, false, null, writer, settings, tn, tc, false, true, key, ref secondPropertyOrArrayItem, hasNext).NoSync();
                }
            }

            writer.WriteEndObject();

            HandleCallbacks2(input, info);
        }
        #endregion

        #region Dictionary

        /// <summary>
        /// Writes a dictionary with non-string keys as an array of objects with Key and Value
        /// members. For example, Dictionary&lt;int, string&gt; { { 1, "a" } } becomes
        /// [{"Key":1,"Value":"a"}].
        /// </summary>
        private static void HandleDictionary(object input, JsonObjectInfo info, IJsonWriter writer, CSJsonSerializerSettings settings, string[] tupleNames, TupleContextInfo tupleContext, bool emitDefaultValue, ref bool first, string propertyName)
        {
            if (input == null)
                throw new ArgumentNullException(nameof(input));

            HandleCallbacks1(input, info);

            // Comes precompiled
            var enumerator = info.ToIEnumeratorFunc(input);

            using (DisposableWrapper.Create(enumerator))
            {
                var hasNext = enumerator.MoveNext();

                if(!hasNext && !emitDefaultValue && propertyName != null)
                {
                    HandleCallbacks2(input, info);
                    return;
                }

                first = false;

                if(propertyName != null)
                    writer.WritePropertyName(propertyName);

                writer.WriteStartArray();

                var current = hasNext ? enumerator.Current : null;

                while (hasNext)
                {
                    writer.WriteStartObject();

                    var item = current;

                    var key = ReflectionUtility.GetKeyFromKeyValuePair(info.ItemType)(item);
                    var value = ReflectionUtility.GetValueFromKeyValuePair(info.ItemType)(item);

                    // Check settings
                    var newSettings2 = settings;
                    var value2 = key;
                    bool? typeName;
                    var type2 = info.KeyType;
                    GetActualValue(ref value2, type2, ref newSettings2, out typeName);

                    // Check tuple names
                    TupleContextInfo tc = null;
                    string[] tn = null;

                    if (tupleContext?.Properties.TryGetValue("Key",out tc) ?? false)
                        tn = tupleNames;

                    var value2Raw = value2 as CSJsonWriterRawJson;

                    if (value2Raw != null)
                    {
                        var rawJson = value2Raw.Json;

                        // The key is always the first member of its object, so raw key JSON gets
                        // no leading comma.
                        rawJson = "\"Key\":" + rawJson;

                        writer.WriteRaw(rawJson);
                    }
                    else
                    {
                        // The key is written with first = true and second = true because a Value
                        // member always follows it.
                        var secondPropertyOrArrayItem = true;

                        // null = try to determine, required for class inheritance
                        HandleObjectType(value2, type2, true, typeName, writer, newSettings2, tn, tc, false, true, "Key", ref secondPropertyOrArrayItem, true);
                    }

                    var newSettings = settings;
                    var value3 = value;
                    var type = info.ValueType;
                    bool? typeName2;
                    GetActualValue(ref value3, type, ref newSettings, out typeName2);
                    
                    TupleContextInfo tc2 = null;
                    string[] tn2 = null;

                    if (tupleContext?.Properties.TryGetValue("Value", out tc2) ?? false)
                        tn2 = tupleNames;

                    var value3Raw = value3 as CSJsonWriterRawJson;

                    if (value3Raw != null)
                    {
                        var rawJson = value3Raw.Json;

                        // The value always follows Key, so raw value JSON always starts with a
                        // comma.
                        rawJson = ",\"Value\":" + rawJson;

                        writer.WriteRaw(rawJson);
                    }
                    else
                    {
                        // first = false and second = false mark the value as the last member after
                        // Key.
                        var secondPropertyOrArrayItem = false;

                        // null = try to determine, required for class inheritance
                        HandleObjectType(value3, type, true, typeName2, writer, newSettings, tn2, tc2, false, true, "Value", ref secondPropertyOrArrayItem, false);
                    }
                    
                    writer.WriteEndObject();

                    // No read-ahead is needed here, because the separators between Key/Value
                    // objects are not raw text; the next entry is fetched only after the current
                    // object is closed.
                    hasNext = enumerator.MoveNext();
                    current = hasNext ? enumerator.Current : null;
                }
            }

            writer.WriteEndArray();

            HandleCallbacks2(input, info);
        }

        /// <summary>
        /// Same split as HandleStringDictionaryAsync: it bails out early or opens the array
        /// synchronously, disposes the wrapper itself on those paths, and hands it on otherwise.
        /// </summary>
        private static ValueTask HandleDictionaryAsync(object input, JsonObjectInfo info, IJsonWriter writer, CSJsonSerializerSettings settings, string[] tupleNames, TupleContextInfo tupleContext, bool emitDefaultValue, ref bool first, string propertyName)
        {
            if (input == null)
                throw new ArgumentNullException(nameof(input));

            HandleCallbacks1(input, info);

            var enumerator = info.ToIEnumeratorFunc(input);

            var wrapper = DisposableWrapper.Create(enumerator);

            bool hasNext;

            try
            {
                hasNext = enumerator.MoveNext();

                if(!hasNext && !emitDefaultValue && propertyName != null)
                {
                    HandleCallbacks2(input, info);

                    wrapper.Dispose();

                    // ReSharper disable once RedundantAssignment
                    return default(ValueTask);
                }

                first = false;

                if(propertyName != null)
                    writer.WritePropertyName(propertyName);

                writer.WriteStartArray();
            }
            catch
            {
                wrapper.Dispose();

                throw;
            }

            return CompleteHandleDictionaryAsync(input, info, writer, settings, tupleNames, tupleContext, enumerator, wrapper, hasNext);
        }

        /// <summary>
        /// Writes every remaining Key/Value object, closes the array and runs OnSerialized,
        /// disposing the enumerator when the loop ends.
        /// </summary>
        private static async ValueTask CompleteHandleDictionaryAsync(object input, JsonObjectInfo info, IJsonWriter writer, CSJsonSerializerSettings settings, string[] tupleNames, TupleContextInfo tupleContext, IEnumerator e, DisposableWrapper<IEnumerator> wrapper, bool hasNext)
        {
            // ReSharper disable AccessToDisposedClosure
            using (wrapper)
            // ReSharper restore AccessToDisposedClosure
            {
                var current = hasNext ? e.Current : null;

                while (hasNext)
                {
                    writer.WriteStartObject();

                    var item = current;

                    var key = ReflectionUtility.GetKeyFromKeyValuePair(info.ItemType)(item);
                    var value = ReflectionUtility.GetValueFromKeyValuePair(info.ItemType)(item);
                    
                    var settings2 = settings;
                    var value2 = key;
                    bool? typeName;
                    var type2 = info.KeyType;
                    GetActualValue(ref value2, type2, ref settings2, out typeName);

                    TupleContextInfo tc = null;
                    string[] tn = null;

                    if (tupleContext?.Properties.TryGetValue("Key",out tc) ?? false)
                        tn = tupleNames;

                    var rawJson2 = value2 as CSJsonWriterRawJson;

                    if (rawJson2 != null)
                    {
                        var rawJson = rawJson2.Json;

                        rawJson = "\"Key\":" + rawJson;

                        await writer.WriteRawAsync(rawJson).NoSync();
                    }
                    else
                    {
                        var secondPropertyOrArrayItem = true;

                        // null = try to determine, required for class inheritance
                        await HandleObjectTypeAsync(value2, type2, true, typeName, writer, settings2, tn, tc, false, true, "Key", ref secondPropertyOrArrayItem, true).NoSync();
                    }

                    var settings3 = settings;
                    var value3 = value;
                    var type3 = info.ValueType;
                    bool? typeName3;
                    GetActualValue(ref value3, type3, ref settings3, out typeName3);

                    TupleContextInfo tc2 = null;
                    string[] tn2 = null;

                    if (tupleContext?.Properties.TryGetValue("Value", out tc2) ?? false)
                        tn2 = tupleNames;

                    var rawJson3 = value3 as CSJsonWriterRawJson;

                    if (rawJson3 != null)
                    {
                        var rawJson = rawJson3.Json;

                        rawJson = ",\"Value\":" + rawJson;

                        await writer.WriteRawAsync(rawJson).NoSync();
                    }
                    else
                    {
                        var secondPropertyOrArrayItem = false;

                        // null = try to determine, required for class inheritance
                        await HandleObjectTypeAsync(value3, type3, true, typeName3, writer, settings3, tn2, tc2, false, true, "Value", ref secondPropertyOrArrayItem, false).NoSync();
                    }

                    writer.WriteEndObject();

                    hasNext = e.MoveNext();
                    current = hasNext ? e.Current : null;
                }
            }

            writer.WriteEndArray();

            HandleCallbacks2(input, info);
        }
        #endregion

        #region Collection

        /// <summary>
        /// Collections whose element type is CSJsonWriterProperty are written as a single object
        /// built from their entries. Other collections go either to the single-or-multi form or to
        /// a plain array.
        /// </summary>
        private static void HandleCollection(object input, JsonObjectInfo info, IJsonWriter writer, CSJsonSerializerSettings settings, string[] tupleNames, TupleContextInfo tupleContext, bool isSingleOrMultiValue, bool emitDefaultValue, string propertyName, ref bool first, bool second)
        {
            if (input == null)
                throw new ArgumentNullException(nameof(input));
            
            if (info.ValueType == typeof (CSJsonWriterProperty))
            {
                first = false;

                if(propertyName != null)
                    writer.WritePropertyName(propertyName);

                SerializeAsObjectInternal((IEnumerable<CSJsonWriterProperty>)input, writer, settings);
                return;
            }

            // Single-or-multi form. With no items the output is null, or nothing for an omitted
            // member. With one item the bare item is written, so [5] becomes 5. With two or more
            // items an array is written, so [5, 6] stays [5, 6].
            if (isSingleOrMultiValue)
            {
                HandleCallbacks1(input, info);

                string[] tn = null;
                TupleContextInfo tc = null;

                if (tupleContext?.Properties.TryGetValue("Item", out tc) ?? false)
                    tn = tupleNames;

                // Comes precompiled
                var enumerator = info.ToIEnumeratorFunc(input);

                using (DisposableWrapper.Create(enumerator))
                {
                    if(!enumerator.MoveNext())
                    {
                        if (!emitDefaultValue && propertyName != null)
                        {
                            // Do nothing
                        }
                        else
                        {
                            first = false;

                            if (propertyName != null)
                                writer.WritePropertyName(propertyName);

                            writer.WriteNullValue();
                        }
                    }
                    else
                    {
                        var firstItem = enumerator.Current;

                        var hasNext = enumerator.MoveNext();
                        var current = hasNext ? enumerator.Current : null;

                        if (!hasNext)
                        {
                            // A lone item takes the collection's place in the container, so it
                            // receives the caller's property name and the caller's first and
                            // second flags.
                            HandleObjectType(firstItem, info.ValueType, false, default(bool?), writer, settings, tn, tc, false, true, propertyName, ref first, second);
                        }
                        else
                        {
                            first = false;
                            
                            if(propertyName != null)
                                writer.WritePropertyName(propertyName);

                            writer.WriteStartArray();

                            // Comma tracking inside the new array starts fresh, separate from the
                            // caller's flag.
                            var value = true;
                            
                            HandleObjectType(firstItem, info.ValueType, false, default(bool?), writer, settings, tn, tc, false, true, null, ref value, hasNext);

                            while (hasNext)
                            {
                                var item = current;

                                hasNext = enumerator.MoveNext();
                                current = hasNext ? enumerator.Current : null;

                                HandleObjectType(item, info.ValueType, false, default(bool?), writer, settings, tn, tc, false, true, null, ref value, hasNext);
                            }

                            writer.WriteEndArray();
                        }
                    }
                }

                HandleCallbacks2(input, info);
            }
            else
            {
                HandleRegularCollection(input, info, writer, settings, tupleNames, tupleContext, emitDefaultValue, ref first, propertyName);
            }
        }

        /// <summary>
        /// Mirrors HandleCollection. OnSerializing runs before any output. For one item,
        /// CompleteSingleValue runs OnSerialized once that item's write completes. For two or more,
        /// CompleteRegularCollection builds its own wrapper over the same enumerator, writes the
        /// array and disposes it.
        /// </summary>
        private static ValueTask HandleCollectionAsync(object input, JsonObjectInfo info, IJsonWriter writer, CSJsonSerializerSettings settings, string[] tupleNames, TupleContextInfo tupleContext, bool isSingleOrMultiValue, bool emitDefaultValue, string propertyName, ref bool first, bool second)
        {
            if (input == null)
                throw new ArgumentNullException(nameof(input));
            
            if (info.ValueType == typeof (CSJsonWriterProperty))
            {
                first = false;

                if(propertyName != null)
                    writer.WritePropertyName(propertyName);

                return SerializeAsObjectInternalAsync((IEnumerable<CSJsonWriterProperty>)input, writer, settings);
            }

            if (isSingleOrMultiValue)
            {
                HandleCallbacks1(input, info);
                
                string[] tn = null;
                TupleContextInfo tc = null;

                if (tupleContext?.Properties.TryGetValue("Item", out tc) ?? false)
                    tn = tupleNames;

                // Comes precompiled
                var enumerator = info.ToIEnumeratorFunc(input);

                // ReSharper disable once ConditionIsAlwaysTrueOrFalse
                var wrapper = DisposableWrapper.Create(enumerator);

                try
                {
                    if (!enumerator.MoveNext())
                    {
                        if (!emitDefaultValue && propertyName != null)
                        {
                            HandleCallbacks2(input, info);
                            return default(ValueTask);
                        }

                        first = false;

                        if(propertyName != null)
                            writer.WritePropertyName(propertyName);

                        writer.WriteNullValue();
                        HandleCallbacks2(input, info);
                        return default(ValueTask);
                    }

                    var firstItem = enumerator.Current;

                    var hasNext = enumerator.MoveNext();
                    var current = hasNext ? enumerator.Current : null;

                    if (!hasNext)
                    {
                        // The enumerator is finished with by this point; only the pending write of
                        // the single item is still outstanding.
                        return CompleteSingleValue(HandleObjectTypeAsync(firstItem, info.ValueType, false, default(bool?), writer, settings, tn, tc, false, true, propertyName, ref first, second), input, info);
                    }

                    first = false;
                    
                    if(propertyName != null)
                        writer.WritePropertyName(propertyName);

                    wrapper = new DisposableWrapper<IEnumerator>(); // to late now, lets call Dispose after CompleteRegularCollection

                    return CompleteRegularCollection(input, info, writer, settings, tn, tc, enumerator, firstItem, current, hasNext);

                }
                finally
                {
                    wrapper.Dispose();
                }
            }

            return HandleRegularCollectionAsync(input, info, writer, settings, tupleNames, tupleContext, emitDefaultValue, ref first, propertyName);
        }

        /// <summary>
        /// Runs OnSerialized only after the awaited write has finished, which keeps callback order
        /// the same as on the synchronous path.
        /// </summary>
        private static async ValueTask CompleteSingleValue(ValueTask task, object input, JsonObjectInfo info)
        {
            await task.NoSync();

            HandleCallbacks2(input, info);
        }

        /// <summary>
        /// Finishes a single-or-multi collection that has at least two items. firstValue and
        /// current are the two items already read, and hasNext is true on entry.
        /// </summary>
        private static async ValueTask CompleteRegularCollection(object input, JsonObjectInfo info, IJsonWriter writer, CSJsonSerializerSettings settings, string[] tupleNames, TupleContextInfo tupleContext, IEnumerator e, object firstValue, object current, bool hasNext)
        {
            // ReSharper disable once AccessToDisposedClosure
            using (var wrapper = DisposableWrapper.Create(e))
            {
                writer.WriteStartArray();

                var value = true;

                await HandleObjectTypeAsync(firstValue, info.ValueType, false, default(bool?), writer, settings, tupleNames, tupleContext, false, true, null, ref value, hasNext).NoSync();

                while (hasNext)
                {
                    var item = current;

                    hasNext = e.MoveNext();
                    current = hasNext ? e.Current : null;

                    await HandleObjectTypeAsync(item, info.ValueType, false, default(bool?), writer, settings, tupleNames, tupleContext, false, true, null, ref value, hasNext).NoSync();
                }

                writer.WriteEndArray();

                HandleCallbacks2(input, info);
            }
        }

        /// <summary>
        /// Always writes an array, even for a single item. An empty collection becomes [] unless it
        /// is a named member with EmitDefaultValue false, in which case it is omitted and first is
        /// left unchanged.
        /// </summary>
        private static void HandleRegularCollection(object input, JsonObjectInfo info, IJsonWriter writer, CSJsonSerializerSettings settings, string[] tupleNames, TupleContextInfo tupleContext, bool emitDefaultValue, ref bool first, string propertyName)
        {
            HandleCallbacks1(input, info);

            string[] tn = null;
            TupleContextInfo tc = null;

            if (tupleContext?.Properties.TryGetValue("Item", out tc) ?? false)
                tn = tupleNames;

            bool plainValue = true;

            // Comes precompiled
            var enumerator = info.ToIEnumeratorFunc(input);

            using (DisposableWrapper.Create(enumerator))
            {
                var hasNext = enumerator.MoveNext();

                if(!hasNext && !emitDefaultValue && propertyName != null)
                {
                    HandleCallbacks2(input, info);
                    return;
                }

                first = false;

                if(propertyName != null)
                    writer.WritePropertyName(propertyName);

                writer.WriteStartArray();

                var current = hasNext ? enumerator.Current : null;

                while (hasNext)
                {
                    var item = current;

                    hasNext = enumerator.MoveNext();
                    current = hasNext ? enumerator.Current : null;

                    HandleObjectType(item, info.ValueType, false, default(bool?), writer, settings, tn, tc, false, true, null, ref plainValue, hasNext);
                }
            }

            writer.WriteEndArray();

            HandleCallbacks2(input, info);
        }

        /// <summary>
        /// Same split as the other async writers: the decision and the opening bracket happen
        /// synchronously, and the element loop runs in CompleteHandleRegularCollectionAsync, which
        /// owns the wrapper.
        /// </summary>
        private static ValueTask HandleRegularCollectionAsync(object input, JsonObjectInfo info, IJsonWriter writer, CSJsonSerializerSettings settings, string[] tupleNames, TupleContextInfo tupleContext, bool emitDefaultValue, ref bool first, string propertyName)
        {
            HandleCallbacks1(input, info);

            // Comes precompiled
            var enumerator = info.ToIEnumeratorFunc(input);

            var wrapper = DisposableWrapper.Create(enumerator);

            bool hasNext;

            try
            {
                hasNext = enumerator.MoveNext();

                if(!hasNext && !emitDefaultValue && propertyName != null)
                {
                    HandleCallbacks2(input, info);
                    wrapper.Dispose();

                    // ReSharper disable once RedundantAssignment
                    return default(ValueTask);
                }

                first = false;

                if(propertyName != null)
                    writer.WritePropertyName(propertyName);

                writer.WriteStartArray();
            }
            catch
            {
                wrapper.Dispose();

                throw;
            }
            
            return CompleteHandleRegularCollectionAsync(input, info, writer, settings, tupleNames, tupleContext, propertyName, enumerator, wrapper, hasNext);
        }

        /// <summary>
        /// propertyName is not used here because the name was already written before the hand-off.
        /// </summary>
        private static async ValueTask CompleteHandleRegularCollectionAsync(object input, JsonObjectInfo info, IJsonWriter writer, CSJsonSerializerSettings settings, string[] tupleNames, TupleContextInfo tupleContext, string propertyName, IEnumerator e, DisposableWrapper<IEnumerator> wrapper, bool hasNext)
        {
            string[] tn = null;
            TupleContextInfo tc = null;
            
            if (tupleContext?.Properties.TryGetValue("Item", out tc) ?? false)
                tn = tupleNames;

            // ReSharper disable AccessToDisposedClosure
            using (wrapper)
            // ReSharper restore AccessToDisposedClosure
            {
                bool plainValue = true;

                var current = hasNext ? e.Current : null;

                while (hasNext)
                {
                    var item = current;

                    hasNext = e.MoveNext();
                    current = hasNext ? e.Current : null;

                    await HandleObjectTypeAsync(item, info.ValueType, false, default(bool?), writer, settings, tn, tc, false, true, null, ref plainValue, hasNext).NoSync();
                }
            }

            writer.WriteEndArray();

            HandleCallbacks2(input, info);
        }
        #endregion

        #region Object

        // ReSharper disable once CyclomaticComplexity
        private static bool IsInDefaultAssemblyVersion(Type t, CSJsonSerializerSettings settings)
        {
            // Matches any type whose assembly has the same version and public key token as the
            // default assembly. The assembly's simple name is not compared.
            if (settings.DefaultAssemblyName == null)
                return false;

            var an = t.GetTypeInfo().Assembly.GetName();

            return an.Version == settings.DefaultAssemblyName.Version && CryptographyUtilities.AreByteArraysEqual(an.GetPublicKeyToken(), settings.DefaultAssemblyName.PublicKeyTokenBytes);
        }

        /// <summary>
        /// Matches a type whose assembly simple name is registered in DefaultAssemblyNames with the
        /// same version and public key token.
        /// </summary>
        private static bool IsInDefaultAssemblyName(Type t, CSJsonSerializerSettings settings)
        {
            var an = t.GetTypeInfo().Assembly.GetName();

            AssemblyName an2;

            return settings.DefaultAssemblyNames.TryGetValue(an.Name, out an2) && (an.Version == an2.Version && CryptographyUtilities.AreByteArraysEqual(an.GetPublicKeyToken(), an2.GetPublicKeyToken()));
        }
        
        private static AssemblyName GetAssemblyName(Type t)
        {
            return t.GetTypeInfo().Assembly.GetName();
        }
        
        /// <summary>
        /// Builds the "$type" text for a type, using short assembly names for types from the
        /// default assemblies.
        /// </summary>
        public static string GetTypeName(Type t, CSJsonSerializerSettings settings)
        {
            var sb = new StringBuilder();

            GetTypeName(sb, t, settings);

            return sb.ToString();
        }

        private static void GetTypeName(StringBuilder sb, Type t, CSJsonSerializerSettings settings)
        {
            // For a default assembly, only the simple assembly name is appended; otherwise the
            // full identity is kept.
            var defaultAssembly = IsInDefaultAssemblyVersion(t, settings) || IsInDefaultAssemblyName(t, settings);

            var ti = t.GetTypeInfo();
            // True only for constructed generic types such as List<int>, which are written as
            // their definition's full name followed by bracketed arguments.
            var isGenericTypeDefinition = ti.IsGenericType && !ti.IsGenericTypeDefinition;
            
            if (isGenericTypeDefinition)
            {
                sb.Append(t.GetGenericTypeDefinition().FullName);
            }
            else if (defaultAssembly)
            {
                sb.Append(t.FullName);
                sb.Append(", ");
                sb.Append(GetAssemblyName(t).Name);
            }
            else
            {
                sb.Append(t.AssemblyQualifiedName);
            }
            
            // For List<int> where both types come from a default assembly, the result is
            // "System.Collections.Generic.List`1[[System.Int32, " plus the int assembly's simple
            // name plus "]]", then ", " plus the list assembly's simple name. For a non-default
            // assembly the full assembly name is appended instead.
            if (isGenericTypeDefinition)
            {
                AddGenericParameters(sb, t, settings);
                
                if (defaultAssembly)
                {
                    sb.Append(", ");
                    sb.Append(GetAssemblyName(t).Name);
                }
                else
                {
                    sb.Append(", ");
                    sb.Append(GetAssemblyName(t).FullName);
                }
            }
        }

        /// <summary>
        /// Each argument is wrapped in its own brackets and built recursively through GetTypeName,
        /// so nested generics nest the same way. The list is separated by commas with no spaces.
        /// </summary>
        private static void AddGenericParameters(StringBuilder sb, Type t, CSJsonSerializerSettings settings)
        {
            sb.Append('[');

            var paramTypes = t.GetTypeInfo().GenericTypeArguments;

            for (var i2 = 0; i2 < paramTypes.Length; i2++)
            {
                var pt = paramTypes[i2];

                if (i2 > 0)
                    sb.Append(',');

                // An open generic parameter has no assembly, so only its name is written.
                if (pt.IsGenericParameter)
                {
                    sb.Append(pt.Name);
                }
                else
                {
                    sb.Append('[');
                    GetTypeName(sb, pt, settings);
                    sb.Append(']');
                }
            }

            sb.Append(']');
        }
        
        private static bool RequireTypeName(Type inputType, JsonObjectInfo info)
        {
            // if when we call GetObjectInfo for info.ObjectType and inputType then in special cases the info variable becomes a "clone" copy and inherited properties will be missing! So do not check for info.IsNullable here!
            if (info.ObjectType == inputType)
                return false;

            // The second lookup allows a nullable declared type: for a declared Foo? with a
            // runtime value of Foo, no type name is needed. A declared object with a runtime Foo
            // returns true.
            var info2 = GetObjectInfo(inputType);

            if (info2.IsNullable && info.ObjectType == info2.ValueType)
                return false;

            return true; // this will force a type to be printed in all cases, even when we are not using inheritance ...
        }

        // ReSharper disable once CyclomaticComplexity
        private static void HandleObject(object input, Type inputType, bool? typeName, JsonObjectInfo info, IJsonWriter writer, CSJsonSerializerSettings settings, string[] tupleNames, TupleContextInfo tupleContext)
        {
            // Writes one object: an optional "$type" member, then the members in Order, each one
            // held back until the next is known. OnSerializing and OnSerialized run around the
            // object.
            if (input == null)
                throw new ArgumentNullException(nameof(input));

            HandleCallbacks1(input, info);

            // Start the object
            writer.WriteStartObject();

            bool firstProperty = true;

            // typeName true always writes the type and false never does. null defers to
            // RequireTypeName, which compares the declared type with the runtime type.
            if ((typeName.HasValue && typeName.Value) || ((!typeName.HasValue || typeName.Value) && RequireTypeName(inputType, info)))
            {
                firstProperty = false;

                // Write type name property
                writer.WritePropertyName("$type");

                // settings.WriteTypeCallback may rewrite the generated name, but only if it also
                // sets ReplaceType.
                var tn = GetTypeName(info.ObjectType, settings);

                if (settings.WriteTypeCallback != null)
                {
                    var args = new CSJsonWriterWriteTypeCallbackArgs {InputType = info.ObjectType, OutputTypeName = tn};

                    settings.WriteTypeCallback(args);

                    if (args.ReplaceType)
                        tn = args.OutputTypeName;
                }

                writer.WriteStringValue(tn);
            }

            // An object that implements IJsonCustomMemberTypeProvider can supply a declared type
            // for each member, looked up by its JSON name.
            var customTypeProvider = input as IJsonCustomMemberTypeProvider;

            var props = info.Properties.Values.OrderBy(x => x.Order);

            // Set while a member is held in currentPropertyData. Each member is written only when
            // the next included member is found, so it can be told whether one follows; the last
            // one is flushed after the loop with second = false.
            var isFirst = false;

            var currentPropertyData = new WritePropertyData();
                    
            foreach (var p in props)
            {
                // Get x properties
                // We cannot ignore default values, as these values are required in combination with inheritance, when we handle a base class we must include all values, otherwise some properties are lost during serialization, once its deserialized the base class will be constructed, some values are then not properly set (namely the not serialized ones)
                var pv = p.GetValueFunc(input);

                var propertyName = p.PropertyName;

                TupleContextInfo propertyTupleContext = null;

                string[] propertyTupleNames = null;

                // A member whose CLR name appears in the context's Properties gets that child
                // context, and the caller's tuple names go with it.
                if (tupleContext?.Properties.TryGetValue(p.OriginalPropertyName, out propertyTupleContext) ?? false)
                    propertyTupleNames = tupleNames;

                // This works well for named tuples in objects, not sure what it does in special cases, for instance combination of non named tuples and named tuples inside eachother. Will probably also break with <System.Collections>.
                int tempTupleIndex = 0;
                // Renames tuple members from the name array. With a context mapping Item1 to 0 and
                // Item2 to 1 and names ["x", "y"], Item1 is written as "x" and Item2 as "y". A
                // null entry in the array keeps the CLR name.
                if (settings.EnableTupleNames && (tupleContext?.TupleNames.TryGetValue(p.OriginalPropertyName, out tempTupleIndex) ?? false) && tupleNames[tempTupleIndex] != null)
                    propertyName = tupleNames[tempTupleIndex];

                // The member's own TupleElementNames replace the inherited names. The context is
                // cleared so that HandleObjectType pairs the names with the value type's own
                // context.
                if (p.TupleNames != null)
                {
                    propertyTupleNames = p.TupleNames;
                    propertyTupleContext = null;
                }

                Type t;

                if (!p.NoTypeProperty)
                {
                    t = p.PropertyType;

                    if (customTypeProvider != null)
                    {
                        var t2 = customTypeProvider.ProvideMemberType(p.PropertyName);

                        if (t2 != null)
                            t = t2;
                    }
                }
                else
                {
                    // The runtime type serves as the declared type, which keeps "$type" off this
                    // value. For a null value the declared type is null as well.
                    t = (pv == null ? null : pv.GetType());

                    if (customTypeProvider != null)
                    {
                        var t2 = customTypeProvider.ProvideMemberType(p.PropertyName);

                        if (t2 != null)
                            t = t2;
                    }
                }

                // Check settings
                var settings2 = settings;

                bool? typeName2;
                // The callback runs once per member here; HandlePropertyData passes
                // skipWriteCallback = true later so it does not run again.
                GetActualValue(ref pv, t, ref settings2, out typeName2);

                // The comparison uses the value after the callback and the default of the member's
                // declared type. An int member holding 0 is skipped, while 5 is written.
                if (!p.EmitDefaultValue)
                {
                    var defValue = ReflectionUtility.GetDefaultTypeValue(p.PropertyType);

                    if (defValue == null ? pv == null : defValue.Equals(pv))
                        continue;
                }

                if (isFirst)
                {
                    HandlePropertyData(writer, ref currentPropertyData, ref firstProperty, true);

                    isFirst = false;
                }

                // Holds this member until the next included member, or the end of the loop,
                // decides the value of second.
                currentPropertyData = new WritePropertyData
                {
                    pv = pv,
                    t = t,
                    settings = settings2,
                    propertyTupleNames = propertyTupleNames,
                    propertyTupleContext = propertyTupleContext,
                    isSingleOrMultiValue = p.IsSingleOrMultiValue,
                    emitDefaultValue = p.EmitDefaultValue,
                    propertyName = propertyName,
                    typeName = typeName2
                };

                isFirst = true;
            }

            // Flushes the last held member with second = false, since nothing follows it.
            if (isFirst)
                HandlePropertyData(writer, ref currentPropertyData, ref firstProperty, false);

            // End of the object
            writer.WriteEndObject();

            HandleCallbacks2(input, info);
        }

        /// <summary>
        /// One member held back by HandleObject or HandleObjectAsync until the writer knows whether
        /// another member follows. It is passed by ref to avoid copying the struct.
        /// </summary>
        private struct WritePropertyData
        {
            public object pv;
            public Type t;
            public CSJsonSerializerSettings settings;
            public string[] propertyTupleNames;
            public TupleContextInfo propertyTupleContext;
            public bool isSingleOrMultiValue;
            public bool emitDefaultValue;
            public string propertyName;
            public bool? typeName;
        }

        // ReSharper disable once CyclomaticComplexity
        private static async ValueTask HandleObjectAsync(object input, Type inputType, bool? typeName, JsonObjectInfo info, IJsonWriter writer, CSJsonSerializerSettings settings, string[] tupleNames, TupleContextInfo tupleContext)
        {
            if (input == null)
                throw new ArgumentNullException(nameof(input));

            HandleCallbacks1(input, info);

            // Start the object
            writer.WriteStartObject();

            bool firstProperty = true;

            if ((typeName.HasValue && typeName.Value) || ((!typeName.HasValue || typeName.Value) && RequireTypeName(inputType, info)))
            {
                firstProperty = false;

                // Write type name property
                writer.WritePropertyName("$type");

                var tn = GetTypeName(info.ObjectType, settings);
                
                if (settings.WriteTypeCallback != null)
                {
                    var args = new CSJsonWriterWriteTypeCallbackArgs {InputType = info.ObjectType, OutputTypeName = tn};

                    settings.WriteTypeCallback(args);

                    if (args.ReplaceType)
                        tn = args.OutputTypeName;
                }

                writer.WriteStringValue(tn);
            }

            var customTypeProvider = input as IJsonCustomMemberTypeProvider;

            var propertyIndex = -1;
            
            var props = info.Properties.Values.OrderBy(x => x.Order);

            var isFirst = false;

            var currentPropertyData = new WritePropertyData();

            foreach (var p in props)
            {
                propertyIndex++;

                // Get x properties
                // We cannot ignore default values, as these values are required in combination with inheritance, when we handle a base class we must include all values, otherwise some properties are lost during serialization, once its deserialized the base class will be constructed, some values are then not properly set (namely the not serialized ones)
                var pv = p.GetValueFunc(input);

                var propertyName = p.PropertyName;

                TupleContextInfo propertyTupleContext = null;
                
                string[] propertyTupleNames = null;

                if (tupleContext?.Properties.TryGetValue(p.OriginalPropertyName, out propertyTupleContext) ?? false)
                    propertyTupleNames = tupleNames;

                // This works well for named tuples in objects, not sure what it does in special cases, for instance combination of non named tuples and named tuples inside eachother. Will probably also break with <System.Collections>.
                int tempTupleIndex = 0;
                if (settings.EnableTupleNames && (tupleContext?.TupleNames.TryGetValue(p.OriginalPropertyName, out tempTupleIndex) ?? false) && tupleNames[tempTupleIndex] != null)
                    propertyName = tupleNames[tempTupleIndex];

                if (p.TupleNames != null)
                {
                    propertyTupleNames = p.TupleNames;
                    propertyTupleContext = null;
                }

                Type t;

                if (!p.NoTypeProperty)
                {
                    t = p.PropertyType;
                        
                    if (customTypeProvider != null)
                    {
                        var t2 = customTypeProvider.ProvideMemberType(p.PropertyName);

                        if (t2 != null)
                            t = t2;
                    }
                }
                else
                {
                    t = (pv == null ? null : pv.GetType());

                    if (customTypeProvider != null)
                    {
                        var t2 = customTypeProvider.ProvideMemberType(p.PropertyName);

                        if (t2 != null)
                            t = t2;
                    }
                }

                // Check settings
                var settings2 = settings;

                bool? typeName2;
                GetActualValue(ref pv, t, ref settings2, out typeName2);

                if (!p.EmitDefaultValue)
                {
                    var defValue = ReflectionUtility.GetDefaultTypeValue(p.PropertyType);

                    if (defValue == null ? pv == null : defValue.Equals(pv))
                        continue;
                }
                
                if (isFirst)
                {
                    await HandlePropertyDataAsync(writer, ref currentPropertyData, ref firstProperty, true).NoSync();

                    isFirst = false;
                }

                currentPropertyData = new WritePropertyData
                {
                    pv = pv,
                    t = t,
                    settings = settings2,
                    propertyTupleNames = propertyTupleNames,
                    propertyTupleContext = propertyTupleContext,
                    isSingleOrMultiValue = p.IsSingleOrMultiValue,
                    emitDefaultValue = p.EmitDefaultValue,
                    propertyName = propertyName,
                    typeName = typeName2
                };

                isFirst = true;

                propertyTupleContext = null;
                propertyTupleNames = null;
                typeName2 = null;
            }

            if (isFirst)
                await HandlePropertyDataAsync(writer, ref currentPropertyData, ref firstProperty, false).NoSync();

            // End of the object
            writer.WriteEndObject();

            HandleCallbacks2(input, info);
        }

        /// <summary>
        /// Writes one held-back member. Raw JSON is spliced in with an encoded name and commas
        /// placed by first and second; any other value goes to HandleObjectType with the callback
        /// already applied.
        /// </summary>
        private static void HandlePropertyData(IJsonWriter writer, ref WritePropertyData propertyData, ref bool first, bool second)
        {
            var rawJson2 = propertyData.pv as CSJsonWriterRawJson;

            if (rawJson2 != null)
            {
                var rawJson = rawJson2.Json;

                if (!first)
                    rawJson = "," + writer.EncodePropertyName(propertyData.propertyName) + ":" + rawJson;
                else
                {
                    rawJson = writer.EncodePropertyName(propertyData.propertyName) + ":" + rawJson;

                    if (second)
                        rawJson += ",";
                }

                writer.WriteRaw(rawJson);

                return;
            }

            HandleObjectType(propertyData.pv, propertyData.t, true, propertyData.typeName, writer, propertyData.settings, propertyData.propertyTupleNames, propertyData.propertyTupleContext, propertyData.isSingleOrMultiValue, propertyData.emitDefaultValue, propertyData.propertyName, ref first, second);
        }

        /// <summary>
        /// Asynchronous twin of HandlePropertyData. It is not async, so the ref flags are updated
        /// before the task is returned.
        /// </summary>
        private static ValueTask HandlePropertyDataAsync(IJsonWriter writer, ref WritePropertyData propertyData, ref bool first, bool second)
        {
            var rawJson2 = propertyData.pv as CSJsonWriterRawJson;

            if (rawJson2 != null)
            {
                var rawJson = rawJson2.Json;

                if (!first)
                    rawJson = "," + writer.EncodePropertyName(propertyData.propertyName) + ":" + rawJson;
                else
                {
                    rawJson = writer.EncodePropertyName(propertyData.propertyName) + ":" + rawJson;

                    if (second)
                        rawJson += ",";
                }

                return writer.WriteRawAsync(rawJson);
            }

            return HandleObjectTypeAsync(propertyData.pv, propertyData.t, true, propertyData.typeName, writer, propertyData.settings, propertyData.propertyTupleNames, propertyData.propertyTupleContext, propertyData.isSingleOrMultiValue, propertyData.emitDefaultValue, propertyData.propertyName, ref first, second);
        }
        #endregion

        #region Serialization Callbacks

        /// <summary>
        /// Runs the OnSerializing delegates, base class first, each with a new default
        /// StreamingContext.
        /// </summary>
        private static void HandleCallbacks1(object input, JsonObjectInfo info)
        {
            foreach (var x in info.OnSerializing)
                x(input, new StreamingContext());
        }

        /// <summary>
        /// Runs the OnSerialized delegates, derived class first, in the order left by the reverse
        /// in CreateObjectInfo.
        /// </summary>
        private static void HandleCallbacks2(object input, JsonObjectInfo info)
        {
            foreach (var x in info.OnSerialized)
                x(input, new StreamingContext());
        }
        #endregion

        /// <summary>
        /// Reads the cached metadata for the type. The flag is true only when the type itself is an
        /// enum marked with FlagsAttribute.
        /// </summary>
        public static (Type, bool) GetEnumInformation(Type enumType)
        {
            var o = GetObjectInfo(enumType);
            
            return (o.ValueType, o.IsFlagsEnum);
        }

        // ReSharper disable once CyclomaticComplexity
        private static JsonObjectInfo GetObjectInfo(Type t)
        {
            // Double-checked lookup. The first read is lock-free against the current dictionary,
            // and the second read under the lock stops two threads from building the same entry. A
            // miss copies the whole cache into a new dictionary with the entry added, then
            // publishes it by swapping the reference, so each new type costs a copy of every
            // entry.
            JsonObjectInfo info;

            if (!ObjectInfoCache.TryGetValue(t, out info))
            {
                lock (_globalLock)
                {
                    if (!ObjectInfoCache.TryGetValue(t, out info))
                    {
                        info = CreateObjectInfo(t);

                        var safeDictionary = new Dictionary<Type, JsonObjectInfo>();
                        
                        foreach (var kv in ObjectInfoCache)
                            safeDictionary.Add(kv.Key, kv.Value);
                        
                        safeDictionary.Add(t, info);

                        // The barrier keeps the filled dictionary's writes from being seen after
                        // the new reference, so a lock-free reader never sees a half-built cache.
                        CommonUtility.MemoryBarrier();

                        ObjectInfoCache = safeDictionary;
                    }
                }
            }

            return info;
        }
        
        /// <summary>
        /// Compiles (object p1, StreamingContext p2) =&gt; ((DeclaringType)p1).Method(p2) once per
        /// callback method. Calls then avoid reflection, and a method with any other signature
        /// fails when the metadata is built.
        /// </summary>
        private static Action<object, StreamingContext> CreateCallbackAction(MethodInfo mi)
        {
            var arg1 = Expression.Parameter(typeof(object), "p1");
            var target = Expression.Convert(arg1, mi.DeclaringType);

            var arg2 = Expression.Parameter(typeof(StreamingContext), "p2");

            // ReSharper disable once RedundantExplicitArrayCreation
            var lambda = Expression.Lambda<Action<object, StreamingContext>>(Expression.Call(target, mi, new Expression[] { arg2 }), new ParameterExpression[] {arg1, arg2});
            return lambda.Compile();
        }
    }
}
