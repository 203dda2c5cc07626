/*
 * Turns JSON read token by token from an IJsonReader into a typed object graph, using
 * DataContract, DataMember, CSJsonProperty and CSJsonObject metadata on the target types. The
 * public Parse and ParseAsync overloads wrap a stream or string in a CSJsonReader where needed and
 * pass it to a new CSJsonParserInternal. That parser keeps a stack of JsonParserState frames
 * linked through Parent and moves it on by one step per token in HandleTokenWrapper and
 * HandleTokenInternal. Per-type metadata (member setters, callbacks, collection and dictionary
 * adders, tuple placeholders) is built once by CreateObjectInfo and kept in a static copy-on-write
 * cache that all parses share. A visitor from the settings and host objects that implement
 * IJsonCustomMemberProvider or IJsonCustomMemberTypeProvider can take over parts of the input. A
 * leading "$type" member chooses a concrete type, which LoadType resolves from a possibly
 * shortened assembly-qualified name.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Security;
using System.Text;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using ZenreNor.Logging;
using CSJsonEncoding = ZenreNor.Logging.CSJsonEncoding;
using ZenreNor.PlatformServices.Extensions;
using System.Threading.Tasks;

namespace ZenreNor.PlatformServices.Shared.Utilities
{
    /// <summary>
    /// Static entry point. Each call builds its own CSJsonParserInternal and root frame, so
    /// per-call parse state is kept apart. The object-info cache inside the internal parser is
    /// shared by all calls.
    /// </summary>
    public static class CSJsonParser
    {
        #region Parser

        /// <summary>
        /// Shared settings used whenever a caller passes null parser settings. They are built once
        /// in the static constructor and handed to the internal parser as they are. The public
        /// DefaultSettings getter returns a Clone() of them instead.
        /// </summary>
        private readonly static CSJsonParserSettings _defaultSettings;

        static CSJsonParser()
        {
            _defaultSettings = new CSJsonParserSettings();
            // Registers this parser's assembly through SetDefaultAssemblyName. BuildTypeInternal
            // uses settings.DefaultAssemblyName as the fallback when the short assembly part of a
            // "$type" name has no entry in DefaultAssemblyNames.
            _defaultSettings.SetDefaultAssemblyName(typeof(CSJsonParser).GetTypeInfo().Assembly.GetName());
            // Also registers the assembly that defines System.String through
            // AddDefaultAssemblyName, so core library type names can be completed from the
            // DefaultAssemblyNames lookup.
            _defaultSettings.AddDefaultAssemblyName(typeof(string).GetTypeInfo().Assembly.GetName());
        }

        /// <summary>
        /// Gets default parser settings containing the 'DefaultAssemblyName'.
        /// </summary>
        /// <remarks>
        /// <para>Property returns a clone of the default settings.</para>
        /// </remarks>
        public static CSJsonParserSettings DefaultSettings
        {
            // Returns Clone() of the shared instance, not the instance itself. Every Parse
            // overload below still passes _defaultSettings directly when it receives null
            // settings.
            get { return _defaultSettings.Clone(); }
        }

        /// <summary>
        /// Parses the json from the provided stream into an object graph.
        /// </summary>
        /// <param name="json">Input stream.</param>
        /// <param name="parserSettings">Optional parser settings (if not passed the defaults are used).</param>
        /// <param name="readerSettings">Optional reader settings (if not passed the defaults are used).</param>
        /// <param name="tupleNames">Optional tuple names to assign members of the resulting object.</param>
        /// <returns>Object instance of type T.</returns>
        /// <typeparam name="T">Type of object expected in resulting object graph.</typeparam>
        [Obsolete]
        public static T Parse<T>(Stream json, CSJsonParserSettings parserSettings = null, CSJsonReaderSettings readerSettings = null, string[] tupleNames = null)
        {
            // CSJsonParserInternal has no instance fields. All per-parse state lives in the
            // JsonParserState frames that Parse creates, so a throwaway instance per call is
            // enough.
            var typedParser = new CSJsonParserInternal();
            // The reader built over the stream belongs to this call and is disposed by the using
            // block, both when parsing returns and when it throws. Whether the underlying stream
            // is closed with it is up to CSJsonReader.
            using (var jsonReader = new CSJsonReader(json, readerSettings))
            {
                // Null parser settings fall back to the shared defaults. Null reader settings are
                // passed to CSJsonReader as given.
                return typedParser.Parse<T>(jsonReader, parserSettings ?? _defaultSettings, tupleNames);
            }
        }

        /// <summary>
        /// Parses the json from the provided stream into an object graph.
        /// </summary>
        /// <param name="json">Input stream.</param>
        /// <param name="objectType">Type to instantiate (stream can contain type description).</param>
        /// <param name="parserSettings">Optional parser settings (if not passed the defaults are used).</param>
        /// <param name="readerSettings">Optional reader settings (if not passed the defaults are used).</param>
        /// <param name="tupleNames">Optional tuple names to assign members of the resulting object.</param>
        /// <returns>Object instance of provided type.</returns>
        [Obsolete]
        public static object Parse(Stream json, Type objectType, CSJsonParserSettings parserSettings = null, CSJsonReaderSettings readerSettings = null, string[] tupleNames = null)
        {
            var typedParser = new CSJsonParserInternal();
            // Same flow as the generic stream overload, except that the target type is a run-time
            // Type and the boxed result is returned uncast.
            using (var jsonReader = new CSJsonReader(json, readerSettings))
            {
                return typedParser.Parse(jsonReader, objectType, parserSettings ?? _defaultSettings, tupleNames);
            }
        }

        /// <summary>
        /// Parses the json string into an object graph.
        /// </summary>
        /// <param name="json">Input string.</param>
        /// <param name="parserSettings">Optional parser settings (if not passed the defaults are used).</param>
        /// <param name="readerSettings">Optional reader settings (if not passed the defaults are used).</param>
        /// <param name="tupleNames">Optional tuple names to assign members of the resulting object.</param>
        /// <returns>Object instance of type T.</returns>
        /// <typeparam name="T">Type of object expected in resulting object graph.</typeparam>
        [Obsolete]
        public static T Parse<T>(string json, CSJsonParserSettings parserSettings = null, CSJsonReaderSettings readerSettings = null, string[] tupleNames = null)
        {
            var typedParser = new CSJsonParserInternal();
            // The string gets its own reader, which is disposed when the parse ends, as in the
            // stream overloads.
            using (var jsonReader = new CSJsonReader(json, readerSettings))
            {
                return typedParser.Parse<T>(jsonReader, parserSettings ?? _defaultSettings, tupleNames);
            }
        }

        /// <summary>
        /// Parses the json string into an object graph.
        /// </summary>
        /// <param name="json">Input string.</param>
        /// <param name="objectType">Type to instantiate (string can contain type description).</param>
        /// <param name="settings">Optional parser settings (if not passed the defaults are used).</param>
        /// <param name="readerSettings">Optional reader settings (if not passed the defaults are used).</param>
        /// <param name="tupleNames">Optional tuple names to assign members of the resulting object.</param>
        /// <returns>Object instance of provided type.</returns>
        [Obsolete]
        public static object Parse(string json, Type objectType, CSJsonParserSettings settings = null, CSJsonReaderSettings readerSettings = null, string[] tupleNames = null)
        {
            var typedParser = new CSJsonParserInternal();
            // Run-time-typed string variant; the settings parameter here plays the role of
            // parserSettings in the other overloads.
            using (var jsonReader = new CSJsonReader(json, readerSettings))
            {
                return typedParser.Parse(jsonReader, objectType, settings ?? _defaultSettings, tupleNames);
            }
        }

        /// <summary>
        /// Parses the json from the jsonreader into an object graph.
        /// </summary>
        /// <param name="jsonReader">Json reader.</param>
        /// <param name="settings">Optional parser settings (if not passed the defaults are used).</param>
        /// <param name="tupleNames">Optional tuple names to assign members of the resulting object.</param>
        /// <returns>Object instance of type T.</returns>
        /// <typeparam name="T">Type of object expected in resulting object graph.</typeparam>
        [Obsolete]
        public static T Parse<T>(CSJsonReader jsonReader, CSJsonParserSettings settings = null, string[] tupleNames = null)
        {
            // The caller owns jsonReader, which is not disposed here. It stays on the last token
            // of the parsed value, so the caller can keep reading after it.
            var typedParser = new CSJsonParserInternal();
            return typedParser.Parse<T>(jsonReader, settings ?? _defaultSettings, tupleNames);
        }

        /// <summary>
        /// Parses the json from the jsonreader into an object graph.
        /// </summary>
        /// <param name="jsonReader">Json reader.</param>
        /// <param name="objectType">Type to instantiate (jsonreader can contain type description).</param>
        /// <param name="settings">Optional parser settings (if not passed the defaults are used).</param>
        /// <param name="tupleNames">Optional tuple names to assign members of the resulting object.</param>
        /// <returns>Object instance of provided type.</returns>
        [Obsolete]
        public static object Parse(CSJsonReader jsonReader, Type objectType, CSJsonParserSettings settings = null, string[] tupleNames = null)
        {
            var typedParser = new CSJsonParserInternal();
            // Run-time-typed form of the overload above; the reader is left open for the caller.
            return typedParser.Parse(jsonReader, objectType, settings ?? _defaultSettings, tupleNames);
        }

        /// <summary>
        /// Parses the json from the jsonreader into an object graph.
        /// </summary>
        /// <param name="reader">Json reader.</param>
        /// <param name="parserSettings">Optional parser settings (if not passed the defaults are used).</param>
        /// <param name="tupleNames">Optional tuple names to assign members of the resulting object.</param>
        /// <returns>Object instance of type T.</returns>
        /// <typeparam name="T">Type of object expected in resulting object graph.</typeparam>
        public static T Parse<T>(IJsonReader reader, CSJsonParserSettings parserSettings = null, string[] tupleNames = null)
        {
            // Accepts any IJsonReader implementation. The reader is neither created nor disposed
            // here. On return it sits on the final token of the value: the closing tag for a
            // container, or the value token itself.
            var typedParser = new CSJsonParserInternal();
            return typedParser.Parse<T>(reader, parserSettings ?? _defaultSettings, tupleNames);
        }

        /// <summary>
        /// Parses the json from the jsonreader into an object graph.
        /// </summary>
        /// <param name="reader">Json reader.</param>
        /// <param name="objectType">Type to instantiate (jsonreader can contain type description).</param>
        /// <param name="parserSettings">Optional parser settings (if not passed the defaults are used).</param>
        /// <param name="tupleNames">Optional tuple names to assign members of the resulting object.</param>
        /// <returns>Object instance of provided type.</returns>
        public static object Parse(IJsonReader reader, Type objectType, CSJsonParserSettings parserSettings = null, string[] tupleNames = null)
        {
            var typedParser = new CSJsonParserInternal();
            // Run-time-typed variant. objectType is the starting point, and a "$type" member in
            // the input can still select a derived type.
            return typedParser.Parse(reader, objectType, parserSettings ?? _defaultSettings, tupleNames);
        }

        /// <summary>
        /// Parses the json from the jsonreader into an object graph.
        /// </summary>
        /// <param name="reader">Json reader.</param>
        /// <param name="parserSettings">Optional parser settings (if not passed the defaults are used).</param>
        /// <param name="tupleNames">Optional tuple names to assign members of the resulting object.</param>
        /// <returns>Object instance of type T.</returns>
        /// <typeparam name="T">Type of object expected in resulting object graph.</typeparam>
        public static ValueTask<T> ParseAsync<T>(IJsonReader reader, CSJsonParserSettings parserSettings = null, string[] tupleNames = null)
        {
            var typedParser = new CSJsonParserInternal();
            // Async counterpart. It returns the ValueTask from the internal ParseAsync, which
            // awaits reader reads, visitor calls, member providers and raw reads.
            return typedParser.ParseAsync<T>(reader, parserSettings ?? _defaultSettings, tupleNames);
        }

        /// <summary>
        /// Parses the json from the jsonreader into an object graph.
        /// </summary>
        /// <param name="reader">Json reader.</param>
        /// <param name="objectType">Type to instantiate (jsonreader can contain type description).</param>
        /// <param name="parserSettings">Optional parser settings (if not passed the defaults are used).</param>
        /// <param name="tupleNames">Optional tuple names to assign members of the resulting object.</param>
        /// <returns>Object instance of provided type.</returns>
        public static ValueTask<object> ParseAsync(IJsonReader reader, Type objectType, CSJsonParserSettings parserSettings = null, string[] tupleNames = null)
        {
            var typedParser = new CSJsonParserInternal();
            // Async run-time-typed variant; it shares the default-settings fallback and the
            // tuple-name checks of the synchronous form.
            return typedParser.ParseAsync(reader, objectType, parserSettings ?? _defaultSettings, tupleNames);
        }

        /// <summary>
        /// Rebuilds an assembly-qualified type name into sb and completes a short assembly part
        /// from the settings. A generic name is split at its outermost brackets, each bracketed
        /// argument is rebuilt by a recursive call, and the text after the last ']' is completed
        /// the same way as a plain name. inputTypeName is never changed and appears only in error
        /// messages, so nested failures report the full name.
        /// </summary>
        internal static void BuildTypeInternal(string inputTypeName, StringBuilder sb, string typeName, CSJsonParserSettings settings)
        {
            // The first '[' opens the generic argument list and the last ']' closes it, so
            // brackets of nested arguments stay inside the middle part.
            var startIndex = typeName.IndexOf('[');
            if (startIndex >= 0)
            {
                var endIndex = typeName.LastIndexOf(']');
                if (endIndex < 0)
                {
                    throw new Exception("Invalid type name: " + inputTypeName);
                }

                // p1 keeps the text up to and including the first '['. For
                // "System.Collections.Generic.List`1[[System.Int32, Lib]], Lib" that is
                // "System.Collections.Generic.List`1[".
                var p1 = typeName.Substring(0, startIndex + 1);
                // p3 is the tail from the last ']', "], Lib" in that example. It must contain a
                // comma, so a generic name without an assembly part after its arguments is
                // rejected.
                var p3 = typeName.Substring(endIndex);

                var p3Sep = p3.IndexOf(',');
                if (p3Sep < 0)
                {
                    throw new Exception("Invalid type name: " + inputTypeName);
                }
                // Exactly one comma in the tail means only a short assembly name follows. That
                // trimmed name is looked up in DefaultAssemblyNames, and the mapped value, or
                // DefaultAssemblyName when there is no entry, is appended directly after the tail.
                // A tail with further comma-separated parts is kept as written.
                if (p3.IndexOf(',', p3Sep + 1) < 0)
                {
                    var remainder2 = p3.Substring(p3Sep + 1).Trim();
                    if (!settings.DefaultAssemblyNames.TryGetValue(remainder2, out string assemblyName2))
                    {
                        // With no matching entry and no fallback name in the settings, the name
                        // cannot be completed, so it is rejected rather than passed on
                        // half-qualified.
                        if (!settings.HasDefaultAssemblyName)
                        {
                            throw new Exception("Invalid type name: " + inputTypeName);
                        }
                        p3 += settings.DefaultAssemblyName;
                    }
                    else
                    {
                        p3 += assemblyName2;
                    }
                }

                // The prefix is written before the argument loop, so each rebuilt argument is
                // appended after it in order and the tail can close the name at the end.
                sb.Append(p1);

                // p2 is the text strictly between the outer brackets. For a two-argument generic
                // it looks like "[System.Int32, Lib],[System.String, Lib]".
                var p2 = typeName.Substring(startIndex + 1, endIndex - startIndex - 1);
                // bracket tracks nesting depth inside p2, so only commas at depth 0 separate
                // arguments. prevStart marks where the current argument begins, and firstType
                // counts arguments already written so that a ',' is put between them.
                int bracket = 0;
                int prevStart = 0;
                int firstType = 0;
                for (int i = 0, l = p2.Length; i < l; i++)
                {
                    char c = p2[i];

                    if (c == '[')
                    {
                        bracket++;
                    }
                    else if (c == ']')
                    {
                        bracket--;
                    }
                    else if (bracket == 0 && c == ',')
                    {
                        // A depth-0 comma ends an argument. With the p2 above, the first split
                        // yields "[System.Int32, Lib]", and prevStart moves past the comma to the
                        // second argument.
                        var p = p2.Substring(prevStart, i - prevStart).Trim();
                        if (firstType > 0)
                        {
                            sb.Append(',');
                        }
                        firstType++;
                        prevStart = i + 1;

                        // An argument in its own brackets is an assembly-qualified name. The
                        // brackets are written back around the recursive result. Generic arguments
                        // are expected in this bracketed form, because a bare argument reaches the
                        // recursive call without its own assembly part.
                        if (p[0] == '[' && p[p.Length - 1] == ']')
                        {
                            sb.Append('[');
                            BuildTypeInternal(inputTypeName, sb, p.Substring(1, p.Length - 2), settings);
                            sb.Append(']');
                        }
                        else
                        {
                            BuildTypeInternal(inputTypeName, sb, p, settings);
                        }
                    }

                    // The last character closes the final argument. The bracket count is checked
                    // only here, after the final ']' has been counted, so an unbalanced p2 such as
                    // "[A, Lib" fails with bracket still 1.
                    if (i == l - 1)
                    {
                        if (bracket != 0)
                        {
                            throw new Exception("Invalid type name: " + inputTypeName);
                        }
                        // The final argument runs from prevStart to the end of p2 and gets the
                        // same bracket handling as the arguments split off at commas.
                        var p = p2.Substring(prevStart).Trim();
                        if (firstType > 0)
                        {
                            sb.Append(',');
                        }
                        firstType++;

                        if (p[0] == '[' && p[p.Length - 1] == ']')
                        {
                            sb.Append('[');
                            BuildTypeInternal(inputTypeName, sb, p.Substring(1, p.Length - 2), settings);
                            sb.Append(']');
                        }
                        else
                        {
                            BuildTypeInternal(inputTypeName, sb, p, settings);
                        }
                    }
                }

                // The completed tail closes the generic name after all arguments, giving for
                // example "List`1[[System.Int32, <completed>]], <completed>".
                sb.Append(p3);
                return;
            }

            // A non-generic name must have an assembly part after a comma. "System.Int32" alone is
            // rejected, while "System.Int32, Lib" goes on to completion.
            var sepIndex = typeName.IndexOf(',');
            if (sepIndex < 0)
            {
                throw new Exception("Invalid type name: " + inputTypeName);
            }
            // With a single comma, "My.Type, Lib" has the trimmed "Lib" looked up and the mapped
            // value appended after the whole name. A name that already has more parts is copied
            // unchanged.
            if (typeName.IndexOf(',', sepIndex + 1) < 0)
            {
                var remainder = typeName.Substring(sepIndex + 1).Trim();
                if (!settings.DefaultAssemblyNames.TryGetValue(remainder, out string assemblyName))
                {
                    if (!settings.HasDefaultAssemblyName)
                    {
                        throw new Exception("Invalid type name: " + inputTypeName);
                    }
                    sb.Append(typeName);
                    sb.Append(settings.DefaultAssemblyName);
                }
                else
                {
                    sb.Append(typeName);
                    sb.Append(assemblyName);
                }
            }
            else
            {
                sb.Append(typeName);
            }
        }

        /// <summary>
        /// Resolves a type from a string and settings.
        /// </summary>
        /// <param name="typeName">Type name including assembly.</param>
        /// <param name="settings">Parser settings used to complete missing assembly names.</param>
        /// <returns>Resolved type</returns>
        public static Type LoadType(string typeName, CSJsonParserSettings settings)
        {
            // A null or empty name throws before any parsing, so BuildTypeInternal can index into
            // typeName.
            if (string.IsNullOrEmpty(typeName))
            {
                throw new ArgumentNullException(nameof(typeName));
            }

            var sb = new StringBuilder();
            // The original name is passed twice: once as the text to rebuild and once as the name
            // for the error messages raised by nested calls.
            BuildTypeInternal(typeName, sb, typeName, settings);
            // throwOnError is true, so a name that still cannot be resolved throws from
            // Type.GetType instead of returning null. Callers therefore never receive a null type.
            return Type.GetType(sb.ToString(), true);
        }

        /// <summary>
        /// Decides whether a type is read as a single JSON value instead of as an object with
        /// members. The simple types are enums, primitives, arrays, DateTime, decimal, Guid,
        /// TimeSpan, string, Uri, and Nullable&lt;T&gt; of any of these. Arrays are listed here but
        /// CreateObjectInfo gives them collection handling through a List&lt;T&gt;.
        /// </summary>
        internal static bool IsSimpleType(Type t, TypeInfo ti)
        {
            // Avoid objectifying simple types

            if (ti.IsEnum)
            {
                return true;
            }
            if (ti.IsPrimitive)
            {
                return true;
            }
            if (t.IsArray)
            {
                return true;
            }

            // For value types, only the listed framework structs and nullable forms of simple
            // types qualify. Other structs fall through to false and are handled as objects or
            // tuples.
            if (ti.IsValueType)
            {
                if (t == typeof(DateTime))
                {
                    return true;
                }
                if (t == typeof(decimal))
                {
                    return true;
                }
                if (t == typeof(Guid))
                {
                    return true;
                }
                if (t == typeof(TimeSpan))
                {
                    return true;
                }
                if (ti.IsGenericType)
                {
                    if (t.GetGenericTypeDefinition() == typeof(Nullable<>))
                    {
                        // Nullable<T> is simple exactly when T is: int? is simple, while a
                        // nullable user struct or a nullable value tuple is not.
                        return IsSimpleType(t.GenericTypeArguments[0], t.GenericTypeArguments[0].GetTypeInfo());
                    }
                }
            }
            else if (ti.IsClass)
            {
                if (t == typeof(string))
                {
                    return true;
                }
                if (t == typeof(Uri))
                {
                    return true;
                }
            }

            // Everything else, including ordinary classes, collections, dictionaries and tuples,
            // gets member-based or add-based handling from CreateObjectInfo.
            return false;
        }

        #endregion

        #region CSJsonParserInternal

        /// <summary>
        /// Holds the shared type-metadata cache and the token-driven state machine. The frame stack
        /// is local to each Parse call, so the only state shared between calls is the static cache.
        /// </summary>
        private sealed class CSJsonParserInternal
        {
            /// <summary>
            /// Taken only by writers that add to ObjectInfoCache. Lookups read the current
            /// dictionary without it.
            /// </summary>
            private static readonly object _globalLock = new object();
            /// <summary>
            /// Copy-on-write cache. GetObjectInfo reads it without locking and, when adding,
            /// replaces the whole dictionary, so a dictionary assigned here is not modified
            /// afterwards.
            /// </summary>
            private static Dictionary<Type, JsonObjectInfo> ObjectInfoCache = new Dictionary<Type, JsonObjectInfo>();

            public CSJsonParserInternal() { }

            #region Dynamic object model

            /// <summary>
            /// Metadata for one target type, built by CreateObjectInfo. The flags choose how tokens
            /// are applied: IsRaw captures JSON text, IsCollection and IsDictionary use the add
            /// delegates, IsTuple fills a placeholder and converts it through FinalizeAction, and
            /// object types map JSON members through Properties.
            /// </summary>
            private sealed class JsonObjectInfo
            {
                /// <summary>
                /// Keyed by JSON member name with ordinal, case-sensitive comparison, so "Name" and
                /// "name" are separate entries and an input member must match the declared spelling
                /// exactly.
                /// </summary>
                public readonly Dictionary<string, JsonPropertyInfo> Properties = new Dictionary<string, JsonPropertyInfo>(StringComparer.Ordinal);

                /// <summary>
                /// Compiled OnDeserialized callbacks. The list is reversed at the end of
                /// CreateObjectInfo, so callbacks found on the derived type run before those on its
                /// base types.
                /// </summary>
                public readonly List<Action<object, StreamingContext>> OnDeserialized = new List<Action<object, StreamingContext>>();
                /// <summary>
                /// Compiled OnDeserializing callbacks. They run right after the instance is created
                /// and before any member is set, in base-to-derived order.
                /// </summary>
                public readonly List<Action<object, StreamingContext>> OnDeserializing = new List<Action<object, StreamingContext>>();

                /// <summary>
                /// The type that gets instantiated. For tuples this is the mutable placeholder, not
                /// the declared tuple type.
                /// </summary>
                public Type ObjectType;
                public CSJsonObjectAttribute JsonObjectAttribute;

                /// <summary>
                /// Key type of a dictionary. When KeyIsEnum is set, object-form member names are
                /// turned into enum values by CommonUtility.TryParseEnum instead of being used as
                /// strings.
                /// </summary>
                public Type KeyType;
                public bool KeyIsEnum;
                /// <summary>
                /// Element type of a collection or array, or value type of a dictionary. It is used
                /// to build the metadata of the frame that receives the next item.
                /// </summary>
                public Type ItemType;

                public TypeInfo ObjectTypeInfo;

                public bool IsTuple;
                /// <summary>
                /// Item count from IsTupleType. It is set only for types that reach the tuple test;
                /// other types keep the default.
                /// </summary>
                public int TupleRank;
                public bool IsObject;
                public bool IsCollection;
                public bool IsDictionary;
                /// <summary>
                /// IsUntyped marks object and interface targets. Their concrete type must come from
                /// "$type", from a member type provider, or from the List&lt;&gt; and
                /// Dictionary&lt;,&gt; substitutes for IList&lt;&gt;, IEnumerable&lt;&gt; and
                /// IDictionary&lt;,&gt;.
                /// </summary>
                public bool IsUntyped;
                /// <summary>
                /// Set for CSJsonWriterRawJson targets, which receive the unparsed JSON text of the
                /// whole value.
                /// </summary>
                public bool IsRaw;

                /// <summary>
                /// Delegates from ReflectionUtility. They take object arguments, so the parser can
                /// add items without knowing the generic types at compile time.
                /// </summary>
                public Action<object, object> CollectionAddMethod;
                public Action<object, object, object> DictionaryAddMethod;
                /// <summary>
                /// Adds one complete pair, such as a KeyValuePair produced by a visitor, to an
                /// array-form dictionary.
                /// </summary>
                public Action<object, object> DictionaryAddKeyValueMethod;
                /// <summary>
                /// Converts a finished instance into the value given to the parent or returned from
                /// Parse: List&lt;int&gt; to int[], or a MutableTuple to the declared tuple. Null
                /// means the instance is used as it is.
                /// </summary>
                public Func<object, object> FinalizeAction;

                /// <summary>
                /// TupleContextInfo links tuple field names and generic positions to offsets in a
                /// names array. TupleNameCount is how many names the root type expects. TupleNames
                /// holds names read from a TupleElementNamesAttribute on the type.
                /// </summary>
                public TupleContextInfo TupleContextInfo;
                public int TupleNameCount;
                public string[] TupleNames;
            }

            /// <summary>
            /// Per-member metadata: JSON name, CLR name, declared type and compiled setter.
            /// Temporary instances are also created for the Key and Value of array-form dictionary
            /// entries; those carry only a name and a type.
            /// </summary>
            private sealed class JsonPropertyInfo
            {
                public Type PropertyType;
                public string PropertyName;
                /// <summary>
                /// CLR member name. Child tuple contexts are looked up by this name rather than by
                /// the JSON name, since TupleContextInfo is built from members.
                /// </summary>
                public string OriginalPropertyName;
                public Action<object, object> SetValueFunc;
                /// <summary>
                /// A required member missing at EndObject raises an exception. An optional member
                /// with EmitDefaultValue still true is only logged when missing.
                /// </summary>
                public bool Required;
                public bool EmitDefaultValue = true;
                public bool IsUntyped;
                /// <summary>
                /// When set, a single JSON value is accepted where a collection is declared and is
                /// wrapped into a one-element collection.
                /// </summary>
                public bool IsSingleOrMultiValue;
                /// <summary>
                /// Names from the member's own TupleElementNamesAttribute. They replace inherited
                /// tuple names for the member's value frame.
                /// </summary>
                public string[] TupleNames;
            }

            #endregion

            #region Tuple

            /// <summary>
            /// A node in a tree that follows the generic arguments of a type. TupleNames maps a
            /// tuple field such as "Item2" to an index into the active names array. Properties maps
            /// a member name, or "Key", "Value" and "Item" for dictionaries and collections, to the
            /// node for that member's type.
            /// </summary>
            private sealed class TupleContextInfo
            {
                public Type Type;
                public Dictionary<string, int> TupleNames;
                public Dictionary<string, TupleContextInfo> Properties;
            }

            #endregion

            #region Parse

            #region Loop

            /// <summary>
            /// Carries the current frame through the reader's callback loop. A ref parameter cannot
            /// be captured by a delegate, so the frame reference is copied in here, replaced by
            /// each callback, and copied back by the caller once the loop ends.
            /// </summary>
            private sealed class ReadState
            {
                private readonly IJsonReader reader;
                private readonly int targetDepth;
                internal JsonParserState state;

                private readonly CSJsonParserSettings settings;
                private readonly ICSJsonParserVisitor visitor;
                private readonly CSJsonParserInternal parser;

                public ReadState(CSJsonParserInternal parser, IJsonReader reader, int targetDepth, ref JsonParserState state, CSJsonParserSettings settings, ICSJsonParserVisitor visitor)
                {
                    this.parser = parser;
                    this.reader = reader;
                    this.targetDepth = targetDepth;
                    // Only the reference is taken over. The caller reads state back afterwards,
                    // because handlers push and pop frames by replacing it.
                    this.state = state;
                    this.settings = settings;
                    this.visitor = visitor;
                }

                /// <summary>
                /// Handles one token per callback. A None token means the input has ended and stops
                /// the loop. The result is false once the reader is back at targetDepth, which
                /// means the value that started the loop is closed.
                /// </summary>
                public bool Read(CSJsonReaderTokenType token)
                {
                    if (token == CSJsonReaderTokenType.None)
                    {
                        return false;
                    }
                    // The handler works on reader.TokenType; the token argument is used only to
                    // detect the end of input.
                    parser.HandleTokenWrapper(ref state, reader, reader.TokenType, settings, visitor);
                    return reader.Depth != targetDepth;
                }

                public async ValueTask<bool> ReadAsync(CSJsonReaderTokenType token)
                {
                    if (token == CSJsonReaderTokenType.None)
                    {
                        return false;
                    }
                    // The async handler returns the frame to continue with instead of updating a
                    // ref, so it is stored back into the field before the depth test.
                    var state = await parser.HandleTokenWrapperAsync(this.state, reader, reader.TokenType, settings, visitor).NoSync();
                    this.state = state;
                    return reader.Depth != targetDepth;
                }
            }

            #endregion

            #region Parse Internal

            /// <summary>
            /// One frame of the parse stack, linked upward through Parent. A frame stands for a
            /// root value, a member value (PropertyInfo set), the pending next item of a collection
            /// or dictionary, or one entry of an array-form dictionary. CurrentObject is created
            /// lazily: the opening token only sets HasStartObject or HasStartArray, and the object
            /// is made on the following token, which then sets ObjectCreated.
            /// </summary>
            private sealed class JsonParserState
            {
                public JsonObjectInfo ObjectInfo;
                public JsonPropertyInfo PropertyInfo;
                public JsonParserState Parent;

                /// <summary>
                /// JSON names already seen on this object. They drive duplicate logging and the
                /// required-member check at EndObject. The set exists only for real objects, not
                /// for entry or value frames.
                /// </summary>
                public HashSet<string> Properties;
                public object CurrentObject;
                public bool HasStartArray;
                public bool HasStartObject;
                public bool ObjectCreated;
                /// <summary>
                /// Set once the value is finished. Any further token on a completed frame raises
                /// "More data than expected", which catches trailing input after the root.
                /// </summary>
                public bool IsComplete;

                public bool IsRoot
                {
                    [MethodImpl(MethodImplOptions.AggressiveInlining)]
                    get { return Parent == null; }
                }
                public bool IsProperty
                {
                    [MethodImpl(MethodImplOptions.AggressiveInlining)]
                    get { return PropertyInfo != null; }
                }

                /// <summary>
                /// IsArrayDictionaryItem marks the frame for one {"Key":…,"Value":…} element of a
                /// dictionary written as an array. IsArrayDictionary marks the dictionary frame
                /// that holds such elements.
                /// </summary>
                public bool IsArrayDictionaryItem;
                public bool IsArrayDictionary;
                /// <summary>
                /// In object-form dictionaries the key comes from the member name and is stored on
                /// the pending value frame. In array-form entries, Key and Value are collected here
                /// until EndObject adds the pair.
                /// </summary>
                public bool HasDictionaryKey;
                public object DictionaryKey;
                public bool HasDictionaryValue;
                public object DictionaryValue;

                /// <summary>
                /// Active tuple context and the names array it indexes into. Both are handed to
                /// child frames, or replaced when a type or member declares its own tuple names.
                /// </summary>
                public TupleContextInfo TupleContext;
                public string[] TupleNames;
            }

            public T Parse<T>(IJsonReader reader, CSJsonParserSettings parserSettings, string[] tupleNames)
            {
                object result = Parse(reader, typeof(T), parserSettings, tupleNames);
                // An unboxing cast. If T is a non-nullable value type and the input produced null,
                // the cast throws.
                return (T)result;
            }

            /// <summary>
            /// Positions the reader, builds the root frame and feeds tokens to HandleTokenWrapper
            /// until the value that started at the current position is closed. It then checks that
            /// the stack is back at a completed root.
            /// </summary>
            public object Parse(IJsonReader reader, Type objectType, CSJsonParserSettings settings, string[] tupleNames)
            {
                // A fresh reader still reports None, so it is advanced once. A reader already
                // positioned on a value is used as it is.
                var token = reader.TokenType;

                if (token == CSJsonReaderTokenType.None)
                {
                    token = reader.Read();
                }

                // Only a member name, a simple value or an opening tag can begin a value. A
                // closing tag here means the reader is already past the value.
                if (token != CSJsonReaderTokenType.PropertyName &&
                    !CSJsonReader.IsSimpleValue(token) &&
                    token != CSJsonReaderTokenType.StartObject &&
                    token != CSJsonReaderTokenType.StartArray)
                {
                    throw new InvalidOperationException("Reader is not positioned on a start tag. token: " + token);
                }
                // On a member name, the member's value is parsed instead. This lets a caller hand
                // over a reader positioned in the middle of an enclosing object.
                if (token == CSJsonReaderTokenType.PropertyName)
                {
                    if (reader.Read() == CSJsonReaderTokenType.None)
                    {
                        throw new Exception("Expected more data");
                    }
                    token = reader.TokenType;
                }

                JsonObjectInfo rootInfo = GetObjectInfo(objectType);
                // Caller-supplied tuple names must match the count computed for the type. For
                // (int, string), two names are required, so a mismatch is rejected before any
                // token is handled.
                if (tupleNames != null && rootInfo.TupleNameCount != tupleNames.Length)
                {
                    throw new ArgumentOutOfRangeException(nameof(tupleNames));
                }
                var state = new JsonParserState();
                state.ObjectInfo = rootInfo;
                state.TupleNames = tupleNames;

                // Names from a TupleElementNamesAttribute on the type take precedence over the
                // caller's names.
                if (rootInfo.TupleNames != null)
                {
                    state.TupleNames = rootInfo.TupleNames;
                }
                // The tuple context is attached only when some names are known. Without names,
                // HandleTokenInternal does no member renaming.
                if (state.TupleNames != null)
                {
                    state.TupleContext = rootInfo.TupleContextInfo;
                }

                ICSJsonParserVisitor visitor = settings.Visitor;
                if (visitor != null)
                {
                    // The visitor is initialized once per parse, before any object or array is
                    // offered to it.
                    visitor.Initialize(settings);
                }

                var startingDepth = reader.Depth;
                // Parsing ends when the reader returns to this depth. An opening tag counts as one
                // level deeper: if the reader reports depth 1 on the root's opening brace, the
                // loop stops back at depth 0. A simple root value is finished after its own token,
                // so the depth stays unchanged.
                var targetDepth = (token == CSJsonReaderTokenType.StartObject || token == CSJsonReaderTokenType.StartArray) ? startingDepth - 1 : startingDepth;
                // The first token is handled here because the callback loop begins with the
                // following read.
                HandleTokenWrapper(ref state, reader, token, settings, visitor);
                // A lone simple value is already complete at this point, so no further reads are
                // made and the reader stays on it.
                if (reader.Depth != targetDepth)
                {
                    var readState = new ReadState(this, reader, targetDepth, ref state, settings, visitor);
                    token = reader.Read(readState.Read);
                    // The loop replaced frames inside readState; the final frame is taken back for
                    // the completeness check.
                    state = readState.state;
                }

                // Closing tags pop frames back to the root. Any other end state means the input
                // stopped before the value was closed.
                if (!state.IsRoot || !state.IsComplete)
                {
                    throw new Exception("Expected more data");
                }

                return state.CurrentObject;
            }

            public async ValueTask<T> ParseAsync<T>(IJsonReader reader, CSJsonParserSettings parserSettings, string[] tupleNames)
            {
                object result = await ParseAsync(reader, typeof(T), parserSettings, tupleNames).NoSync();
                // Same unboxing rule as the synchronous form: a null result for a non-nullable
                // value type T throws on the cast.
                return (T)result;
            }

            /// <summary>
            /// Same steps as Parse, with awaited reads. The root frame is returned by
            /// HandleTokenWrapperAsync rather than updated through ref, since async methods cannot
            /// take ref parameters.
            /// </summary>
            public async ValueTask<object> ParseAsync(IJsonReader reader, Type objectType, CSJsonParserSettings settings, string[] tupleNames)
            {
                var token = reader.TokenType;

                if (token == CSJsonReaderTokenType.None)
                {
                    token = await reader.ReadAsync().NoSync();
                }
                
                if (token != CSJsonReaderTokenType.PropertyName &&
                    !CSJsonReader.IsSimpleValue(token) &&
                    token != CSJsonReaderTokenType.StartObject &&
                    token != CSJsonReaderTokenType.StartArray)
                {
                    throw new InvalidOperationException("Reader is not positioned on a start tag. token: " + token);
                }
                if (token == CSJsonReaderTokenType.PropertyName)
                {
                    if (await reader.ReadAsync().NoSync() == CSJsonReaderTokenType.None)
                    {
                        throw new Exception("expected more data");
                    }
                    token = reader.TokenType;
                }

                var rootInfo = GetObjectInfo(objectType);
                if (tupleNames != null && rootInfo.TupleNameCount != tupleNames.Length)
                {
                    throw new ArgumentOutOfRangeException(nameof(tupleNames));
                }
                var state = new JsonParserState();
                state.ObjectInfo = rootInfo;
                state.TupleNames = tupleNames;

                if (rootInfo.TupleNames != null)
                {
                    state.TupleNames = rootInfo.TupleNames;
                }
                if (state.TupleNames != null)
                {
                    state.TupleContext = rootInfo.TupleContextInfo;
                }

                ICSJsonParserVisitor visitor = settings.Visitor;
                if (visitor != null)
                {
                    visitor.Initialize(settings);
                }

                var startingDepth = reader.Depth;
                var targetDepth = (token == CSJsonReaderTokenType.StartObject || token == CSJsonReaderTokenType.StartArray) ? startingDepth - 1 : startingDepth;
                // The first token is handled before the loop, exactly as in the synchronous path,
                // and the returned frame replaces the root reference.
                state = await HandleTokenWrapperAsync(state, reader, token, settings, visitor).NoSync();
                if (reader.Depth != targetDepth)
                {
                    var readState = new ReadState(this, reader, targetDepth, ref state, settings, visitor);
                    // The async callback loop updates readState.state, which is copied back before
                    // the root and completeness check.
                    token = await reader.ReadAsync(readState.ReadAsync).NoSync();
                    state = readState.state;
                }

                if (!state.IsRoot || !state.IsComplete)
                {
                    throw new Exception("Expected more data");
                }

                return state.CurrentObject;
            }

            /// <summary>
            /// Offers the object starting at the reader to the visitor. The reader is moved back to
            /// the StartObject first. If the visitor accepts, it must read up to the matching
            /// EndObject and its result is attached to the stack. If it declines, Unwind is called
            /// so normal parsing can continue from where it was.
            /// </summary>
            private bool HandleObjectVisitorWrapper(ICSJsonParserVisitor visitor, Type expectedType, Type currentType, IJsonReader reader, CSJsonReaderTokenType currentToken, ref JsonParserState state)
            {
                if (visitor != null)
                {
                    var visitorContext = new CSJsonParserContext();
                    ((ICSJsonParserContext)visitorContext).CurrentType = currentType;
                    reader.ResetReaderPositionForVisitor(CSJsonReaderTokenType.StartObject);
                    // The target is one level above the object's depth, where the matching
                    // EndObject leaves the reader.
                    int targetDepth = reader.Depth;
                    targetDepth--;
                    var result = visitor.ParseObject(reader, visitorContext);
                    if (result)
                    {
                        HandleObjectVisitorInternal(visitorContext, expectedType, reader, targetDepth, ref state);
                        return true;
                    }

                    reader.Unwind();
                }
                return false;
            }

            /// <summary>
            /// Async variant. It returns the possibly replaced frame together with the result,
            /// because an async method cannot update a ref parameter.
            /// </summary>
            private async ValueTask<(bool, JsonParserState)> HandleObjectVisitorWrapperAsync(ICSJsonParserVisitor visitor, Type expectedType, Type currentType, IJsonReader reader, CSJsonReaderTokenType currentToken, JsonParserState state)
            {
                if (visitor != null)
                {
                    var visitorContext1 = new CSJsonParserContext();
                    ((ICSJsonParserContext)visitorContext1).CurrentType = currentType;
                    reader.ResetReaderPositionForVisitor(CSJsonReaderTokenType.StartObject);
                    int targetDepth = reader.Depth;
                    targetDepth--;
                    var result = await visitor.ParseObjectAsync(reader, visitorContext1).NoSync();
                    if (result)
                    {
                        HandleObjectVisitorInternal(visitorContext1, expectedType, reader, targetDepth, ref state);
                        return (true, state);
                    }

                    reader.Unwind();
                }
                return (false, state);
            }

            /// <summary>
            /// Checks the visitor's value and attaches it as a finished object would be. Depending
            /// on the frame, it becomes a whole array-form dictionary entry, the Key or Value of
            /// such an entry, a collection item, a dictionary value, or a member value.
            /// </summary>
            private void HandleObjectVisitorInternal(CSJsonParserContext visitorContext1, Type expectedType, IJsonReader reader, int targetDepth, ref JsonParserState state)
            {
                // read back result from visitor
                object visitorObject = visitorContext1.CurrentObject;
                var visitorObjectType = visitorObject?.GetType();
                // A non-null value must be exactly expectedType or a class derived from it. Null
                // is accepted except when a value type was expected.
                if (expectedType != null)
                {
                    if (visitorObjectType != null)
                    {
                        if (visitorObjectType != expectedType)
                        {
                            if (!visitorObjectType.GetTypeInfo().IsSubclassOf(expectedType))
                            {
                                throw new InvalidOperationException("Visitor provided an invalid value. Expected value to be of type '" + expectedType.GetTypeName() + "'.");
                            }
                        }
                    }
                    else if (expectedType.GetTypeInfo().IsValueType)
                    {
                        throw new InvalidOperationException("Visitor provided an invalid value. Expected value to be of type '" + expectedType.GetTypeName() + "'.");
                    }
                }
                // The visitor must stop on the closing EndObject of the object it was given.
                // Otherwise the tokens the reader delivers next would not match the frames on the
                // stack.
                if (reader.TokenType != CSJsonReaderTokenType.EndObject || reader.Depth != targetDepth)
                {
                    throw new InvalidOperationException("Visitor left the reader at an invalid position");
                }
                state.CurrentObject = visitorObject;
                state.IsComplete = true;

                // A visitor-built KeyValuePair for an array-form dictionary is added in one piece,
                // and a fresh entry frame waits for the next element or the closing EndArray.
                if (state.IsArrayDictionaryItem)
                {
                    state.Parent.ObjectInfo.DictionaryAddKeyValueMethod(state.Parent.CurrentObject, state.CurrentObject);

                    // Next object in dictionary.
                    var parent = state.Parent;
                    var previous = state;
                    state = new JsonParserState();
                    state.Parent = parent;
                    state.IsArrayDictionaryItem = true;
                    state.ObjectCreated = false;
                    state.TupleNames = previous.TupleNames;
                    state.TupleContext = previous.TupleContext;
                }
                else if (state.Parent != null)
                {
                    if (state.Parent.IsArrayDictionaryItem)
                    {
                        // The Key or Value of an array-form entry is held on the entry frame until
                        // the entry's EndObject adds the pair.
                        if (string.Equals("Key", state.PropertyInfo.PropertyName, StringComparison.OrdinalIgnoreCase))
                        {
                            state.Parent.DictionaryKey = state.CurrentObject;
                            state.Parent.HasDictionaryKey = true;
                        }
                        else if (string.Equals("Value", state.PropertyInfo.PropertyName, StringComparison.OrdinalIgnoreCase))
                        {
                            state.Parent.DictionaryValue = state.CurrentObject;
                            state.Parent.HasDictionaryValue = true;
                        }
                        else
                        {
                            throw new Exception("Unexpected property name '" + state.PropertyInfo.PropertyName + "' for dictionary item.");
                        }
                        state = state.Parent;
                    }
                    else if (state.Parent.ObjectInfo.IsCollection)
                    {
                        // A collection parent must already have seen its StartArray. The value
                        // becomes the next item, and a fresh item frame is pushed for the element
                        // after it.
                        if (!state.Parent.HasStartArray)
                        {
                            throw new Exception("Expected array tag");
                        }

                        state.Parent.ObjectInfo.CollectionAddMethod(state.Parent.CurrentObject, state.CurrentObject);

                        var parent = state.Parent;
                        var previous = state;

                        // Next object in collection.
                        state = new JsonParserState();
                        state.Parent = parent;
                        state.ObjectInfo = GetObjectInfo(parent.ObjectInfo.ItemType);

                        TupleContextInfo tupleContext = null;
                        string[] tupleNames = null;
                        // The new item frame takes the collection's "Item" tuple context and the
                        // names the finished sibling frame had, since both come from the same
                        // parent.
                        if (parent.TupleContext != null && parent.TupleContext.Properties.TryGetValue("Item", out TupleContextInfo childContext))
                        {
                            tupleContext = childContext;
                            tupleNames = previous.TupleNames;
                        }
                        state.TupleContext = tupleContext;
                        state.TupleNames = tupleNames;

                        if (state.ObjectInfo.TupleNames != null)
                        {
                            state.TupleNames = state.ObjectInfo.TupleNames;
                            state.TupleContext = state.ObjectInfo.TupleContextInfo;
                        }
                    }
                    else if (state.Parent.ObjectInfo.IsDictionary)
                    {
                        // Added under the key held by this value frame, which was read from the
                        // preceding member name. A new value frame then waits for the next key.
                        state.Parent.ObjectInfo.DictionaryAddMethod(state.Parent.CurrentObject, state.DictionaryKey, state.CurrentObject);

                        var parent = state.Parent;

                        // Next object in dictionary.
                        state = new JsonParserState();
                        state.Parent = parent;
                        state.ObjectInfo = GetObjectInfo(parent.ObjectInfo.ItemType);

                        TupleContextInfo tupleContext = null;
                        string[] tupleNames = null;
                        if (parent.TupleContext != null && parent.TupleContext.Properties.TryGetValue("Value", out TupleContextInfo childContext))
                        {
                            tupleContext = childContext;
                            tupleNames = parent.TupleNames;
                        }
                        state.TupleContext = tupleContext;
                        state.TupleNames = tupleNames;
                    }
                    else
                    {
                        // An ordinary member: the compiled setter stores the value on the owning
                        // object, and parsing continues on that object's frame.
                        state.PropertyInfo.SetValueFunc(state.Parent.CurrentObject, state.CurrentObject);
                        state = state.Parent;
                    }
                }
            }

            /// <summary>
            /// Same protocol as the object wrapper, but for a value starting with StartArray. The
            /// visitor's ParseObject gets the array and must leave the reader on the matching
            /// EndArray.
            /// </summary>
            private bool HandleArrayVisitorWrapper(ICSJsonParserVisitor visitor, Type currentType, IJsonReader reader, CSJsonReaderTokenType currentToken, ref JsonParserState state)
            {
                if (visitor != null)
                {
                    var visitorContext = new CSJsonParserContext();
                    ((ICSJsonParserContext)visitorContext).CurrentType = currentType;
                    reader.ResetReaderPositionForVisitor(CSJsonReaderTokenType.StartArray);
                    int targetDepth = reader.Depth;
                    targetDepth--;
                    var result = visitor.ParseObject(reader, visitorContext);
                    if (result)
                    {
                        HandleArrayVisitorInternal(visitorContext, currentType, reader, targetDepth, ref state);
                        return true;
                    }

                    reader.Unwind();
                }
                return false;
            }

            /// <summary>
            /// Async array variant; it returns the frame with the result because an async method
            /// has no ref parameter.
            /// </summary>
            private async ValueTask<(bool, JsonParserState)> HandleArrayVisitorWrapperAsync(ICSJsonParserVisitor visitor, Type currentType, IJsonReader reader, CSJsonReaderTokenType currentToken, JsonParserState state)
            {
                if (visitor != null)
                {
                    var visitorContext1 = new CSJsonParserContext();
                    ((ICSJsonParserContext)visitorContext1).CurrentType = currentType;
                    reader.ResetReaderPositionForVisitor(CSJsonReaderTokenType.StartArray);
                    int targetDepth = reader.Depth;
                    targetDepth--;

                    var result = await visitor.ParseObjectAsync(reader, visitorContext1).NoSync();
                    if (result)
                    {
                        HandleArrayVisitorInternal(visitorContext1, currentType, reader, targetDepth, ref state);
                        return (true, state);
                    }

                    reader.Unwind();
                }
                return (false, state);
            }

            /// <summary>
            /// Attaches an array value produced by a visitor. The frame here is the collection
            /// frame itself, so the value goes to its parent as EndArray would attach it.
            /// FinalizeAction is not applied, because the visitor supplies the final value.
            /// </summary>
            private void HandleArrayVisitorInternal(CSJsonParserContext visitorContext1, Type currentType, IJsonReader reader, int targetDepth, ref JsonParserState state)
            {
                // read back result from visitor
                object visitorObject = visitorContext1.CurrentObject;
                var visitorObjectType = visitorObject?.GetType();
                // The same type rule as for objects: exact type or a derived class, and null only
                // for non-value types.
                if (currentType != null)
                {
                    if (visitorObjectType != null)
                    {
                        if (visitorObjectType != currentType)
                        {
                            if (!visitorObjectType.GetTypeInfo().IsSubclassOf(currentType))
                            {
                                throw new InvalidOperationException("Visitor provided an invalid value. Expected value to be of type '" + currentType.GetTypeName() + "'.");
                            }
                        }
                    }
                    else if (currentType.GetTypeInfo().IsValueType)
                    {
                        throw new InvalidOperationException("Visitor provided an invalid value. Expected value to be of type '" + currentType.GetTypeName() + "'.");
                    }
                }
                // The visitor must stop on the EndArray that closes the array, one level above
                // where it started.
                if (reader.TokenType != CSJsonReaderTokenType.EndArray || reader.Depth != targetDepth)
                {
                    throw new InvalidOperationException("Visitor left the reader at an invalid position");
                }
                state.CurrentObject = visitorObject;
                state.IsComplete = true;

                if (state.Parent != null)
                {
                    if (state.Parent.IsArrayDictionaryItem)
                    {
                        var realValue = state.CurrentObject;

                        if (string.Equals("Key", state.PropertyInfo.PropertyName, StringComparison.OrdinalIgnoreCase))
                        {
                            state.Parent.DictionaryKey = realValue;
                            state.Parent.HasDictionaryKey = true;
                        }
                        else if (string.Equals("Value", state.PropertyInfo.PropertyName, StringComparison.OrdinalIgnoreCase))
                        {
                            state.Parent.DictionaryValue = realValue;
                            state.Parent.HasDictionaryValue = true;
                        }
                        else
                        {
                            throw new Exception("Unexpected property name '" + state.PropertyInfo.PropertyName + "' for dictionary item.");
                        }
                        state = state.Parent;
                    }
                    else if (state.Parent.ObjectInfo.IsCollection)
                    {
                        if (!state.Parent.HasStartArray)
                        {
                            throw new Exception("Expected array tag");
                        }

                        var realValue = state.CurrentObject;

                        state.Parent.ObjectInfo.CollectionAddMethod(state.Parent.CurrentObject, realValue);

                        var parent = state.Parent;
                        var previous = state;

                        // Next object in collection.
                        state = new JsonParserState();
                        state.Parent = parent;
                        state.ObjectInfo = GetObjectInfo(parent.ObjectInfo.ItemType);

                        TupleContextInfo tupleContext = null;
                        string[] tupleNames = null;
                        if (parent.TupleContext != null)
                        {
                            if (parent.TupleContext.Properties.TryGetValue("Item", out TupleContextInfo childContext))
                            {
                                tupleContext = childContext;
                                tupleNames = previous.TupleNames;
                            }
                        }
                        state.TupleContext = tupleContext;
                        state.TupleNames = tupleNames;

                        if (state.ObjectInfo.TupleNames != null)
                        {
                            state.TupleNames = state.ObjectInfo.TupleNames;
                            state.TupleContext = state.ObjectInfo.TupleContextInfo;
                        }
                    }
                    else if (state.Parent.ObjectInfo.IsDictionary)
                    {
                        // A dictionary value needs the key that was read earlier from the member
                        // name and stored on this frame.
                        if (!state.HasDictionaryKey)
                        {
                            throw new Exception("Expected dictionary key");
                        }

                        var realValue = state.CurrentObject;

                        state.Parent.ObjectInfo.DictionaryAddMethod(state.Parent.CurrentObject, state.DictionaryKey, realValue);

                        var parent = state.Parent;

                        // Next object in dictionary.
                        state = new JsonParserState();
                        state.Parent = parent;
                        state.ObjectInfo = GetObjectInfo(parent.ObjectInfo.ItemType);

                        TupleContextInfo tupleContext = null;
                        string[] tupleNames = null;
                        if (parent.TupleContext != null)
                        {
                            if (parent.TupleContext.Properties.TryGetValue("Value", out TupleContextInfo childContext))
                            {
                                tupleContext = childContext;
                                tupleNames = parent.TupleNames;
                            }
                        }
                        state.TupleContext = tupleContext;
                        state.TupleNames = tupleNames;
                    }
                    else
                    {
                        // Outside collections and dictionaries, the array must be the value of a
                        // declared member.
                        if (!state.IsProperty)
                        {
                            throw new Exception("Expected property state");
                        }

                        var realValue = state.CurrentObject;

                        state.PropertyInfo.SetValueFunc(state.Parent.CurrentObject, realValue);
                        state = state.Parent;
                    }
                }
            }

            #endregion

            #region Parse Internal Helpers

            /// <summary>
            /// Per-token entry point that runs before HandleTokenInternal's structural handling. It
            /// lets custom member providers read values, expands single-or-multi values into
            /// one-element arrays, creates the pending object or collection on the first token
            /// after its opening tag (handling "$type", visitors and interface substitutes), and
            /// captures raw JSON. Members the type does not declare are skipped with reader.Skip.
            /// </summary>
            private void HandleTokenWrapper(ref JsonParserState state, IJsonReader reader, CSJsonReaderTokenType currentToken, CSJsonParserSettings settings, ICSJsonParserVisitor visitor)
            {
                // A finished frame accepts no more tokens. This also catches trailing data after
                // the root value.
                if (state.IsComplete)
                {
                    throw new Exception("More data than expected");
                }

                if (state.IsProperty)
                {
                    // Only member frames are offered: a host object that implements
                    // IJsonCustomMemberProvider may read the member's value itself.
                    if (state.Parent.CurrentObject is IJsonCustomMemberProvider jsonCustomMemberProvider)
                    {
                        int startDepth = reader.Depth;
                        CSJsonReaderTokenType readerToken = reader.TokenType;

                        if (jsonCustomMemberProvider.ProvideMember(state.PropertyInfo.PropertyName, reader, settings))
                        {
                            // After reading, the provider must leave the reader on the last token
                            // of the value: the closing tag for a container (one level up) or the
                            // value token itself. Stopping on any opening tag is rejected.
                            int targetDepth = (readerToken == CSJsonReaderTokenType.StartObject || readerToken == CSJsonReaderTokenType.StartArray) ? startDepth - 1 : startDepth;
                            if (reader.Depth != targetDepth || reader.TokenType == CSJsonReaderTokenType.StartObject || reader.TokenType == CSJsonReaderTokenType.StartArray)
                            {
                                throw new InvalidOperationException("Member provider left the reader at an invalid position");
                            }

                            // The provider consumed the value, so the member frame is dropped and
                            // the parser sets nothing for this member.
                            state = state.Parent;
                            return;
                        }

                        // A provider that declines must leave the reader where it was, so the
                        // normal path sees the same token.
                        if (reader.Depth != startDepth || reader.TokenType != readerToken)
                        {
                            throw new InvalidOperationException("Member provider left the reader at an invalid position");
                        }
                    }
                }

                // Single-or-multi mode comes from a CSJsonObjectAttribute on the type or from the
                // member's CSJsonPropertyAttribute. Once the array is open, HasStartArray turns
                // the wrapping off.
                if (state.ObjectInfo?.JsonObjectAttribute?.IsSingleOrMultiValue == true || (state.IsProperty && state.PropertyInfo?.IsSingleOrMultiValue == true))
                {
                    // Handle SingleOrMultiValue mode.
                    if (!state.HasStartArray)
                    {
                        // Only handle object mode if not already handling arrays.
                        if (currentToken != CSJsonReaderTokenType.StartArray && currentToken != CSJsonReaderTokenType.EndArray)
                        {
                            // Only collection types can take a lone value in this mode; any other
                            // type fails at once.
                            if (!state.ObjectInfo.IsCollection)
                            {
                                throw new Exception("Unexpected tag '" + currentToken + "' with IsSingleOrMultiValue mode.");
                            }
                            // A null value is allowed only when the element type can hold null.
                            // For List<int> it throws. For List<int?> or List<string> the
                            // synthetic tokens below produce an empty list.
                            if (currentToken == CSJsonReaderTokenType.Null && state.ObjectInfo.ItemType.IsValueType && (!state.ObjectInfo.ItemType.IsGenericType || state.ObjectInfo.ItemType.GetGenericTypeDefinition() != typeof(Nullable<>)))
                            {
                                throw new Exception("Json value is null but a non nullable value type was requested.");
                            }
                            if (currentToken == CSJsonReaderTokenType.Null)
                            {
                                // Handle in SingleOrMulti mode.
                                // Convert it to an empty array.
                                HandleTokenWrapper(ref state, reader, CSJsonReaderTokenType.StartArray, settings, visitor);
                                // We have received no value, this value may not be the first, so end this array.
                                HandleTokenWrapper(ref state, reader, CSJsonReaderTokenType.EndArray, settings, visitor);
                                return;
                            }

                            // Handle in SingleOrMulti mode.
                            // Convert the single value to a 1-element array.
                            HandleTokenWrapper(ref state, reader, CSJsonReaderTokenType.StartArray, settings, visitor);
                            // The depth is taken after the synthetic StartArray, which does not
                            // move the reader. A single object or array value ends one level above
                            // it, and a simple value ends at the same level.
                            var startingDepth = reader.Depth;
                            var targetDepth = (currentToken == CSJsonReaderTokenType.StartObject || currentToken == CSJsonReaderTokenType.StartArray) ? startingDepth - 1 : startingDepth;
                            // The real token is replayed into the now-open array. This creates the
                            // collection and item frame, and handles the element, exactly as for
                            // the first element of a real array.
                            HandleTokenWrapper(ref state, reader, currentToken, settings, visitor);

                            // For a single object or array, its remaining tokens are fed through a
                            // nested reader loop, so the whole value is read before the array is
                            // closed.
                            if (reader.Depth != targetDepth)
                            {
                                var readState = new ReadState(this, reader, targetDepth, ref state, settings, visitor);
                                currentToken = reader.Read(readState.Read);
                                state = readState.state;
                            }

                            // A synthetic EndArray completes the collection. "tags": "a" therefore
                            // becomes a one-element list holding "a" and is stored like a real
                            // array value.
                            HandleTokenWrapper(ref state, reader, CSJsonReaderTokenType.EndArray, settings, visitor);
                            return;
                        }
                    }
                }

                // Handle non SingleOrMultiValue mode.
                if (!state.ObjectCreated && state.HasStartObject)
                {
                    // An array-form dictionary entry creates no object of its own; key and value
                    // are collected on the frame. A visitor may still supply the whole
                    // KeyValuePair instead.
                    if (state.IsArrayDictionaryItem)
                    {
                        var type = typeof(KeyValuePair<,>).MakeGenericType(state.Parent.ObjectInfo.KeyType, state.Parent.ObjectInfo.ItemType);
                        if (HandleObjectVisitorWrapper(visitor, type, type, reader, currentToken, ref state))
                        {
                            return;
                        }
                        state.ObjectCreated = true;
                    }
                    else if (currentToken == CSJsonReaderTokenType.PropertyName && string.Equals("$type", reader.GetStringValue(), StringComparison.Ordinal))
                    {
                        if (reader.Read() == CSJsonReaderTokenType.None)
                        {
                            throw new Exception("Expected $type value");
                        }

                        // LoadType completes the name from the settings' assembly names and throws
                        // if the type cannot be resolved.
                        string typeName = reader.GetStringValue();
                        Type type = LoadType(typeName, settings);
                        // Rejects a type that cannot be assigned to the declared type. Declared
                        // types of object, or none known, pass here and are checked only when
                        // TypeValidation is on.
                        VerifyDeclaredType(state, type);

                        // Moves past the type value, so currentToken becomes the next member name
                        // or EndObject. That token is processed right after creation.
                        if (reader.Read() == CSJsonReaderTokenType.None)
                        {
                            throw new Exception("Expected more data");
                        }
                        currentToken = reader.TokenType;

                        // The visitor is told the resolved type as its current type, but its
                        // result is checked against the declared type.
                        if (HandleObjectVisitorWrapper(visitor, state.ObjectInfo?.ObjectType, type, reader, currentToken, ref state))
                        {
                            return;
                        }

                        // With TypeValidation on, a "$type" member also needs a known declared
                        // type other than object, taken from the frame's metadata or from the
                        // member's declared type.
                        if (settings.TypeValidation)
                        {
                            var expt = state.ObjectInfo?.ObjectType;
                            if (expt == null)
                            {
                                expt = state.IsProperty ? state.PropertyInfo?.PropertyType : null;
                            }
                            if (expt == null)
                            {
                                var message = (state.PropertyInfo == null ? "object" : "property or field '" + state.PropertyInfo.PropertyName + "'");
                                throw new SecurityException("Can't parse " + message + ". Specified type in $type field (" + type.AssemblyQualifiedName + ") can't be verified because no property type is known");
                            }
                            else if (expt == typeof(object))
                            {
                                var message = (state.PropertyInfo == null ? "object" : "property or field '" + state.PropertyInfo.PropertyName + "'");
                                throw new SecurityException("Can't parse " + message + ". For security reasons, it's not allowed to use custom types on fields with type Object. Use a more specific type, for example an interface type or a base type. If that is not possible, implement the IJsonCustomMemberTypeProvider interface on the host object to determine the actual type.");
                            }
                            else if (!expt.IsAssignableFrom(type))
                            {
                                var message = (state.PropertyInfo == null ? "object" : "property or field '" + state.PropertyInfo.PropertyName + "'");
                                throw new SecurityException("Can't parse " + message + ". Specified type in $type field (" + type.AssemblyQualifiedName + ") isn't assignable to " + expt.AssemblyQualifiedName);
                            }
                        }

                        // The instance and the metadata switch to the resolved type. Tuple names
                        // declared on that type replace those inherited from the parent.
                        state.CurrentObject = TypeInstantiator.Instantiate(type);
                        state.ObjectInfo = GetObjectInfo(type);

                        if (state.ObjectInfo.TupleNames != null)
                        {
                            state.TupleNames = state.ObjectInfo.TupleNames;
                            state.TupleContext = state.ObjectInfo.TupleContextInfo;
                        }
                    }
                    else
                    {
                        // Without "$type", the declared type is used after the visitor has had its
                        // chance.
                        Type expectedValueType = state.ObjectInfo?.ObjectType;
                        if (HandleObjectVisitorWrapper(visitor, expectedValueType, expectedValueType, reader, currentToken, ref state))
                        {
                            return;
                        }

                        // Object and interface targets need a concrete type. Only IDictionary<,>
                        // and IEnumerable<> or IList<> interfaces are replaced, by Dictionary<,>
                        // and List<>. Any other untyped target without "$type" is rejected.
                        if (state.ObjectInfo == null || state.ObjectInfo.IsUntyped)
                        {
                            var replaced = false;

                            // If dynamic type is interface type, use Dictionary<,> or List<> instead.
                            if (state.ObjectInfo != null)
                            {
                                if (state.ObjectInfo.ObjectType.IsInterface)
                                {
                                    if (state.ObjectInfo.IsDictionary)
                                    {
                                        state.ObjectInfo = GetObjectInfo(typeof(Dictionary<,>).MakeGenericType(state.ObjectInfo.KeyType, state.ObjectInfo.ItemType));
                                        replaced = true;
                                    }
                                    else if (state.ObjectInfo.IsCollection)
                                    {
                                        state.ObjectInfo = GetObjectInfo(typeof(List<>).MakeGenericType(state.ObjectInfo.ItemType));
                                        replaced = true;
                                    }
                                }
                            }

                            if (!replaced)
                            {
                                throw new Exception("Untyped object, expected $type member.");
                            }
                        }

                        state.CurrentObject = TypeInstantiator.Instantiate(state.ObjectInfo.ObjectType);
                    }

                    // Entry frames have no instance, so member tracking, ObjectCreated and
                    // OnDeserializing apply only to real objects.
                    if (!state.IsArrayDictionaryItem)
                    {
                        state.Properties = new HashSet<string>(StringComparer.Ordinal);
                        state.ObjectCreated = true;
                        foreach (var cb in state.ObjectInfo.OnDeserializing)
                        {
                            // Callbacks receive a default StreamingContext, both here and after
                            // deserialization.
                            cb(state.CurrentObject, default);
                        }

                        // For an object-form dictionary, a value frame is pushed at once. The
                        // member name now being processed is read by that frame as the first key.
                        if (state.ObjectInfo.IsDictionary)
                        {
                            var parent = state;
                            state = new JsonParserState();
                            state.Parent = parent;
                            state.ObjectInfo = GetObjectInfo(parent.ObjectInfo.ItemType);

                            TupleContextInfo tupleContext = null;
                            string[] tupleNames = null;
                            if (parent.TupleContext != null)
                            {
                                if (parent.TupleContext.Properties.TryGetValue("Value", out TupleContextInfo childContext))
                                {
                                    tupleContext = childContext;
                                    tupleNames = parent.TupleNames;
                                }
                            }
                            state.TupleContext = tupleContext;
                            state.TupleNames = tupleNames;
                        }
                    }
                }
                else if (!state.ObjectCreated && state.HasStartArray)
                {
                    // Collection creation likewise waits for the token after StartArray, which is
                    // either the first element or the EndArray of an empty array. Arrays are
                    // filled as a List<T> and converted by FinalizeAction when they end.
                    if (state.ObjectInfo.ObjectType.IsArray)
                    {
                        if (HandleArrayVisitorWrapper(visitor, state.ObjectInfo.ObjectType, reader, currentToken, ref state))
                        {
                            return;
                        }

                        // The List<T> matches the type that CreateObjectInfo built the add
                        // delegate and the array conversion for.
                        state.CurrentObject = TypeInstantiator.Instantiate(typeof(List<>).MakeGenericType(state.ObjectInfo.ItemType));
                    }
                    else
                    {
                        if (HandleArrayVisitorWrapper(visitor, state.ObjectInfo?.ObjectType, reader, currentToken, ref state))
                        {
                            return;
                        }

                        // The same interface substitution as for objects, so an IList<T> member
                        // written as a JSON array is built as a List<T>.
                        if (state.ObjectInfo == null || state.ObjectInfo.IsUntyped)
                        {
                            var replaced = false;

                            // If dynamic type is interface type, use Dictionary<,> or List<> instead.
                            if (state.ObjectInfo != null)
                            {
                                if (state.ObjectInfo.ObjectType.IsInterface)
                                {
                                    if (state.ObjectInfo.IsDictionary)
                                    {
                                        state.ObjectInfo = GetObjectInfo(typeof(Dictionary<,>).MakeGenericType(state.ObjectInfo.KeyType, state.ObjectInfo.ItemType));
                                        replaced = true;
                                    }
                                    else if (state.ObjectInfo.IsCollection)
                                    {
                                        state.ObjectInfo = GetObjectInfo(typeof(List<>).MakeGenericType(state.ObjectInfo.ItemType));
                                        replaced = true;
                                    }
                                }
                            }

                            if (!replaced)
                            {
                                throw new Exception("Untyped object, expected $type member.");
                            }
                        }

                        state.CurrentObject = TypeInstantiator.Instantiate(state.ObjectInfo.ObjectType);
                    }

                    state.ObjectCreated = true;
                    foreach (var cb in state.ObjectInfo.OnDeserializing)
                    {
                        cb(state.CurrentObject, default);
                    }

                    // Pass this state to next read
                    var parent = state;
                    // The collection frame becomes the parent, and a new frame stands for the
                    // element about to be read. The current token is then processed on that new
                    // frame.
                    state = new JsonParserState();
                    state.Parent = parent;

                    // A dictionary written as an array gets entry frames, one per {"Key": …,
                    // "Value": …} element, which share the dictionary's tuple context.
                    if (parent.ObjectInfo.IsDictionary)
                    {
                        state.IsArrayDictionaryItem = true;
                        state.ObjectCreated = false;
                        state.TupleNames = parent.TupleNames;
                        state.TupleContext = parent.TupleContext;
                    }
                    else
                    {
                        // Otherwise the element frame gets the element type's metadata and the
                        // collection's "Item" tuple context, unless the element type declares its
                        // own names.
                        state.ObjectInfo = GetObjectInfo(parent.ObjectInfo.ItemType);

                        TupleContextInfo tupleContext = null;
                        string[] tupleNames = null;
                        if (parent.TupleContext != null)
                        {
                            if (parent.TupleContext.Properties.TryGetValue("Item", out TupleContextInfo childContext))
                            {
                                tupleContext = childContext;
                                tupleNames = parent.TupleNames;
                            }
                        }
                        state.TupleContext = tupleContext;
                        state.TupleNames = tupleNames;

                        if (state.ObjectInfo.TupleNames != null)
                        {
                            state.TupleNames = state.ObjectInfo.TupleNames;
                            state.TupleContext = state.ObjectInfo.TupleContextInfo;
                        }

                        // An element type in single-or-multi mode handles the token through its
                        // own wrapping first, and the method returns so the token is not processed
                        // twice.
                        if (state.ObjectInfo.JsonObjectAttribute?.IsSingleOrMultiValue == true)
                        {
                            // Handle in SingleOrMulti mode.
                            HandleTokenWrapper(ref state, reader, currentToken, settings, visitor);
                            return;
                        }
                    }
                }

                if (currentToken == CSJsonReaderTokenType.StartObject || currentToken == CSJsonReaderTokenType.StartArray || CSJsonReader.IsSimpleValue(currentToken))
                {
                    // Raw targets take the whole value at its first token, so HandleTokenInternal
                    // is never reached for them.
                    if (state.ObjectInfo?.IsRaw == true)
                    {
                        // ReadRaw consumes the entire value, so the frame is resolved immediately
                        // and the reader ends on the value's last token.
                        var obj = new CSJsonWriterRawJson(reader.ReadRaw());
                        if (state.Parent == null)
                        {
                            state.CurrentObject = obj;
                            state.IsComplete = true;
                            return;
                        }
                        else if (state.Parent.IsArrayDictionaryItem)
                        {
                            if (string.Equals("Key", state.PropertyInfo.PropertyName, StringComparison.OrdinalIgnoreCase))
                            {
                                state.Parent.DictionaryKey = obj;
                                state.Parent.HasDictionaryKey = true;
                            }
                            else if (string.Equals("Value", state.PropertyInfo.PropertyName, StringComparison.OrdinalIgnoreCase))
                            {
                                state.Parent.DictionaryValue = obj;
                                state.Parent.HasDictionaryValue = true;
                            }
                            else
                            {
                                throw new Exception("Unexpected property name '" + state.PropertyInfo.PropertyName + "' for dictionary item.");
                            }
                            state = state.Parent;
                            return;
                        }
                        else if (state.Parent.ObjectInfo.IsCollection)
                        {
                            // The item frame stays in place for the next raw element, because it
                            // holds no per-item data.
                            state.Parent.ObjectInfo.CollectionAddMethod(state.Parent.CurrentObject, obj);
                            return;
                        }
                        else if (state.Parent.ObjectInfo.IsDictionary)
                        {
                            if (!state.HasDictionaryKey)
                            {
                                throw new Exception("Expected dictionary key");
                            }
                            // The raw value is stored under the key read earlier, and a new value
                            // frame waits for the next key.
                            state.Parent.ObjectInfo.DictionaryAddMethod(state.Parent.CurrentObject, state.DictionaryKey, obj);

                            var parent = state.Parent;

                            state = new JsonParserState();
                            state.Parent = parent;
                            state.ObjectInfo = GetObjectInfo(parent.ObjectInfo.ItemType);

                            TupleContextInfo tupleContext = null;
                            string[] tupleNames = null;
                            if (parent.TupleContext != null)
                            {
                                if (parent.TupleContext.Properties.TryGetValue("Value", out TupleContextInfo childContext))
                                {
                                    tupleContext = childContext;
                                    tupleNames = parent.TupleNames;
                                }
                            }
                            state.TupleContext = tupleContext;
                            state.TupleNames = tupleNames;
                            return;
                        }
                        else
                        {
                            if (!state.IsProperty)
                            {
                                throw new Exception("Expected property state");
                            }

                            state.PropertyInfo.SetValueFunc(state.Parent.CurrentObject, obj);
                            state = state.Parent;
                            return;
                        }
                    }
                }

                // HandleTokenInternal returns false only for a member the type does not declare.
                // That member's value is then skipped so none of its tokens reach the object's
                // frame.
                if (!HandleTokenInternal(ref state, reader, currentToken, settings, visitor))
                {
                    reader.Skip();
                }
            }

            /// <summary>
            /// Async mirror of HandleTokenWrapper. It returns the frame to continue with, because
            /// async methods cannot take ref parameters, and it awaits the member provider,
            /// visitors, raw reads and skips.
            /// </summary>
            private async ValueTask<JsonParserState> HandleTokenWrapperAsync(JsonParserState state, IJsonReader reader, CSJsonReaderTokenType currentToken, CSJsonParserSettings settings, ICSJsonParserVisitor visitor)
            {
                if (state.IsComplete)
                {
                    throw new Exception("More data than expected");
                }

                if (state.IsProperty)
                {
                    if (state.Parent.CurrentObject is IJsonCustomMemberProvider jsonCustomMemberProvider)
                    {
                        int startDepth = reader.Depth;
                        CSJsonReaderTokenType readerToken = reader.TokenType;

                        if (await jsonCustomMemberProvider.ProvideMemberAsync(state.PropertyInfo.PropertyName, reader, settings).NoSync())
                        {
                            int targetDepth = (readerToken == CSJsonReaderTokenType.StartObject || readerToken == CSJsonReaderTokenType.StartArray) ? startDepth - 1 : startDepth;
                            if (reader.Depth != targetDepth || reader.TokenType == CSJsonReaderTokenType.StartObject || reader.TokenType == CSJsonReaderTokenType.StartArray)
                            {
                                throw new InvalidOperationException("Member provider left the reader at an invalid position");
                            }

                            // The provider consumed the value, so the parent frame is returned
                            // instead of the member frame.
                            return state.Parent;
                        }

                        if (reader.Depth != startDepth || reader.TokenType != readerToken)
                        {
                            throw new InvalidOperationException("Member provider left the reader at an invalid position");
                        }
                    }
                }

                if (state.ObjectInfo?.JsonObjectAttribute?.IsSingleOrMultiValue == true || (state.IsProperty && state.PropertyInfo?.IsSingleOrMultiValue == true))
                {
                    // Handle SingleOrMultiValue mode.
                    if (!state.HasStartArray)
                    {
                        // Only handle object mode if not already handling arrays.
                        if (currentToken != CSJsonReaderTokenType.StartArray && currentToken != CSJsonReaderTokenType.EndArray)
                        {
                            if (!state.ObjectInfo.IsCollection)
                            {
                                throw new Exception("Unexpected tag '" + currentToken + "' with IsSingleOrMultiValue mode.");
                            }
                            if (currentToken == CSJsonReaderTokenType.Null && state.ObjectInfo.ItemType.IsValueType && (!state.ObjectInfo.ItemType.IsGenericType || state.ObjectInfo.ItemType.GetGenericTypeDefinition() != typeof(Nullable<>)))
                            {
                                throw new Exception("Json value is null but a non nullable value type was requested.");
                            }
                            // Here the null case and the single-value case share one if/else, and
                            // the resulting frame is returned once after either path.
                            if (currentToken == CSJsonReaderTokenType.Null)
                            {
                                // Handle in SingleOrMulti mode.
                                // Convert it to an empty array.
                                state = await HandleTokenWrapperAsync(state, reader, CSJsonReaderTokenType.StartArray, settings, visitor).NoSync();
                                // We have received no value, this value may not be the first, so end this array.
                                state = await HandleTokenWrapperAsync(state, reader, CSJsonReaderTokenType.EndArray, settings, visitor).NoSync();
                            }
                            else
                            {
                                // Handle in SingleOrMulti mode.
                                // Convert the single value to a 1-element array.
                                state = await HandleTokenWrapperAsync(state, reader, CSJsonReaderTokenType.StartArray, settings, visitor).NoSync();
                                var startingDepth = reader.Depth;
                                var targetDepth = (currentToken == CSJsonReaderTokenType.StartObject || currentToken == CSJsonReaderTokenType.StartArray) ? startingDepth - 1 : startingDepth;
                                state = await HandleTokenWrapperAsync(state, reader, currentToken, settings, visitor).NoSync();

                                if (reader.Depth != targetDepth)
                                {
                                    var readState = new ReadState(this, reader, targetDepth, ref state, settings, visitor);
                                    currentToken = await reader.ReadAsync(readState.ReadAsync).NoSync();
                                    state = readState.state;
                                }

                                state = await HandleTokenWrapperAsync(state, reader, CSJsonReaderTokenType.EndArray, settings, visitor).NoSync();
                            }

                            return state;
                        }
                    }
                }

                // Handle non SingleOrMultiValue mode.
                if (!state.ObjectCreated && state.HasStartObject)
                {
                    if (state.IsArrayDictionaryItem)
                    {
                        var type = typeof(KeyValuePair<,>).MakeGenericType(state.Parent.ObjectInfo.KeyType, state.Parent.ObjectInfo.ItemType);
                        // Tuple results deliver the frame the visitor path ended on, which must
                        // replace the local before the flag is read.
                        var (visitorResult, visitorState) = await HandleObjectVisitorWrapperAsync(visitor, type, type, reader, currentToken, state).NoSync();
                        state = visitorState;
                        if (visitorResult)
                        {
                            return state;
                        }
                        state.ObjectCreated = true;
                    }
                    else if (currentToken == CSJsonReaderTokenType.PropertyName && string.Equals("$type", reader.GetStringValue(), StringComparison.Ordinal))
                    {
                        if (await reader.ReadAsync().NoSync() == CSJsonReaderTokenType.None)
                        {
                            throw new Exception("Expected $type value");
                        }

                        string typeName = reader.GetStringValue();
                        Type type = LoadType(typeName, settings);
                        VerifyDeclaredType(state, type);

                        if (await reader.ReadAsync().NoSync() == CSJsonReaderTokenType.None)
                        {
                            throw new Exception("Expected more data");
                        }
                        currentToken = reader.TokenType;

                        // The visitor sees the resolved "$type" type, while its result is checked
                        // against the declared type, as in the synchronous path.
                        var (visitorResult, visitorState) = await HandleObjectVisitorWrapperAsync(visitor, state.ObjectInfo?.ObjectType, type, reader, currentToken, state).NoSync();
                        state = visitorState;
                        if (visitorResult)
                        {
                            return state;
                        }

                        if (settings.TypeValidation)
                        {
                            var expt = state.ObjectInfo?.ObjectType;
                            if (expt == null)
                            {
                                expt = state.IsProperty ? state.PropertyInfo?.PropertyType : null;
                            }
                            if (expt == null)
                            {
                                var message = (state.PropertyInfo == null ? "object" : "property or field '" + state.PropertyInfo.PropertyName + "'");
                                throw new SecurityException("Can't parse " + message + ". Specified type in $type field (" + type.AssemblyQualifiedName + ") can't be verified because no property type is known");
                            }
                            else if (expt == typeof(object))
                            {
                                var message = (state.PropertyInfo == null ? "object" : "property or field '" + state.PropertyInfo.PropertyName + "'");
                                throw new SecurityException("Can't parse " + message + ". For security reasons, it's not allowed to use custom types on fields with type Object. Use a more specific type, for example an interface type or a base type. If that is not possible, implement the IJsonCustomMemberTypeProvider interface on the host object to determine the actual type.");
                            }
                            else if (!expt.IsAssignableFrom(type))
                            {
                                var message = (state.PropertyInfo == null ? "object" : "property or field '" + state.PropertyInfo.PropertyName + "'");
                                throw new SecurityException("Can't parse " + message + ". Specified type in $type field (" + type.AssemblyQualifiedName + ") isn't assignable to " + expt.AssemblyQualifiedName);
                            }
                        }

                        state.CurrentObject = TypeInstantiator.Instantiate(type);
                        state.ObjectInfo = GetObjectInfo(type);

                        if (state.ObjectInfo.TupleNames != null)
                        {
                            state.TupleNames = state.ObjectInfo.TupleNames;
                            state.TupleContext = state.ObjectInfo.TupleContextInfo;
                        }
                    }
                    else
                    {
                        Type expectedValueType = state.ObjectInfo?.ObjectType;
                        var (visitorResult, visitorState) = await HandleObjectVisitorWrapperAsync(visitor, expectedValueType, expectedValueType, reader, currentToken, state).NoSync();
                        state = visitorState;
                        if (visitorResult)
                        {
                            return state;
                        }

                        if (state.ObjectInfo == null || state.ObjectInfo.IsUntyped)
                        {
                            var replaced = false;

                            // If dynamic type is interface type, use Dictionary<,> or List<> instead.
                            if (state.ObjectInfo != null)
                            {
                                if (state.ObjectInfo.ObjectType.IsInterface)
                                {
                                    if (state.ObjectInfo.IsDictionary)
                                    {
                                        state.ObjectInfo = GetObjectInfo(typeof(Dictionary<,>).MakeGenericType(state.ObjectInfo.KeyType, state.ObjectInfo.ItemType));
                                        replaced = true;
                                    }
                                    else if (state.ObjectInfo.IsCollection)
                                    {
                                        state.ObjectInfo = GetObjectInfo(typeof(List<>).MakeGenericType(state.ObjectInfo.ItemType));
                                        replaced = true;
                                    }
                                }
                            }

                            if (!replaced)
                            {
                                throw new Exception("Untyped object, expected $type member.");
                            }
                        }

                        state.CurrentObject = TypeInstantiator.Instantiate(state.ObjectInfo.ObjectType);
                    }

                    if (!state.IsArrayDictionaryItem)
                    {
                        state.Properties = new HashSet<string>(StringComparer.Ordinal);
                        state.ObjectCreated = true;
                        foreach (var cb in state.ObjectInfo.OnDeserializing)
                        {
                            cb(state.CurrentObject, default);
                        }

                        if (state.ObjectInfo.IsDictionary)
                        {
                            var parent = state;
                            state = new JsonParserState();
                            state.Parent = parent;
                            state.ObjectInfo = GetObjectInfo(parent.ObjectInfo.ItemType);

                            TupleContextInfo tupleContext = null;
                            string[] tupleNames = null;
                            if (parent.TupleContext != null)
                            {
                                if (parent.TupleContext.Properties.TryGetValue("Value", out TupleContextInfo childContext))
                                {
                                    tupleContext = childContext;
                                    tupleNames = parent.TupleNames;
                                }
                            }
                            state.TupleContext = tupleContext;
                            state.TupleNames = tupleNames;
                        }
                    }
                }
                else if (!state.ObjectCreated && state.HasStartArray)
                {
                    if (state.ObjectInfo.ObjectType.IsArray)
                    {
                        // Array targets may be supplied whole by a visitor. Otherwise a List<T> is
                        // created and converted at EndArray.
                        var (visitorResult, visitorState) = await HandleArrayVisitorWrapperAsync(visitor, state.ObjectInfo.ObjectType, reader, currentToken, state).NoSync();
                        state = visitorState;
                        if (visitorResult)
                        {
                            return state;
                        }

                        state.CurrentObject = TypeInstantiator.Instantiate(typeof(List<>).MakeGenericType(state.ObjectInfo.ItemType));
                    }
                    else
                    {
                        var (visitorResult, visitorState) = await HandleArrayVisitorWrapperAsync(visitor, state.ObjectInfo?.ObjectType, reader, currentToken, state).NoSync();
                        state = visitorState;
                        if (visitorResult)
                        {
                            return state;
                        }

                        if (state.ObjectInfo == null || state.ObjectInfo.IsUntyped)
                        {
                            var replaced = false;

                            // If dynamic type is interface type, use Dictionary<,> or List<> instead.
                            if (state.ObjectInfo != null)
                            {
                                if (state.ObjectInfo.ObjectType.IsInterface)
                                {
                                    if (state.ObjectInfo.IsDictionary)
                                    {
                                        state.ObjectInfo = GetObjectInfo(typeof(Dictionary<,>).MakeGenericType(state.ObjectInfo.KeyType, state.ObjectInfo.ItemType));
                                        replaced = true;
                                    }
                                    else if (state.ObjectInfo.IsCollection)
                                    {
                                        state.ObjectInfo = GetObjectInfo(typeof(List<>).MakeGenericType(state.ObjectInfo.ItemType));
                                        replaced = true;
                                    }
                                }
                            }

                            if (!replaced)
                            {
                                throw new Exception("Untyped object, expected $type member.");
                            }
                        }

                        state.CurrentObject = TypeInstantiator.Instantiate(state.ObjectInfo.ObjectType);
                    }

                    state.ObjectCreated = true;
                    foreach (var cb in state.ObjectInfo.OnDeserializing)
                    {
                        cb(state.CurrentObject, default);
                    }

                    // Pass this state to next read
                    var parent = state;
                    state = new JsonParserState();
                    state.Parent = parent;

                    if (parent.ObjectInfo.IsDictionary)
                    {
                        state.IsArrayDictionaryItem = true;
                        state.ObjectCreated = false;
                        state.TupleNames = parent.TupleNames;
                        state.TupleContext = parent.TupleContext;
                    }
                    else
                    {
                        state.ObjectInfo = GetObjectInfo(parent.ObjectInfo.ItemType);

                        TupleContextInfo tupleContext = null;
                        string[] tupleNames = null;
                        if (parent.TupleContext != null)
                        {
                            if (parent.TupleContext.Properties.TryGetValue("Item", out TupleContextInfo childContext))
                            {
                                tupleContext = childContext;
                                tupleNames = parent.TupleNames;
                            }
                        }
                        state.TupleContext = tupleContext;
                        state.TupleNames = tupleNames;

                        if (state.ObjectInfo.TupleNames != null)
                        {
                            state.TupleNames = state.ObjectInfo.TupleNames;
                            state.TupleContext = state.ObjectInfo.TupleContextInfo;
                        }

                        if (state.ObjectInfo.JsonObjectAttribute?.IsSingleOrMultiValue == true)
                        {
                            // Handle in SingleOrMulti mode.
                            return await HandleTokenWrapperAsync(state, reader, currentToken, settings, visitor).NoSync();
                        }
                    }
                }

                if (currentToken == CSJsonReaderTokenType.StartObject || currentToken == CSJsonReaderTokenType.StartArray || CSJsonReader.IsSimpleValue(currentToken))
                {
                    if (state.ObjectInfo?.IsRaw == true)
                    {
                        // The raw text is read asynchronously. The branches below update the
                        // frame, and the single return hands it back.
                        var obj = new CSJsonWriterRawJson(await reader.ReadRawAsync().NoSync());
                        if (state.Parent == null)
                        {
                            state.CurrentObject = obj;
                            state.IsComplete = true;
                        }
                        else if (state.Parent.IsArrayDictionaryItem)
                        {
                            if (string.Equals("Key", state.PropertyInfo.PropertyName, StringComparison.OrdinalIgnoreCase))
                            {
                                state.Parent.DictionaryKey = obj;
                                state.Parent.HasDictionaryKey = true;
                            }
                            else if (string.Equals("Value", state.PropertyInfo.PropertyName, StringComparison.OrdinalIgnoreCase))
                            {
                                state.Parent.DictionaryValue = obj;
                                state.Parent.HasDictionaryValue = true;
                            }
                            else
                            {
                                throw new Exception("Unexpected property name '" + state.PropertyInfo.PropertyName + "' for dictionary item.");
                            }
                            state = state.Parent;
                        }
                        else if (state.Parent.ObjectInfo.IsCollection)
                        {
                            state.Parent.ObjectInfo.CollectionAddMethod(state.Parent.CurrentObject, obj);
                        }
                        else if (state.Parent.ObjectInfo.IsDictionary)
                        {
                            if (!state.HasDictionaryKey)
                            {
                                throw new Exception("Expected dictionary key");
                            }

                            state.Parent.ObjectInfo.DictionaryAddMethod(state.Parent.CurrentObject, state.DictionaryKey, obj);

                            var parent = state.Parent;

                            state = new JsonParserState();
                            state.Parent = parent;
                            state.ObjectInfo = GetObjectInfo(parent.ObjectInfo.ItemType);

                            TupleContextInfo tupleContext = null;
                            string[] tupleNames = null;
                            if (parent.TupleContext != null)
                            {
                                if (parent.TupleContext.Properties.TryGetValue("Value", out TupleContextInfo childContext))
                                {
                                    tupleContext = childContext;
                                    tupleNames = parent.TupleNames;
                                }
                            }
                            state.TupleContext = tupleContext;
                            state.TupleNames = tupleNames;
                        }
                        else
                        {
                            if (!state.IsProperty)
                            {
                                throw new Exception("Expected property state");
                            }

                            state.PropertyInfo.SetValueFunc(state.Parent.CurrentObject, obj);
                            state = state.Parent;
                        }
                        return state;
                    }
                }

                if (!HandleTokenInternal(ref state, reader, currentToken, settings, visitor))
                {
                    // The unknown member's value is skipped asynchronously before the unchanged
                    // object frame is returned.
                    await reader.SkipAsync().NoSync();
                }

                return state;
            }

            /// <summary>
            /// Structural step for one token on the current frame. Opening tags set flags, member
            /// names push member or key frames, simple values are converted and stored, and closing
            /// tags finish a frame and attach its value to the parent. It returns false only when a
            /// member name is not declared on the type.
            /// </summary>
            private bool HandleTokenInternal(ref JsonParserState state, IJsonReader reader, CSJsonReaderTokenType currentToken, CSJsonParserSettings settings, ICSJsonParserVisitor visitor)
            {
                if (currentToken == CSJsonReaderTokenType.StartObject)
                {
                    // A second StartObject on the same frame means an object appeared where a
                    // member name was expected.
                    if (state.HasStartObject)
                    {
                        throw new Exception("Unexpected start object tag");
                    }
                    state.HasStartObject = true;
                }
                else if (currentToken == CSJsonReaderTokenType.StartArray)
                {
                    // A dictionary may also be written as an array of Key/Value objects; that form
                    // is marked here. Other non-collection types reject arrays.
                    if (state.ObjectInfo.IsDictionary)
                    {
                        state.IsArrayDictionary = true;
                    }
                    else if (!state.ObjectInfo.IsCollection)
                    {
                        throw new Exception("Unexpected array tag");
                    }

                    if (state.HasStartArray)
                    {
                        throw new Exception("Unexpected array tag");
                    }
                    state.HasStartArray = true;
                }
                else if (currentToken == CSJsonReaderTokenType.EndArray)
                {
                    // EndArray is received by the pending item frame, which must still be empty.
                    // The collection frame above it is the one being closed.
                    if (state.HasStartObject || state.HasStartArray)
                    {
                        throw new Exception("Unexpected end array tag");
                    }

                    // Pop to the collection, run its OnDeserialized callbacks and mark it complete
                    // before handing on its value.
                    state = state.Parent;

                    foreach (var cb in state.ObjectInfo.OnDeserialized)
                    {
                        cb(state.CurrentObject, default);
                    }
                    state.IsComplete = true;

                    if (state.Parent != null)
                    {
                        // FinalizeAction turns the filled list into the declared array, so
                        // List<int> {1, 2} becomes int[] {1, 2} before it is stored.
                        var realValue = state.ObjectInfo.FinalizeAction == null ? state.CurrentObject : state.ObjectInfo.FinalizeAction(state.CurrentObject);

                        if (state.Parent.IsArrayDictionaryItem)
                        {
                            if (string.Equals("Key", state.PropertyInfo.PropertyName, StringComparison.OrdinalIgnoreCase))
                            {
                                state.Parent.DictionaryKey = realValue;
                                state.Parent.HasDictionaryKey = true;
                            }
                            else if (string.Equals("Value", state.PropertyInfo.PropertyName, StringComparison.OrdinalIgnoreCase))
                            {
                                state.Parent.DictionaryValue = realValue;
                                state.Parent.HasDictionaryValue = true;
                            }
                            else
                            {
                                throw new Exception("Unexpected property name '" + state.PropertyInfo.PropertyName + "' for dictionary item.");
                            }
                            state = state.Parent;
                        }
                        else if (state.Parent.ObjectInfo.IsCollection)
                        {
                            // A collection of collections: the inner one is added, and a fresh
                            // item frame waits for the next inner array.
                            if (!state.Parent.HasStartArray)
                            {
                                throw new Exception("Expected array tag");
                            }

                            state.Parent.ObjectInfo.CollectionAddMethod(state.Parent.CurrentObject, realValue);

                            var parent = state.Parent;
                            var previous = state;

                            // Next object in collection.
                            state = new JsonParserState();
                            state.Parent = parent;
                            state.ObjectInfo = GetObjectInfo(parent.ObjectInfo.ItemType);

                            TupleContextInfo tupleContext = null;
                            string[] tupleNames = null;
                            if (parent.TupleContext != null && parent.TupleContext.Properties.TryGetValue("Item", out TupleContextInfo childContext))
                            {
                                tupleContext = childContext;
                                tupleNames = previous.TupleNames;
                            }
                            state.TupleContext = tupleContext;
                            state.TupleNames = tupleNames;

                            if (state.ObjectInfo.TupleNames != null)
                            {
                                state.TupleNames = state.ObjectInfo.TupleNames;
                                state.TupleContext = state.ObjectInfo.TupleContextInfo;
                            }
                        }
                        else if (state.Parent.ObjectInfo.IsDictionary)
                        {
                            // An array used as a dictionary value needs the key read from the
                            // member name before it.
                            if (!state.HasDictionaryKey)
                            {
                                throw new Exception("Expected dictionary key");
                            }

                            state.Parent.ObjectInfo.DictionaryAddMethod(state.Parent.CurrentObject, state.DictionaryKey, realValue);

                            var parent = state.Parent;

                            // Next object in dictionary.
                            state = new JsonParserState();
                            state.Parent = parent;
                            state.ObjectInfo = GetObjectInfo(parent.ObjectInfo.ItemType);

                            TupleContextInfo tupleContext = null;
                            string[] tupleNames = null;
                            if (parent.TupleContext != null && parent.TupleContext.Properties.TryGetValue("Value", out TupleContextInfo childContext))
                            {
                                tupleContext = childContext;
                                tupleNames = parent.TupleNames;
                            }
                            state.TupleContext = tupleContext;
                            state.TupleNames = tupleNames;
                        }
                        else
                        {
                            if (!state.IsProperty)
                            {
                                throw new Exception("Expected property state");
                            }

                            state.PropertyInfo.SetValueFunc(state.Parent.CurrentObject, realValue);
                            state = state.Parent;
                        }
                    }
                    else if (state.ObjectInfo.FinalizeAction != null)
                    {
                        // At the root, the converted value replaces CurrentObject, so Parse
                        // returns the declared array or tuple type instead of the placeholder.
                        state.CurrentObject = state.ObjectInfo.FinalizeAction(state.CurrentObject);
                    }
                }
                else if (currentToken == CSJsonReaderTokenType.PropertyName)
                {
                    // A frame without StartObject is a pending dictionary value frame, whose
                    // member name is its key.
                    if (!state.HasStartObject)
                    {
                        // A missing StartObject is only allowed for dictionary items.
                        if (state.Parent?.ObjectInfo.IsDictionary == false)
                        {
                            throw new Exception("Unexpected property name tag");
                        }
                    }

                    string propertyName = reader.GetStringValue();
                    // Inside an array-form entry only Key and Value are accepted, in any letter
                    // case. They are normalized to those spellings because the later checks
                    // compare against them.
                    if (state.Parent != null && state.Parent.IsArrayDictionary)
                    {
                        Type expectedValueType;
                        if (string.Equals("Key", propertyName, StringComparison.OrdinalIgnoreCase))
                        {
                            expectedValueType = state.Parent.ObjectInfo.KeyType;
                            propertyName = "Key";
                        }
                        else if (string.Equals("Value", propertyName, StringComparison.OrdinalIgnoreCase))
                        {
                            expectedValueType = state.Parent.ObjectInfo.ItemType;
                            propertyName = "Value";
                        }
                        else
                        {
                            throw new Exception("Unexpected property name '" + propertyName + "' for dictionary item.");
                        }

                        // The entry's tuple context is followed into its Key or Value branch so
                        // that tuple-typed keys or values keep their names.
                        TupleContextInfo tupleContext = null;
                        string[] tupleNames = null;
                        if (state.TupleContext != null && state.TupleContext.Properties.TryGetValue(propertyName, out TupleContextInfo childContext))
                        {
                            tupleContext = childContext;
                            tupleNames = state.TupleNames;
                        }
                        state = new JsonParserState
                        {
                            TupleNames = tupleNames,
                            TupleContext = tupleContext,
                            Parent = state,
                            PropertyInfo = new JsonPropertyInfo()
                            {
                                PropertyName = propertyName,
                                PropertyType = expectedValueType,
                            },
                            ObjectInfo = GetObjectInfo(expectedValueType),
                        };
                        if (state.ObjectInfo.TupleNames != null)
                        {
                            state.TupleNames = state.ObjectInfo.TupleNames;
                            state.TupleContext = state.ObjectInfo.TupleContextInfo;
                        }
                    }
                    else if (state.Parent != null && state.Parent.ObjectInfo != null && state.Parent.ObjectInfo.IsDictionary && !state.HasStartObject)
                    {
                        // Key of a dictionary (no item value yet).
                        if (state.HasDictionaryKey)
                        {
                            throw new Exception("Unexpected property name tag");
                        }
                        // Enum keys are parsed from the name with CommonUtility.TryParseEnum and
                        // rejected if that fails. Other key types receive the name string as it
                        // is.
                        if (state.Parent.ObjectInfo.KeyIsEnum)
                        {
                            if (CommonUtility.TryParseEnum(state.Parent.ObjectInfo.KeyType, propertyName, true, out Enum enumValue))
                            {
                                state.DictionaryKey = enumValue;
                            }
                            else
                            {
                                throw new Exception("Invalid value '" + propertyName + "' for enum '" + state.Parent.ObjectInfo.KeyType.GetTypeName() + "'.");
                            }
                        }
                        else
                        {
                            state.DictionaryKey = propertyName;
                        }
                        state.HasDictionaryKey = true;
                    }
                    else
                    {
                        // Tuple member names are mapped back to ItemN. With names ["count",
                        // "name"] and TupleNames {Item1→0, Item2→1}, the JSON member "name"
                        // becomes "Item2". The comparison is ordinal and case-sensitive, and empty
                        // name slots are skipped.
                        if (settings.EnableTupleNames && state.TupleContext != null)
                        {
                            foreach (var kv in state.TupleContext.TupleNames)
                            {
                                if (state.TupleNames[kv.Value] == null)
                                {
                                    continue;
                                }
                                if (string.Equals(state.TupleNames[kv.Value], propertyName))
                                {
                                    propertyName = kv.Key;
                                    break;
                                }
                            }
                        }

                        if (state.Properties.Contains(propertyName))
                        {
                            // A member that occurs more than once is logged; the last value wins.
                            CSJsonEncoding.DuplicatePropertyEvent.Log(propertyName, state.ObjectInfo.ObjectType.GetTypeName());
                        }
                        else
                        {
                            state.Properties.Add(propertyName);
                        }

                        // An unknown member is logged and reported with false so the caller skips
                        // its value. It is still recorded in Properties first.
                        if (!state.ObjectInfo.Properties.TryGetValue(propertyName, out JsonPropertyInfo info))
                        {
                            CSJsonEncoding.ExtraPropertyEvent.Log(propertyName, state.ObjectInfo.ObjectType.GetTypeName());
                            return false;
                        }

                        TupleContextInfo tupleContext = null;
                        string[] tupleNames = null;
                        // The child tuple context is found under the CLR member name, since
                        // TupleContextInfo is built from declared members.
                        if (state.TupleContext != null && state.TupleContext.Properties.TryGetValue(info.OriginalPropertyName, out TupleContextInfo childContext))
                        {
                            tupleContext = childContext;
                            tupleNames = state.TupleNames;
                        }
                        state = new JsonParserState
                        {
                            TupleNames = tupleNames,
                            TupleContext = tupleContext,
                            Parent = state,
                            PropertyInfo = info,
                        };
                        // For untyped members the host object may name the concrete type. If it
                        // returns null, ObjectInfo stays null and the value must then carry
                        // "$type" or be a JSON null.
                        if (info.IsUntyped && state.Parent.CurrentObject is IJsonCustomMemberTypeProvider)
                        {
                            var type = ((IJsonCustomMemberTypeProvider)state.Parent.CurrentObject).ProvideMemberType(propertyName);
                            if (type != null)
                            {
                                state.ObjectInfo = GetObjectInfo(type);
                                if (state.ObjectInfo.TupleNames != null)
                                {
                                    state.TupleNames = state.ObjectInfo.TupleNames;
                                    state.TupleContext = state.ObjectInfo.TupleContextInfo;
                                }
                            }
                        }
                        else
                        {
                            state.ObjectInfo = GetObjectInfo(info.PropertyType);

                            if (state.ObjectInfo.TupleNames != null)
                            {
                                state.TupleNames = state.ObjectInfo.TupleNames;
                                state.TupleContext = state.ObjectInfo.TupleContextInfo;
                            }
                        }

                        // Tuple names declared on the member override those from the member's type
                        // and those passed down from the parent.
                        if (info.TupleNames != null)
                        {
                            if (state.ObjectInfo == null)
                            {
                                throw new NotSupportedException("TupleNames without ObjectInfo for '" + info.PropertyName + "'");
                            }
                            state.TupleNames = info.TupleNames;
                            state.TupleContext = state.ObjectInfo.TupleContextInfo;
                        }
                    }
                }
                else if (CSJsonReader.IsSimpleValue(currentToken))
                {
                    if (state.Parent == null)
                    {
                        // A simple root value is converted by its declared type and finishes the
                        // parse.
                        state.CurrentObject = GetValue(reader, currentToken, state.ObjectInfo.ObjectType);
                        state.IsComplete = true;
                    }
                    else if (state.Parent.IsArrayDictionaryItem)
                    {
                        if (string.Equals("Key", state.PropertyInfo.PropertyName, StringComparison.OrdinalIgnoreCase))
                        {
                            // Key and Value of an array-form entry are converted by the types
                            // recorded when the Key or Value name was read.
                            state.Parent.DictionaryKey = GetValue(reader, currentToken, state.PropertyInfo.PropertyType);
                            state.Parent.HasDictionaryKey = true;
                        }
                        else if (string.Equals("Value", state.PropertyInfo.PropertyName, StringComparison.OrdinalIgnoreCase))
                        {
                            state.Parent.DictionaryValue = GetValue(reader, currentToken, state.PropertyInfo.PropertyType);
                            state.Parent.HasDictionaryValue = true;
                        }
                        else
                        {
                            throw new Exception("Unexpected property name '" + state.PropertyInfo.PropertyName + "' for dictionary item.");
                        }
                        state = state.Parent;
                    }
                    else if (state.Parent.ObjectInfo.IsCollection)
                    {
                        // Simple items are added without replacing the item frame, which is reused
                        // for the next element. Arrays of numbers therefore use one frame
                        // throughout.
                        if (!state.Parent.HasStartArray)
                        {
                            throw new Exception("Expected array tag");
                        }

                        state.Parent.ObjectInfo.CollectionAddMethod(state.Parent.CurrentObject, GetValue(reader, currentToken, state.ObjectInfo.ObjectType));
                    }
                    else if (state.Parent.ObjectInfo.IsDictionary)
                    {
                        // A simple dictionary value needs the dictionary's opening tag and a key
                        // from the preceding member name. Afterwards a new value frame waits for
                        // the next key.
                        if (!state.Parent.HasStartObject)
                        {
                            throw new Exception("Expected object tag");
                        }
                        if (!state.HasDictionaryKey)
                        {
                            throw new Exception("Expected dictionary key");
                        }

                        state.Parent.ObjectInfo.DictionaryAddMethod(state.Parent.CurrentObject, state.DictionaryKey, GetValue(reader, currentToken, state.ObjectInfo.ObjectType));

                        var parent = state.Parent;

                        // Next value in dictionary.
                        state = new JsonParserState();
                        state.Parent = parent;
                        state.ObjectInfo = GetObjectInfo(parent.ObjectInfo.ItemType);

                        TupleContextInfo tupleContext = null;
                        string[] tupleNames = null;
                        if (parent.TupleContext != null && parent.TupleContext.Properties.TryGetValue("Value", out TupleContextInfo childContext))
                        {
                            tupleContext = childContext;
                            tupleNames = parent.TupleNames;
                        }
                        state.TupleContext = tupleContext;
                        state.TupleNames = tupleNames;
                    }
                    else
                    {
                        if (!state.IsProperty)
                        {
                            throw new Exception("Expected property state");
                        }

                        // ObjectInfo can be null for an untyped member whose type provider
                        // returned null. GetValue then accepts only a JSON null.
                        state.PropertyInfo.SetValueFunc(state.Parent.CurrentObject, GetValue(reader, currentToken, state.ObjectInfo?.ObjectType));
                        state = state.Parent;
                    }
                }
                else if (currentToken == CSJsonReaderTokenType.EndObject)
                {
                    // An array-form entry is complete only with both Key and Value. The pair is
                    // added and a fresh entry frame waits for the next element or the EndArray.
                    if (state.IsArrayDictionaryItem)
                    {
                        if (state.HasDictionaryKey && state.HasDictionaryValue)
                        {
                            state.IsComplete = true;

                            state.Parent.ObjectInfo.DictionaryAddMethod(state.Parent.CurrentObject, state.DictionaryKey, state.DictionaryValue);

                            var parent = state.Parent;

                            // Next object in dictionary.
                            state = new JsonParserState();
                            state.Parent = parent;
                            state.IsArrayDictionaryItem = true;
                            state.ObjectCreated = false;
                            state.TupleNames = parent.TupleNames;
                            state.TupleContext = parent.TupleContext;
                        }
                        else
                        {
                            throw new Exception("Incomplete dictionary item");
                        }
                    }
                    else
                    {
                        // EndObject on a pending dictionary value frame closes the dictionary
                        // itself. A key read without a following value is an error.
                        if (state.Parent?.ObjectInfo?.IsDictionary == true && !state.HasStartObject)
                        {
                            // End of dictionary, no more items.
                            if (state.HasDictionaryKey)
                            {
                                throw new Exception("Unexpected end object");
                            }

                            state = state.Parent;
                        }

                        // Validate required properties are set.
                        foreach (var info in state.ObjectInfo.Properties)
                        {
                            // Names are compared by JSON name against the set recorded for this
                            // object. Dictionaries declare no members, so nothing is checked for
                            // them.
                            var propertyName = info.Value.PropertyName;
                            if (info.Value.Required)
                            {
                                if (!state.Properties.Contains(propertyName))
                                {
                                    throw new Exception("Missing required property '" + propertyName + "' on object '" + state.ObjectInfo.ObjectType.GetTypeName() + "'.");
                                }
                            }
                            else if (info.Value.Required == false && info.Value.EmitDefaultValue == true)
                            {
                                // Log missing non required properties while deserializing.
                                if (state.ObjectInfo.JsonObjectAttribute?.DisableMissingOptionalMemberLogMessage != true && !state.Properties.Contains(propertyName))
                                {
                                    CSJsonEncoding.MissingNonRequiredPropertyEvent.Log(propertyName, state.ObjectInfo.ObjectType.GetTypeName());
                                }
                            }
                        }
                        // OnDeserialized runs after validation and before the value is finalized
                        // and handed to the parent.
                        foreach (var cb in state.ObjectInfo.OnDeserialized)
                        {
                            cb(state.CurrentObject, default);
                        }
                        state.IsComplete = true;

                        if (state.Parent != null)
                        {
                            if (state.Parent.IsArrayDictionaryItem)
                            {
                                // FinalizeAction turns a tuple placeholder into the declared tuple
                                // before it is stored as Key or Value.
                                var realValue = state.ObjectInfo.FinalizeAction == null ? state.CurrentObject : state.ObjectInfo.FinalizeAction(state.CurrentObject);
                                if (string.Equals("Key", state.PropertyInfo.PropertyName, StringComparison.OrdinalIgnoreCase))
                                {
                                    state.Parent.DictionaryKey = realValue;
                                    state.Parent.HasDictionaryKey = true;
                                }
                                else if (string.Equals("Value", state.PropertyInfo.PropertyName, StringComparison.OrdinalIgnoreCase))
                                {
                                    state.Parent.DictionaryValue = realValue;
                                    state.Parent.HasDictionaryValue = true;
                                }
                                else
                                {
                                    throw new Exception("Unexpected property name '" + state.PropertyInfo.PropertyName + "' for dictionary item.");
                                }
                                state = state.Parent;
                            }
                            else if (state.Parent.ObjectInfo.IsCollection)
                            {
                                // An object inside a collection requires the collection's
                                // StartArray. A new item frame then waits for the next element.
                                if (!state.Parent.HasStartArray)
                                {
                                    throw new Exception("Expected array tag");
                                }

                                var realValue = state.ObjectInfo.FinalizeAction == null ? state.CurrentObject : state.ObjectInfo.FinalizeAction(state.CurrentObject);

                                state.Parent.ObjectInfo.CollectionAddMethod(state.Parent.CurrentObject, realValue);

                                var parent = state.Parent;
                                var previous = state;

                                // Next object in collection.
                                state = new JsonParserState();
                                state.Parent = parent;
                                state.ObjectInfo = GetObjectInfo(parent.ObjectInfo.ItemType);

                                TupleContextInfo tupleContext = null;
                                string[] tupleNames = null;
                                if (parent.TupleContext != null && parent.TupleContext.Properties.TryGetValue("Item", out TupleContextInfo childContext))
                                {
                                    tupleContext = childContext;
                                    tupleNames = previous.TupleNames;
                                }
                                state.TupleContext = tupleContext;
                                state.TupleNames = tupleNames;

                                if (state.ObjectInfo.TupleNames != null)
                                {
                                    state.TupleNames = state.ObjectInfo.TupleNames;
                                    state.TupleContext = state.ObjectInfo.TupleContextInfo;
                                }
                            }
                            else if (state.Parent.ObjectInfo.IsDictionary)
                            {
                                var realValue = state.ObjectInfo.FinalizeAction == null ? state.CurrentObject : state.ObjectInfo.FinalizeAction(state.CurrentObject);

                                // The finished object is added under the key held on its own
                                // frame, read from the preceding member name.
                                state.Parent.ObjectInfo.DictionaryAddMethod(state.Parent.CurrentObject, state.DictionaryKey, realValue);

                                var parent = state.Parent;

                                // Next object in dictionary.
                                state = new JsonParserState();
                                state.Parent = parent;
                                state.ObjectInfo = GetObjectInfo(parent.ObjectInfo.ItemType);

                                TupleContextInfo tupleContext = null;
                                string[] tupleNames = null;
                                if (parent.TupleContext != null && parent.TupleContext.Properties.TryGetValue("Value", out TupleContextInfo childContext))
                                {
                                    tupleContext = childContext;
                                    tupleNames = parent.TupleNames;
                                }
                                state.TupleContext = tupleContext;
                                state.TupleNames = tupleNames;
                            }
                            else
                            {
                                // For a member value, the placeholder conversion happens here, so
                                // setters of tuple-typed members receive the real tuple.
                                var realValue = state.ObjectInfo.FinalizeAction == null ? state.CurrentObject : state.ObjectInfo.FinalizeAction(state.CurrentObject);

                                state.PropertyInfo.SetValueFunc(state.Parent.CurrentObject, realValue);
                                state = state.Parent;
                            }
                        }
                        else if (state.ObjectInfo.FinalizeAction != null)
                        {
                            // At the root, the converted value replaces CurrentObject, so a tuple
                            // root is returned as its declared type.
                            state.CurrentObject = state.ObjectInfo.FinalizeAction(state.CurrentObject);
                        }
                    }
                }
                else
                {
                    // Any other token type reaching a frame is rejected.
                    throw new Exception();
                }

                return true;
            }

            #endregion

            #region Parse helpers

            /// <summary>
            /// Converts the current simple token to expectedValueType by calling the reader's
            /// matching typed getter. Nullable&lt;T&gt; is unwrapped first, and JSON null is
            /// accepted only for reference types and nullable value types.
            /// </summary>
            private object GetValue(IJsonReader reader, CSJsonReaderTokenType tokenType, Type expectedValueType)
            {
                // A member name read for a string target returns the name text directly.
                if (tokenType == CSJsonReaderTokenType.PropertyName && expectedValueType == typeof(string))
                {
                    return reader.GetStringValue();
                }
                // JSON null with no known type yields null rather than an error. Other tokens with
                // no type fail below.
                if (tokenType == CSJsonReaderTokenType.Null && expectedValueType == null)
                {
                    return null;
                }
                if (!CSJsonReader.IsSimpleValue(tokenType))
                {
                    throw new InvalidOperationException("Reader is not positioned at a value node.");
                }
                if (expectedValueType == null)
                {
                    throw new ArgumentNullException(nameof(expectedValueType));
                }

                var expectedValueTypeInfo = expectedValueType.GetTypeInfo();

                // Reference types and void accept null. The Nullable<T> check below adds nullable
                // value types.
                bool nullable = !expectedValueTypeInfo.IsValueType || expectedValueType == typeof(void);

                if (expectedValueTypeInfo.IsGenericType)
                {
                    if (expectedValueType.GetGenericTypeDefinition() == typeof(Nullable<>))
                    {
                        // int? becomes int for choosing the getter, and nullable is set so a JSON
                        // null is accepted.
                        nullable = true;
                        expectedValueType = expectedValueType.GenericTypeArguments[0];
                        expectedValueTypeInfo = expectedValueType.GetTypeInfo();
                    }
                }

                if (tokenType == CSJsonReaderTokenType.Null)
                {
                    if (!nullable)
                    {
                        throw new Exception("Json value is null but a non nullable value type was requested.");
                    }
                    return null;
                }

                if (expectedValueType == typeof(int))
                {
                    return reader.GetInt32Value();
                }
                else if (expectedValueType == typeof(uint))
                {
                    return reader.GetUInt32Value();
                }
                else if (expectedValueType == typeof(byte))
                {
                    // byte has no getter of its own and is narrowed from the Int32 value.
                    return (byte)reader.GetInt32Value();
                }
                else if (expectedValueType == typeof(long))
                {
                    return reader.GetInt64Value();
                }
                else if (expectedValueType == typeof(ulong))
                {
                    return reader.GetUInt64Value();
                }
                else if (expectedValueType == typeof(float))
                {
                    return reader.GetSingleValue();
                }
                else if (expectedValueType == typeof(double))
                {
                    return reader.GetDoubleValue();
                }
                else if (expectedValueType == typeof(decimal))
                {
                    return reader.GetDecimalValue();
                }
                else if (expectedValueType == typeof(string))
                {
                    return reader.GetStringValue();
                }
                else if (expectedValueType == typeof(bool))
                {
                    return reader.GetBooleanValue();
                }
                else if (expectedValueType == typeof(DateTime))
                {
                    return reader.GetDateTimeValue();
                }
                else if (expectedValueType == typeof(TimeSpan))
                {
                    return reader.GetTimeSpanValue();
                }
                else if (expectedValueType == typeof(Uri))
                {
                    return reader.GetUriValue();
                }
                else if (expectedValueType == typeof(Guid))
                {
                    return reader.GetGuidValue();
                }
                else if (expectedValueType == typeof(byte[]))
                {
                    // byte[] comes through the reader's Base64 getter rather than as an array of
                    // numbers.
                    return reader.GetBase64Value();
                }
                else if (expectedValueTypeInfo.IsEnum)
                {
                    return reader.GetEnumValue(expectedValueTypeInfo);
                }
                else
                {
                    // Other types reach this point only with non-null tokens and are not
                    // supported. This includes object, so an untyped member cannot hold a bare
                    // number or string.
                    throw new NotSupportedException("Requested value type '" + expectedValueType.GetTypeName() + "' is not supported.");
                }
            }

            /// <summary>
            /// Runs before the visitor and regardless of TypeValidation. It rejects a "$type" that
            /// cannot be assigned to the declared type, but lets object and unknown declared types
            /// through.
            /// </summary>
            private static void VerifyDeclaredType(JsonParserState state, Type type)
            {
                var expt = state.ObjectInfo?.ObjectType;
                if (expt == null)
                {
                    expt = state.IsProperty ? state.PropertyInfo?.PropertyType : null;
                }
                if (expt != null && expt != typeof(object) && !expt.IsAssignableFrom(type))
                {
                    var message = (state.PropertyInfo == null ? "object" : "property or field '" + state.PropertyInfo.PropertyName + "'");
                    throw new SecurityException("Can't parse " + message + ". Specified type in $type field (" + type.AssemblyQualifiedName + ") isn't assignable to " + expt.AssemblyQualifiedName);
                }
            }

            /// <summary>
            /// Double-checked lookup: a lock-free read first, then a second read under the lock
            /// before building. New metadata is added by copying the dictionary, adding the entry
            /// and switching the field to the copy after CommonUtility.MemoryBarrier, so the copy
            /// is complete before it is published.
            /// </summary>
            private static JsonObjectInfo GetObjectInfo(Type t)
            {
                // Get object info from cache (if available)
                if (!ObjectInfoCache.TryGetValue(t, out JsonObjectInfo result))
                {
                    lock (_globalLock)
                    {
                        // Could have been added by now.
                        if (!ObjectInfoCache.TryGetValue(t, out result))
                        {
                            // If building throws for an unsupported type, nothing is cached, and
                            // the next request for that type tries again.
                            result = CreateObjectInfo(t);

                            // Add to cache for next time.
                            var newCache = new Dictionary<Type, JsonObjectInfo>();
                            foreach (var kv in ObjectInfoCache)
                            {
                                newCache.Add(kv.Key, kv.Value);
                            }
                            newCache.Add(t, result);
                            CommonUtility.MemoryBarrier();
                            ObjectInfoCache = newCache;
                        }
                    }
                }
                return result;
            }

            /// <summary>
            /// Compiles a delegate that casts the boxed instance to the declaring type and calls
            /// the callback with the StreamingContext. It is built once per type and reused from
            /// the cache.
            /// </summary>
            private static Action<object, StreamingContext> CreateCallbackAction(MethodInfo mi)
            {
                var parameter = Expression.Parameter(typeof(object), "p1");
                var convert = Expression.Convert(parameter, mi.DeclaringType);
                var arg2 = Expression.Parameter(typeof(StreamingContext), "p2");
                return Expression.Lambda<Action<object, StreamingContext>>(Expression.Call(convert, mi, arg2), parameter, arg2).Compile();
            }

            /// <summary>
            /// Builds the metadata for one type in stages. Simple types, untyped object and
            /// interface targets, and raw JSON return early. Other types need a DataContract, a
            /// collection or dictionary shape, a tuple shape or CSJsonObjectAttribute. Members and
            /// serialization callbacks are then collected from the base-most type down to the type
            /// itself.
            /// </summary>
            private static JsonObjectInfo CreateObjectInfo(Type rootType)
            {
                var rootTypeInfo = rootType.GetTypeInfo();

                List<Tuple<Type, TypeInfo>> types = new List<Tuple<Type, TypeInfo>>();
                var tempType = rootTypeInfo;
                types.Add(new Tuple<Type, TypeInfo>(rootType, rootTypeInfo));
                // The chain reaches System.Object, so attributed members and callbacks declared on
                // any base class are found.
                while (tempType.BaseType != null)
                {
                    var parentType = tempType.BaseType.GetTypeInfo();
                    types.Add(new Tuple<Type, TypeInfo>(tempType.BaseType, parentType));
                    tempType = parentType;
                }

                var result = new JsonObjectInfo();
                result.ObjectType = rootType;

                // A TupleElementNamesAttribute placed directly on the type supplies root tuple
                // names. A null TransformNames list is rejected.
                var tten = rootType.GetCustomAttribute<TupleElementNamesAttribute>(false);
                if (tten != null)
                {
                    if (tten.TransformNames == null)
                    {
                        throw new Exception("ten.TransformNames == null");
                    }
                    result.TupleNames = tten.TransformNames.ToArray();
                }

                result.ObjectTypeInfo = rootTypeInfo;
                result.JsonObjectAttribute = rootTypeInfo.GetCustomAttribute<CSJsonObjectAttribute>();

                // Simple types get no members. Arrays become collections filled through a List<T>.
                if (IsSimpleType(rootType, rootTypeInfo))
                {
                    // Arrays are read into a List<> and converted to an array when complete.
                    if (rootType.IsArray)
                    {
                        result.IsCollection = true;
                        var itemType = rootType.GetElementType();
                        var actualType = typeof(List<>).MakeGenericType(itemType);
                        result.ItemType = itemType;
                        // The add delegate targets List<T>, and FinalizeAction converts it to T[],
                        // matching the List created when the array's first token arrives.
                        result.CollectionAddMethod = ReflectionUtility.CreateCollectionAdd<object, object>(actualType, itemType);
                        result.FinalizeAction = ReflectionUtility.CreateToArray<object, object>(actualType);
                    }
                    return result;
                }
                else if (rootType == typeof(object) || rootTypeInfo.IsInterface)
                {
                    // object and interface targets are untyped. Generic IDictionary<,>,
                    // IEnumerable<> and IList<> still record their key and item types so
                    // HandleTokenWrapper can substitute Dictionary<,> or List<>. No add delegates
                    // are made here; the substitute's own metadata supplies them.
                    result.IsUntyped = true;
                    result.IsDictionary = rootType.IsGenericType && rootType.GetGenericTypeDefinition() == typeof(IDictionary<,>);
                    if (result.IsDictionary)
                    {
                        result.KeyType = rootType.GenericTypeArguments[0];
                        if (result.KeyType.GetTypeInfo().IsEnum)
                        {
                            result.KeyIsEnum = true;
                        }
                        result.ItemType = rootType.GenericTypeArguments[1];
                    }
                    else
                    {
                        result.IsCollection = rootType.IsGenericType && (rootType.GetGenericTypeDefinition() == typeof(IEnumerable<>) || rootType.GetGenericTypeDefinition() == typeof(IList<>));
                        if (result.IsCollection)
                        {
                            result.ItemType = rootType.GenericTypeArguments[0];
                        }
                    }
                    return result;
                }
                else if (rootType == typeof(CSJsonWriterRawJson))
                {
                    // CSJsonWriterRawJson receives the raw text, so no member or collection
                    // handling is built for it.
                    result.IsRaw = true;
                    return result;
                }

                // Tuple contexts are computed for every remaining type, including DataContract
                // classes whose members are generic or tuple-typed.
                result.TupleContextInfo = CreateTupleContextInfo(rootType, out int tupleNameCount);
                result.TupleNameCount = tupleNameCount;

                // A DataContract type is read as an object with members even if it also implements
                // IEnumerable or IDictionary.
                result.IsObject = rootTypeInfo.GetCustomAttribute<DataContractAttribute>() != null;
                if (!result.IsObject)
                {
                    var attr = rootTypeInfo.GetCustomAttribute<CollectionDataContractAttribute>();
                    // Either dictionary interface marks a dictionary. Implementations of only the
                    // non-generic IDictionary get object keys and values.
                    result.IsDictionary = rootType.HasInterface(typeof(IDictionary)) || rootType.HasInterface(typeof(IDictionary<,>));
                    if (result.IsDictionary)
                    {
                        var dictType = rootType.GetInterfaceType(typeof(IDictionary<,>));
                        if (dictType != null)
                        {
                            result.KeyType = dictType.GenericTypeArguments[0];
                            if (result.KeyType.GetTypeInfo().IsEnum)
                            {
                                result.KeyIsEnum = true;
                            }
                            result.ItemType = dictType.GenericTypeArguments[1];
                        }
                        else
                        {
                            result.KeyType = typeof(object);
                            result.ItemType = typeof(object);
                        }
                        result.DictionaryAddMethod = ReflectionUtility.CreateDictionaryAdd<object, object, object>(rootType, result.KeyType, result.ItemType);
                        result.DictionaryAddKeyValueMethod = ReflectionUtility.CreateDictionaryAddKeyValue<object, object>(rootType, result.KeyType, result.ItemType);
                    }
                    else
                    {
                        // Any IEnumerable counts as a collection. Types with only the non-generic
                        // form get object items.
                        result.IsCollection = (rootTypeInfo.GetCustomAttribute<CollectionDataContractAttribute>() != null ||
                            rootType.HasInterface(typeof(IEnumerable)) ||
                            rootType.HasInterface(typeof(IEnumerable<>)));
                        if (result.IsCollection)
                        {
                            var necType = rootType.GetInterfaceType(typeof(IEnumerable<>));
                            if (necType != null)
                            {
                                result.ItemType = necType.GenericTypeArguments[0];
                            }
                            else
                            {
                                // Collection without IEnumerable<>, use 'object' as item type.
                                result.ItemType = typeof(object);
                            }
                            result.CollectionAddMethod = ReflectionUtility.CreateCollectionAdd<object, object>(rootType, result.ItemType);
                        }

                        int tupleRank;
                        // For non-dictionary types the tuple test also runs, covering Tuple,
                        // ValueTuple and KeyValuePair together with their nullable forms.
                        bool isNullable, tupleResult = IsTupleType(rootType, rootTypeInfo, out tupleRank, out isNullable, out var placeHolderType, out var placeHolderTypeInfo, out var convertMethod);
                        result.TupleRank = tupleRank;
                        if (tupleResult)
                        {
                            if (isNullable)
                            {
                                // For a nullable tuple, the inner tuple type is used from here on.
                                rootType = rootType.GenericTypeArguments[0];
                                rootTypeInfo = rootType.GetTypeInfo();
                            }
                            // Tuples are filled through a mutable placeholder type and converted when complete.
                            result.IsTuple = true;
                            // The placeholder is what gets instantiated. Its settable Item1…ItemN,
                            // or Key and Value, receive the JSON members.
                            result.ObjectType = placeHolderType;
                            result.ObjectTypeInfo = placeHolderTypeInfo;

                            var entryValue = Expression.Parameter(typeof(object), "p1");
                            var result1 = Expression.Convert(Expression.Call(Expression.Convert(entryValue, placeHolderType), convertMethod), typeof(object));
                            // FinalizeAction calls ToTuple, ToValueTuple or ToKeyValuePair on the
                            // placeholder and boxes the result: MutableTuple<int, string> {Item1 =
                            // 1, Item2 = "a"} becomes (1, "a").
                            result.FinalizeAction = Expression.Lambda<Func<object, object>>(result1, entryValue).Compile();

                            foreach (var m in placeHolderTypeInfo.DeclaredProperties.Where(x => x.CanRead && x.GetMethod.IsPublic))
                            {
                                var propertyName = m.Name;
                                var pi = new JsonPropertyInfo();
                                pi.PropertyName = propertyName;
                                pi.OriginalPropertyName = m.Name;
                                // Every tuple item is required, so a JSON tuple that lacks any
                                // ItemN fails at its EndObject.
                                pi.Required = true;
                                pi.EmitDefaultValue = true;
                                pi.PropertyType = m.PropertyType;
                                pi.SetValueFunc = ReflectionUtility.CreatePropertySetter<object, object>(m);
                                pi.IsUntyped = pi.PropertyType == typeof(object) || pi.PropertyType.GetTypeInfo().IsInterface;
                                result.Properties.Add(pi.PropertyName, pi);
                            }
                            foreach (var f in placeHolderTypeInfo.DeclaredFields.Where(x => x.IsPublic))
                            {
                                var propertyName = f.Name;
                                var pi = new JsonPropertyInfo();
                                pi.PropertyName = propertyName;
                                pi.OriginalPropertyName = f.Name;
                                pi.Required = true;
                                pi.EmitDefaultValue = true;
                                pi.PropertyType = f.FieldType;
                                pi.SetValueFunc = ReflectionUtility.CreateFieldSetter<object, object>(f);
                                pi.IsUntyped = pi.PropertyType == typeof(object) || pi.PropertyType.GetTypeInfo().IsInterface;
                                result.Properties.Add(pi.PropertyName, pi);
                            }
                        }
                        else
                        {
                            // Without DataContract, CSJsonObjectAttribute also marks a type as a
                            // member-mapped object.
                            result.IsObject = rootTypeInfo.GetCustomAttribute<CSJsonObjectAttribute>() != null;
                        }
                    }

                    // A type passes if it has any of the recognized shapes. A
                    // CollectionDataContract attribute alone is also enough for this check.
                    if (attr == null && !result.IsCollection && !result.IsDictionary && !result.IsTuple && !result.IsObject)
                    {
                        throw new NotSupportedException("Type '" + rootType.GetTypeName() + "' is not supported, its expected to contain a 'DataContract' or 'CollectionDataContract' attribute.");
                    }
                }

                // Base-most type first, so base members are registered before derived ones. A JSON
                // name that repeats across levels makes Dictionary.Add throw.
                for (int i = types.Count - 1; i >= 0; i--)
                {
                    var tycp = types[i];

                    foreach (var pi in tycp.Item2.DeclaredProperties)
                    {
                        JsonPropertyInfo info = null;

                        // DataMember and CSJsonProperty may both be present. CSJsonProperty's name
                        // wins because it is applied second, IsRequired stays true once set, and
                        // EmitDefaultValue stays false once cleared. DeclaredProperties lists only
                        // members declared at this level.
                        var dmattr = pi.GetCustomAttribute<DataMemberAttribute>(false);
                        if (dmattr != null)
                        {
                            var propertyName = pi.Name;
                            if (!string.IsNullOrEmpty(dmattr.Name))
                            {
                                propertyName = dmattr.Name;
                            }
                            if (info == null)
                            {
                                info = new JsonPropertyInfo();
                            }
                            info.PropertyName = propertyName;
                            info.OriginalPropertyName = pi.Name;
                            if (!info.Required)
                            {
                                info.Required = dmattr.IsRequired;
                            }
                            if (info.EmitDefaultValue)
                            {
                                info.EmitDefaultValue = dmattr.EmitDefaultValue;
                            }
                        }

                        var cpattr = pi.GetCustomAttribute<CSJsonPropertyAttribute>(false);
                        if (cpattr != null)
                        {
                            var propertyName = pi.Name;
                            if (!string.IsNullOrEmpty(cpattr.Name))
                            {
                                propertyName = cpattr.Name;
                            }
                            if (info == null)
                            {
                                info = new JsonPropertyInfo();
                            }
                            info.PropertyName = propertyName;
                            info.OriginalPropertyName = pi.Name;
                            if (!info.Required)
                            {
                                info.Required = cpattr.IsRequired;
                            }
                            if (info.EmitDefaultValue)
                            {
                                info.EmitDefaultValue = cpattr.EmitDefaultValue;
                            }
                            if (!info.IsSingleOrMultiValue)
                            {
                                info.IsSingleOrMultiValue = cpattr.IsSingleOrMultiValue;
                            }
                        }

                        if (info != null)
                        {
                            // Member-level tuple names go into info.TupleNames. Reusing tten does
                            // not affect result.TupleNames, which already holds the type's names.
                            tten = pi.GetCustomAttribute<TupleElementNamesAttribute>(false);
                            if (tten != null)
                            {
                                if (tten.TransformNames == null)
                                {
                                    throw new Exception("ten.TransformNames == null");
                                }
                                info.TupleNames = tten.TransformNames.ToArray();
                            }
                            info.PropertyType = pi.PropertyType;
                            info.SetValueFunc = ReflectionUtility.CreatePropertySetter<object, object>(pi);
                            // Untyped members, of type object or any interface, are resolved at
                            // parse time through "$type", a member type provider or a collection
                            // substitute.
                            info.IsUntyped = info.PropertyType == typeof(object) || info.PropertyType.GetTypeInfo().IsInterface;
                            result.Properties.Add(info.PropertyName, info);
                        }
                    }

                    // DeclaredFields also returns non-public fields, so private fields marked with
                    // DataMember or CSJsonProperty are mapped too, by the same merging rules as
                    // properties.
                    foreach (var fi in tycp.Item2.DeclaredFields)
                    {
                        JsonPropertyInfo info = null;

                        var dmattr = fi.GetCustomAttribute<DataMemberAttribute>(false);
                        if (dmattr != null)
                        {
                            var propertyName = fi.Name;
                            if (!string.IsNullOrEmpty(dmattr.Name))
                            {
                                propertyName = dmattr.Name;
                            }
                            if (info == null)
                            {
                                info = new JsonPropertyInfo();
                            }
                            info.PropertyName = propertyName;
                            info.OriginalPropertyName = fi.Name;
                            if (!info.Required)
                            {
                                info.Required = dmattr.IsRequired;
                            }
                            if (info.EmitDefaultValue)
                            {
                                info.EmitDefaultValue = dmattr.EmitDefaultValue;
                            }
                        }

                        var cpattr = fi.GetCustomAttribute<CSJsonPropertyAttribute>(false);
                        if (cpattr != null)
                        {
                            var propertyName = fi.Name;
                            if (!string.IsNullOrEmpty(cpattr.Name))
                            {
                                propertyName = cpattr.Name;
                            }
                            if (info == null)
                            {
                                info = new JsonPropertyInfo();
                            }
                            info.PropertyName = propertyName;
                            info.OriginalPropertyName = fi.Name;
                            if (!info.Required)
                            {
                                info.Required = cpattr.IsRequired;
                            }
                            if (info.EmitDefaultValue)
                            {
                                info.EmitDefaultValue = cpattr.EmitDefaultValue;
                            }
                            if (!info.IsSingleOrMultiValue)
                            {
                                info.IsSingleOrMultiValue = cpattr.IsSingleOrMultiValue;
                            }
                        }

                        if (info != null)
                        {
                            tten = fi.GetCustomAttribute<TupleElementNamesAttribute>(false);
                            if (tten != null)
                            {
                                if (tten.TransformNames == null)
                                {
                                    throw new Exception("ten.TransformNames == null");
                                }
                                info.TupleNames = tten.TransformNames.ToArray();
                            }
                            info.PropertyType = fi.FieldType;
                            info.SetValueFunc = ReflectionUtility.CreateFieldSetter<object, object>(fi);
                            info.IsUntyped = info.PropertyType == typeof(object) || info.PropertyType.GetTypeInfo().IsInterface;
                            result.Properties.Add(info.PropertyName, info);
                        }
                    }

                    // Methods marked OnDeserializing or OnDeserialized at any level become
                    // compiled callbacks. Within a level they are added in DeclaredMethods order.
                    foreach (var mi in tycp.Item2.DeclaredMethods)
                    {
                        {
                            var attrs = mi.GetCustomAttributes(typeof(OnDeserializingAttribute), false).ToArray();
                            if (attrs != null && attrs.Length > 0)
                            {
                                result.OnDeserializing.Add(CreateCallbackAction(mi));
                            }
                        }
                        {
                            var attrs = mi.GetCustomAttributes(typeof(OnDeserializedAttribute), false).ToArray();
                            if (attrs != null && attrs.Length > 0)
                            {
                                result.OnDeserialized.Add(CreateCallbackAction(mi));
                            }
                        }
                    }
                }

                // Collections and dictionaries are filled through their add delegates and cannot
                // map members as well.
                if (result.IsCollection || result.IsDictionary)
                {
                    if (result.Properties.Count > 0)
                    {
                        throw new Exception("A collection or dictionary contract cannot contain properties.");
                    }
                }

                // List<T>.Reverse reverses in place, so OnDeserialized runs derived-first while
                // OnDeserializing stays base-first.
                result.OnDeserialized.Reverse();

                return result;
            }

            /// <summary>
            /// Mutable placeholders for tuples of one to seven items. The parser sets Item1 and the
            /// following items through compiled setters, then FinalizeAction calls ToTuple or
            /// ToValueTuple, depending on which declared type chose the placeholder.
            /// </summary>
            public sealed class MutableTuple<T1>
            {
                public T1 Item1 { get; set; }
                public Tuple<T1> ToTuple()
                {
                    return new Tuple<T1>(Item1);
                }
                public ValueTuple<T1> ToValueTuple()
                {
                    return new ValueTuple<T1>(Item1);
                }
            }

            public sealed class MutableTuple<T1, T2>
            {
                public T1 Item1 { get; set; }
                public T2 Item2 { get; set; }
                public Tuple<T1, T2> ToTuple()
                {
                    return new Tuple<T1, T2>(Item1, Item2);
                }
                public (T1, T2) ToValueTuple()
                {
                    return (Item1, Item2);
                }
            }

            public sealed class MutableTuple<T1, T2, T3>
            {
                public T1 Item1 { get; set; }
                public T2 Item2 { get; set; }
                public T3 Item3 { get; set; }
                public Tuple<T1, T2, T3> ToTuple()
                {
                    return new Tuple<T1, T2, T3>(Item1, Item2, Item3);
                }
                public (T1, T2, T3) ToValueTuple()
                {
                    return (Item1, Item2, Item3);
                }
            }

            public sealed class MutableTuple<T1, T2, T3, T4>
            {
                public T1 Item1 { get; set; }
                public T2 Item2 { get; set; }
                public T3 Item3 { get; set; }
                public T4 Item4 { get; set; }
                public Tuple<T1, T2, T3, T4> ToTuple()
                {
                    return new Tuple<T1, T2, T3, T4>(Item1, Item2, Item3, Item4);
                }
                public (T1, T2, T3, T4) ToValueTuple()
                {
                    return (Item1, Item2, Item3, Item4);
                }
            }

            public sealed class MutableTuple<T1, T2, T3, T4, T5>
            {
                public T1 Item1 { get; set; }
                public T2 Item2 { get; set; }
                public T3 Item3 { get; set; }
                public T4 Item4 { get; set; }
                public T5 Item5 { get; set; }
                public Tuple<T1, T2, T3, T4, T5> ToTuple()
                {
                    return new Tuple<T1, T2, T3, T4, T5>(Item1, Item2, Item3, Item4, Item5);
                }
                public (T1, T2, T3, T4, T5) ToValueTuple()
                {
                    return (Item1, Item2, Item3, Item4, Item5);
                }
            }

            public sealed class MutableTuple<T1, T2, T3, T4, T5, T6>
            {
                public T1 Item1 { get; set; }
                public T2 Item2 { get; set; }
                public T3 Item3 { get; set; }
                public T4 Item4 { get; set; }
                public T5 Item5 { get; set; }
                public T6 Item6 { get; set; }
                public Tuple<T1, T2, T3, T4, T5, T6> ToTuple()
                {
                    return new Tuple<T1, T2, T3, T4, T5, T6>(Item1, Item2, Item3, Item4, Item5, Item6);
                }
                public (T1, T2, T3, T4, T5, T6) ToValueTuple()
                {
                    return (Item1, Item2, Item3, Item4, Item5, Item6);
                }
            }

            public sealed class MutableTuple<T1, T2, T3, T4, T5, T6, T7>
            {
                public T1 Item1 { get; set; }
                public T2 Item2 { get; set; }
                public T3 Item3 { get; set; }
                public T4 Item4 { get; set; }
                public T5 Item5 { get; set; }
                public T6 Item6 { get; set; }
                public T7 Item7 { get; set; }
                public Tuple<T1, T2, T3, T4, T5, T6, T7> ToTuple()
                {
                    return new Tuple<T1, T2, T3, T4, T5, T6, T7>(Item1, Item2, Item3, Item4, Item5, Item6, Item7);
                }
                public (T1, T2, T3, T4, T5, T6, T7) ToValueTuple()
                {
                    return (Item1, Item2, Item3, Item4, Item5, Item6, Item7);
                }
            }

            /// <summary>
            /// Eight-argument placeholder for ValueTuple. Rest holds the nested value tuple with
            /// the remaining items, and the struct constraint matches the one ValueTuple puts on
            /// its eighth argument.
            /// </summary>
            public sealed class MutableTupleRestStruct<T1, T2, T3, T4, T5, T6, T7, TRest>
                where TRest : struct
            {
                public T1 Item1 { get; set; }
                public T2 Item2 { get; set; }
                public T3 Item3 { get; set; }
                public T4 Item4 { get; set; }
                public T5 Item5 { get; set; }
                public T6 Item6 { get; set; }
                public T7 Item7 { get; set; }
                public TRest Rest { get; set; }
                public ValueTuple<T1, T2, T3, T4, T5, T6, T7, TRest> ToValueTuple()
                {
                    return new ValueTuple<T1, T2, T3, T4, T5, T6, T7, TRest>(Item1, Item2, Item3, Item4, Item5, Item6, Item7, Rest);
                }
            }

            /// <summary>
            /// Eight-argument placeholder for Tuple. Rest holds the nested Tuple with the remaining
            /// items, and only ToTuple is offered.
            /// </summary>
            public sealed class MutableTupleRest<T1, T2, T3, T4, T5, T6, T7, TRest>
            {
                public T1 Item1 { get; set; }
                public T2 Item2 { get; set; }
                public T3 Item3 { get; set; }
                public T4 Item4 { get; set; }
                public T5 Item5 { get; set; }
                public T6 Item6 { get; set; }
                public T7 Item7 { get; set; }
                public TRest Rest { get; set; }
                public Tuple<T1, T2, T3, T4, T5, T6, T7, TRest> ToTuple()
                {
                    return new Tuple<T1, T2, T3, T4, T5, T6, T7, TRest>(Item1, Item2, Item3, Item4, Item5, Item6, Item7, Rest);
                }
            }

            /// <summary>
            /// Placeholder for KeyValuePair, filled through Key and Value and converted by
            /// ToKeyValuePair. Both members are required like tuple items.
            /// </summary>
            public sealed class MutableKeyValuePair<T1, T2>
            {
                public T1 Key { get; set; }
                public T2 Value { get; set; }
                public KeyValuePair<T1, T2> ToKeyValuePair()
                {
                    return new KeyValuePair<T1, T2>(Key, Value);
                }
            }

            /// <summary>
            /// Builds the root TupleContextInfo by visiting the type and its generic base types.
            /// The count of names the root consumes comes from the root's own pass. Base types only
            /// map onto offsets already given to the root's generic parameters.
            /// </summary>
            private static TupleContextInfo CreateTupleContextInfo(Type rootType, out int tupleNameCount)
            {
                var rootTypeInfo = rootType.GetTypeInfo();

                List<Tuple<Type, TypeInfo>> types = new List<Tuple<Type, TypeInfo>>();
                var tempType = rootTypeInfo;
                types.Add(new Tuple<Type, TypeInfo>(rootType, rootTypeInfo));
                while (tempType.BaseType != null)
                {
                    var parentType = tempType.BaseType.GetTypeInfo();
                    // object and ValueType contribute nothing and are left out of the walk.
                    if (tempType.BaseType != typeof(object) && tempType.BaseType != typeof(ValueType))
                    {
                        types.Add(new Tuple<Type, TypeInfo>(tempType.BaseType, parentType));
                    }
                    tempType = parentType;
                }

                var result = new TupleContextInfo();
                result.Type = rootType;
                result.TupleNames = new Dictionary<string, int>(StringComparer.Ordinal);
                result.Properties = new Dictionary<string, TupleContextInfo>(StringComparer.Ordinal);

                // typeIndex maps each root generic parameter to the names offset assigned to it,
                // so base types built from the same parameters reuse those offsets.
                Dictionary<Type, int> typeIndex = new Dictionary<Type, int>();
                int tupleNamesIndex = 0;

                // Carries the base-type arguments of the current type definition into the next
                // iteration. This links each base type's argument positions back to the root's
                // parameters.
                Type[] parameterDefinitions = null;
                for (int i = 0; i < types.Count; i++)
                {
                    var type = types[i];
                    var tupleNameOffset = 0;
                    CreateTypeContext(result, type, ref parameterDefinitions, typeIndex, i == 0, false, ref tupleNameOffset);

                    // Only the root pass sets the count. For List<(int a, string b)> it is 2.
                    if (i == 0)
                    {
                        tupleNamesIndex = tupleNameOffset;
                    }
                }
                tupleNameCount = tupleNamesIndex;
                return result;
            }

            /// <summary>
            /// Assigns names-array offsets depth-first. A value tuple takes one offset per declared
            /// field, then each generic argument is visited in order with the running offset. For
            /// (int a, (int b, int c) d) this gives Item1→0, Item2→1 on the outer tuple and
            /// Item1→2, Item2→3 on the inner one, matching names ["a", "d", "b", "c"]. It then
            /// links child contexts to members, or to Key, Value and Item.
            /// </summary>
            private static void CreateTypeContext(TupleContextInfo currentContext, Tuple<Type, TypeInfo> x2, ref Type[] genericParameterDefinitions, Dictionary<Type, int> typeIndex, bool topLevel, bool isParameter, ref int tupleNameOffset)
            {
                var type = x2.Item1;
                var typeInfo = x2.Item2;

                // Non-generic types carry no tuple names and need no context.
                if (!type.IsConstructedGenericType)
                {
                    return;
                }
                bool isTuple, isNullable;
                int tupleRank;
                isTuple = CSJsonSerializer.IsTupleType(type, typeInfo, out tupleRank, out isNullable);
                if (isTuple && isNullable)
                {
                    typeInfo = type.GenericTypeArguments[0].GetTypeInfo();
                    type = type.GenericTypeArguments[0];
                }
                // Each declared field of the value tuple takes the next offset, and the running
                // tupleNameOffset is passed back through ref.
                if (CSJsonSerializer.IsValueTuple(type, out tupleRank, out isNullable))
                {
                    if (isNullable)
                    {
                        typeInfo = type.GenericTypeArguments[0].GetTypeInfo();
                        type = type.GenericTypeArguments[0];
                    }
                    foreach (var field in typeInfo.DeclaredFields)
                    {
                        currentContext.TupleNames.Add(field.Name, tupleNameOffset);
                        tupleNameOffset++;
                    }
                }
                var typeDefinition = type.GetGenericTypeDefinition();
                var typeDefinitionInfo = typeDefinition.GetTypeInfo();

                var typeArguments = typeInfo.GenericTypeArguments;
                var typeDefinitionArguments = typeDefinitionInfo.GenericTypeParameters;
                var oldTypeDefinition = genericParameterDefinitions;
                // Base-type arguments of this definition, expressed in its own parameters. The
                // next base-type pass uses them to find shared offsets.
                genericParameterDefinitions = typeDefinitionInfo.BaseType?.GenericTypeArguments;
                if (typeArguments.Length != typeDefinitionArguments.Length)
                {
                    throw new NotSupportedException("ta.Length != tda.Length");
                }
                if (oldTypeDefinition != null && oldTypeDefinition.Length != typeArguments.Length)
                {
                    throw new NotSupportedException("parameterDefinitions.Length != ta.Length");
                }

                var current = new Dictionary<Type, TupleContextInfo>();
                for (int i = 0; i < typeDefinitionArguments.Length; i++)
                {
                    TupleContextInfo context = new TupleContextInfo();
                    context.Type = typeArguments[i];
                    context.TupleNames = new Dictionary<string, int>(StringComparer.Ordinal);
                    context.Properties = new Dictionary<string, TupleContextInfo>(StringComparer.Ordinal);

                    int currentOffset = tupleNameOffset;
                    bool shared = false;
                    // Check if this is a known generic constraint.
                    Type[] ogd = null;
                    // A base-type argument that is one of the root's parameters reuses the offset
                    // recorded for it instead of taking new ones.
                    if (oldTypeDefinition != null)
                    {
                        var n3 = oldTypeDefinition[i];
                        if (typeIndex.TryGetValue(n3, out int n2))
                        {
                            currentOffset = n2;
                            shared = true;
                        }
                    }

                    // Check if this is a known type, add new known types.
                    if (!topLevel && typeIndex.TryGetValue(typeDefinitionArguments[i], out int n))
                    {
                        currentOffset = n;
                        shared = true;
                    }
                    else if (topLevel && !isParameter)
                    {
                        // At top level, each generic parameter records the offset at which its
                        // names begin.
                        typeIndex.Add(typeDefinitionArguments[i], currentOffset);
                    }

                    // The recursive call advances currentOffset by the names the argument
                    // consumes, for example by 2 for an (int, int) argument.
                    CreateTypeContext(context, new Tuple<Type, TypeInfo>(typeArguments[i], typeArguments[i].GetTypeInfo()), ref ogd, typeIndex, topLevel, true, ref currentOffset);

                    // A shared argument consumed no new names, so the running offset stays where
                    // it was.
                    if (!shared)
                    {
                        tupleNameOffset = currentOffset;
                    }

                    current.Add(typeDefinitionArguments[i], context);
                }

                bool result = false;
                // DataContract types keep member-based links. Other dictionaries and collections
                // link through Key and Value, or through Item.
                if (typeInfo.GetCustomAttribute<DataContractAttribute>() == null)
                {
                    bool isDictionary = type.HasInterface(typeof(IDictionary)) || type.HasInterface(typeof(IDictionary<,>));
                    bool isCollection = typeInfo.GetCustomAttribute<CollectionDataContractAttribute>() != null ||
                        type.HasInterface(typeof(IEnumerable)) ||
                        type.HasInterface(typeof(IEnumerable<>));
                    if (isDictionary)
                    {
                        var dictType = typeDefinitionInfo.IsInterface && typeDefinition == typeof(IDictionary<,>) ? typeDefinition : typeDefinition.GetInterfaceType(typeof(IDictionary<,>));
                        if (dictType == null)
                        {
                            throw new NotSupportedException("isDictionary && IDictionary<> == null");
                        }
                        var dictInfo = dictType.GetTypeInfo();
                        // Concat covers both cases: the interface found on the definition, whose
                        // arguments are the definition's parameters, and the interface definition
                        // itself, which exposes only GenericTypeParameters.
                        var ta = dictInfo.GenericTypeArguments.Concat(dictInfo.GenericTypeParameters).ToArray();
                        var keyType = ta[0];
                        var itemType = ta[1];
                        if (current.TryGetValue(keyType, out TupleContextInfo context))
                        {
                            if (!currentContext.Properties.ContainsKey("Key"))
                            {
                                currentContext.Properties.Add("Key", context);
                            }
                        }
                        if (current.TryGetValue(itemType, out context))
                        {
                            if (!currentContext.Properties.ContainsKey("Value"))
                            {
                                currentContext.Properties.Add("Value", context);
                            }
                        }
                        result = true;
                    }
                    else if (isCollection)
                    {
                        var necType = typeDefinitionInfo.IsInterface && typeDefinition == typeof(IEnumerable<>) ? typeDefinition : typeDefinition.GetInterfaceType(typeof(IEnumerable<>));
                        if (necType == null)
                        {
                            throw new NotSupportedException("isCollection && IEnumerable<> == null");
                        }
                        var necInfo = necType.GetTypeInfo();
                        var ta = necInfo.GenericTypeArguments.Concat(necInfo.GenericTypeParameters).ToArray();
                        var itemType = ta[0];
                        if (current.TryGetValue(itemType, out TupleContextInfo context))
                        {
                            if (!currentContext.Properties.ContainsKey("Item"))
                            {
                                currentContext.Properties.Add("Item", context);
                            }
                        }
                        result = true;
                    }
                }

                // For other types, members whose declared type is one of the definition's generic
                // parameters get that parameter's context. Tuples link all members, other types
                // only attributed ones, and compiler-generated fields are skipped.
                if (!result)
                {
                    foreach (var mi in typeDefinitionInfo.DeclaredProperties)
                    {
                        if (isTuple ||
                            mi.GetCustomAttribute<CSJsonPropertyAttribute>(false) != null ||
                            mi.GetCustomAttribute<DataMemberAttribute>(false) != null)
                        {
                            if (current.TryGetValue(mi.PropertyType, out TupleContextInfo context))
                            {
                                currentContext.Properties.Add(mi.Name, context);
                            }
                        }
                    }
                    foreach (var fi in typeDefinitionInfo.DeclaredFields)
                    {
                        if (fi.GetCustomAttribute<CompilerGeneratedAttribute>() == null)
                        {
                            if (isTuple ||
                                fi.GetCustomAttribute<CSJsonPropertyAttribute>(false) != null ||
                                fi.GetCustomAttribute<DataMemberAttribute>(false) != null)
                            {
                                if (current.TryGetValue(fi.FieldType, out TupleContextInfo context))
                                {
                                    currentContext.Properties.Add(fi.Name, context);
                                }
                            }
                        }
                    }
                }
            }

            /// <summary>
            /// Maps Tuple and ValueTuple of one to eight arguments, and KeyValuePair, to their
            /// mutable placeholder and conversion method. Nullable&lt;T&gt; of these recurses with
            /// isNullable set. itemCount is the generic argument count, and -1 for any other type.
            /// </summary>
            internal static bool IsTupleType(Type t, TypeInfo ti, out int itemCount, out bool isNullable, out Type placeHolderType, out TypeInfo placeHolderTypeInfo, out MethodInfo convertMethod)
            {
                itemCount = -1;
                isNullable = false;
                placeHolderType = null;
                placeHolderTypeInfo = null;
                convertMethod = null;

                if (!ti.IsGenericType)
                {
                    return false;
                }

                var tdef = t.GetGenericTypeDefinition();
                if (tdef == typeof(Nullable<>))
                {
                    bool ignore;
                    // The inner result and outputs are used as they are; the nullable flag from
                    // the inner call is ignored and this call's own flag is set to true.
                    var result = IsTupleType(t.GenericTypeArguments[0], t.GenericTypeArguments[0].GetTypeInfo(), out itemCount, out ignore, out placeHolderType, out placeHolderTypeInfo, out convertMethod);
                    isNullable = true;
                    return result;
                }
                else if (tdef == typeof(Tuple<>))
                {
                    itemCount = 1;
                    var genericArguments = ti.GenericTypeArguments;
                    placeHolderType = typeof(MutableTuple<>).MakeGenericType(genericArguments);
                    placeHolderTypeInfo = placeHolderType.GetTypeInfo();
                    convertMethod = placeHolderTypeInfo.GetDeclaredMethod("ToTuple");
                    return true;
                }
                else if (tdef == typeof(ValueTuple<>))
                {
                    itemCount = 1;
                    var genericArguments = ti.GenericTypeArguments;
                    placeHolderType = typeof(MutableTuple<>).MakeGenericType(genericArguments);
                    placeHolderTypeInfo = placeHolderType.GetTypeInfo();
                    convertMethod = placeHolderTypeInfo.GetDeclaredMethod("ToValueTuple");
                    return true;
                }
                else if (tdef == typeof(KeyValuePair<,>))
                {
                    // KeyValuePair counts as a two-item tuple whose placeholder members are Key
                    // and Value instead of Item1 and Item2.
                    itemCount = 2;
                    var genericArguments = ti.GenericTypeArguments;
                    placeHolderType = typeof(MutableKeyValuePair<,>).MakeGenericType(genericArguments);
                    placeHolderTypeInfo = placeHolderType.GetTypeInfo();
                    convertMethod = placeHolderTypeInfo.GetDeclaredMethod("ToKeyValuePair");
                    return true;
                }
                else if (tdef == typeof(Tuple<,>))
                {
                    itemCount = 2;
                    var genericArguments = ti.GenericTypeArguments;
                    placeHolderType = typeof(MutableTuple<,>).MakeGenericType(genericArguments);
                    placeHolderTypeInfo = placeHolderType.GetTypeInfo();
                    convertMethod = placeHolderTypeInfo.GetDeclaredMethod("ToTuple");
                    return true;
                }
                else if (tdef == typeof(ValueTuple<,>))
                {
                    itemCount = 2;
                    var genericArguments = ti.GenericTypeArguments;
                    placeHolderType = typeof(MutableTuple<,>).MakeGenericType(genericArguments);
                    placeHolderTypeInfo = placeHolderType.GetTypeInfo();
                    convertMethod = placeHolderTypeInfo.GetDeclaredMethod("ToValueTuple");
                    return true;
                }
                else if (tdef == typeof(Tuple<,,>))
                {
                    itemCount = 3;
                    var genericArguments = ti.GenericTypeArguments;
                    placeHolderType = typeof(MutableTuple<,,>).MakeGenericType(genericArguments);
                    placeHolderTypeInfo = placeHolderType.GetTypeInfo();
                    convertMethod = placeHolderTypeInfo.GetDeclaredMethod("ToTuple");
                    return true;
                }
                else if (tdef == typeof(ValueTuple<,,>))
                {
                    itemCount = 3;
                    var genericArguments = ti.GenericTypeArguments;
                    placeHolderType = typeof(MutableTuple<,,>).MakeGenericType(genericArguments);
                    placeHolderTypeInfo = placeHolderType.GetTypeInfo();
                    convertMethod = placeHolderTypeInfo.GetDeclaredMethod("ToValueTuple");
                    return true;
                }
                if (tdef == typeof(Tuple<,,,>))
                {
                    itemCount = 4;
                    var genericArguments = ti.GenericTypeArguments;
                    placeHolderType = typeof(MutableTuple<,,,>).MakeGenericType(genericArguments);
                    placeHolderTypeInfo = placeHolderType.GetTypeInfo();
                    convertMethod = placeHolderTypeInfo.GetDeclaredMethod("ToTuple");
                    return true;
                }
                else if (tdef == typeof(ValueTuple<,,,>))
                {
                    itemCount = 4;
                    var genericArguments = ti.GenericTypeArguments;
                    placeHolderType = typeof(MutableTuple<,,,>).MakeGenericType(genericArguments);
                    placeHolderTypeInfo = placeHolderType.GetTypeInfo();
                    convertMethod = placeHolderTypeInfo.GetDeclaredMethod("ToValueTuple");
                    return true;
                }
                if (tdef == typeof(Tuple<,,,,>))
                {
                    itemCount = 5;
                    var genericArguments = ti.GenericTypeArguments;
                    placeHolderType = typeof(MutableTuple<,,,,>).MakeGenericType(genericArguments);
                    placeHolderTypeInfo = placeHolderType.GetTypeInfo();
                    convertMethod = placeHolderTypeInfo.GetDeclaredMethod("ToTuple");
                    return true;
                }
                else if (tdef == typeof(ValueTuple<,,,,>))
                {
                    itemCount = 5;
                    var genericArguments = ti.GenericTypeArguments;
                    placeHolderType = typeof(MutableTuple<,,,,>).MakeGenericType(genericArguments);
                    placeHolderTypeInfo = placeHolderType.GetTypeInfo();
                    convertMethod = placeHolderTypeInfo.GetDeclaredMethod("ToValueTuple");
                    return true;
                }
                if (tdef == typeof(Tuple<,,,,,>))
                {
                    itemCount = 6;
                    var genericArguments = ti.GenericTypeArguments;
                    placeHolderType = typeof(MutableTuple<,,,,,>).MakeGenericType(genericArguments);
                    placeHolderTypeInfo = placeHolderType.GetTypeInfo();
                    convertMethod = placeHolderTypeInfo.GetDeclaredMethod("ToTuple");
                    return true;
                }
                else if (tdef == typeof(ValueTuple<,,,,,>))
                {
                    itemCount = 6;
                    var genericArguments = ti.GenericTypeArguments;
                    placeHolderType = typeof(MutableTuple<,,,,,>).MakeGenericType(genericArguments);
                    placeHolderTypeInfo = placeHolderType.GetTypeInfo();
                    convertMethod = placeHolderTypeInfo.GetDeclaredMethod("ToValueTuple");
                    return true;
                }
                if (tdef == typeof(Tuple<,,,,,,>))
                {
                    itemCount = 7;
                    var genericArguments = ti.GenericTypeArguments;
                    placeHolderType = typeof(MutableTuple<,,,,,,>).MakeGenericType(genericArguments);
                    placeHolderTypeInfo = placeHolderType.GetTypeInfo();
                    convertMethod = placeHolderTypeInfo.GetDeclaredMethod("ToTuple");
                    return true;
                }
                else if (tdef == typeof(ValueTuple<,,,,,,>))
                {
                    itemCount = 7;
                    var genericArguments = ti.GenericTypeArguments;
                    placeHolderType = typeof(MutableTuple<,,,,,,>).MakeGenericType(genericArguments);
                    placeHolderTypeInfo = placeHolderType.GetTypeInfo();
                    convertMethod = placeHolderTypeInfo.GetDeclaredMethod("ToValueTuple");
                    return true;
                }
                else if (tdef == typeof(Tuple<,,,,,,,>))
                {
                    // Eight-argument forms use the Rest placeholders, and itemCount counts Rest as
                    // one item.
                    itemCount = 8;
                    var genericArguments = ti.GenericTypeArguments;
                    placeHolderType = typeof(MutableTupleRest<,,,,,,,>).MakeGenericType(genericArguments);
                    placeHolderTypeInfo = placeHolderType.GetTypeInfo();
                    convertMethod = placeHolderTypeInfo.GetDeclaredMethod("ToTuple");
                    return true;
                }
                else if (tdef == typeof(ValueTuple<,,,,,,,>))
                {
                    itemCount = 8;
                    var genericArguments = ti.GenericTypeArguments;
                    placeHolderType = typeof(MutableTupleRestStruct<,,,,,,,>).MakeGenericType(genericArguments);
                    placeHolderTypeInfo = placeHolderType.GetTypeInfo();
                    convertMethod = placeHolderTypeInfo.GetDeclaredMethod("ToValueTuple");
                    return true;
                }

                return false;
            }

            #endregion

            #endregion
        }

        #endregion
    }
}
