/*
 * Pulls string values for several dotted paths out of JSON text in one forward pass of a reader.
 * First each path is split into segments and merged into a tree keyed by property name or array
 * index, where each node records which requested paths end on it. The scan then walks the
 * document, skipping what no node asks for and writing scalar values (and, optionally, the raw
 * text of objects and arrays) into result slots. When a matched node has children, the scan
 * descends into that node's container. A stack of parent reader, node map and array position lets
 * scanning resume after each nested container closes, without recursion.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.CompilerServices;

namespace ZenreNor.PlatformServices.Shared.Utilities
{
    public static class JsonPathUtility
    {
        /// <summary>
        /// Single-path form that returns slot 0. That slot stays null when the path is null or
        /// empty, is not found, names a JSON null, or names an object or array while
        /// complexValuesAsJson is false.
        /// </summary>
        public static string GetValueAsStringForJsonPath(string json, bool complexValuesAsJson, string path)
        {
            return GetValuesAsStringForJsonPath(json, complexValuesAsJson, new string[] { path })[0];
        }

        /// <summary>
        /// Returns one slot per input path, in input order, or null for a null or empty path array.
        /// Duplicate paths register on the same node and get the same value, e.g. {"a.b","a.b"}
        /// fill slots 0 and 1 alike.
        /// </summary>
        public static string[] GetValuesAsStringForJsonPath(string json, bool complexValuesAsJson, params string[] path)
        {
            if (path == null || path.Length == 0)
            {
                return null;
            }

            string[] result = new string[path.Length];
            // Root of the path tree. Keys are property names or index text, compared ordinally, so
            // matching is exact and case-sensitive.
            Dictionary<string, JsonPath> pathParts = new Dictionary<string, JsonPath>(StringComparer.Ordinal);

            for (var i = 0; i < path.Length; i++)
            {
                // i becomes the slot number stored on the path's last node, which is how a later
                // match knows which result slot to write.
                ParseJsonPath(pathParts, path[i], i);
            }

            // Each entry is what to restore when the container just entered ends: Item1 the parent
            // reader, Item2 the matched node (its PathType tells whether the parent was an array
            // or an object), Item3 the parent's node map, Item4 the parent array position.
            Stack<System.Tuple<IJsonReader, JsonPath, Dictionary<string, JsonPath>, int>> stack = new Stack<System.Tuple<IJsonReader, JsonPath, Dictionary<string, JsonPath>, int>>();

            // Created before the try but disposed in its finally, together with any readers opened
            // on captured sub-documents.
            IJsonReader reader = JsonUtilities.Default.CreateReader(json, null);
            try
            {
                CSJsonReaderTokenType tokenType;
                // Tells the scan loops where to resume after a pop: -1 starts from the current
                // token, 0 continues the parent array, 1 continues the parent object.
                int state = -1;
                // An empty document returns every slot as null.
                if (reader.Read() != CSJsonReaderTokenType.None)
                {
                    tokenType = reader.TokenType;
                }
                else
                {
                    return result;
                }

                // One pass of this loop runs for the top container and for each container entered
                // through a match. It exits only through a return, a throw, or the break for a
                // token that starts no container.
                while (true)
                {
                    // A top-level scalar falls to the else branch and returns with nothing filled,
                    // since only objects and arrays can hold a path.
                    if (tokenType == CSJsonReaderTokenType.StartObject || tokenType == CSJsonReaderTokenType.StartArray)
                    {
                        // Counts elements of the array being scanned. It starts at -1 so the first
                        // element becomes 0, and it is saved on the stack on descent and restored
                        // on the way back, so a parent array keeps counting from where it was.
                        int arrayIndex = -1;
                        bool nested = false;
                        // Switches between array and object scanning. The loop ends only when a
                        // matched child container is entered; the outer loop then starts again on
                        // that container's start token.
                        while (!nested)
                        {
                            // Entered for a new array, or with state 0 to go on with a parent
                            // array after a nested object inside it has ended.
                            if (tokenType == CSJsonReaderTokenType.StartArray || state == 0)
                            {
                                state = -1;
                                while (true)
                                {
                                    if (reader.Read() == CSJsonReaderTokenType.None)
                                    {
                                        // Input that ends inside an open container is rejected
                                        // with a bare Exception.
                                        throw new System.Exception();
                                    }
                                    tokenType = reader.TokenType;
                                    ++arrayIndex;
                                    if (tokenType == CSJsonReaderTokenType.EndArray)
                                    {
                                        // Only the outermost container may close with an empty
                                        // stack, and anything after it counts as an error, so "[1]
                                        // 2" throws.
                                        if (stack.Count == 0)
                                        {
                                            if (reader.Read() == CSJsonReaderTokenType.None)
                                            {
                                                return result;
                                            }
                                            else
                                            {
                                                throw new System.Exception();
                                            }
                                        }
                                        else
                                        {
                                            // Returning to the parent: a reader opened on captured
                                            // text is disposed if it differs from the parent's
                                            // reader, then the parent's map, index and reader are
                                            // restored.
                                            var pop = stack.Pop();
                                            pathParts = pop.Item3;
                                            arrayIndex = pop.Item4;
                                            if (reader != pop.Item1)
                                            {
                                                (reader as IDisposable)?.Dispose();
                                            }
                                            reader = pop.Item1;
                                            // The popped node's type shows what holds it. An Array
                                            // node sits in an array, so scanning that array
                                            // continues; a Property node sits in an object, so
                                            // state 1 sends control to the object loop below.
                                            if (pop.Item2.PathType == JsonPathType.Array)
                                            {
                                                continue;
                                            }
                                            else if (pop.Item2.PathType == JsonPathType.Property)
                                            {
                                                state = 1;
                                                break;
                                            }
                                            else
                                            {
                                                throw new NotSupportedException(pop.Item2.PathType.ToString());
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Elements are matched by position written as
                                        // invariant-culture text, so a path written [0] matches
                                        // the first element while [00] or [ 0] never match.
                                        string arrayIndexStr = arrayIndex.ToString(CultureInfo.InvariantCulture);
                                        if (pathParts.TryGetValue(arrayIndexStr, out JsonPath part) && part.PathType == JsonPathType.Array)
                                        {
                                            bool addedFromJson = false;
                                            string partJson = null;
                                            // Values are captured only when some path ends on this
                                            // node; nodes that only lead deeper have an empty
                                            // Indexes list.
                                            if (part.Indexes.Count > 0)
                                            {
                                                if (IsSimpleValue(tokenType))
                                                {
                                                    string value;
                                                    // Strings come through GetStringValue and JSON null
                                                    // becomes a C# null. Numbers and booleans are taken
                                                    // with ReadRaw, so no numeric or boolean conversion
                                                    // happens here.
                                                    if (tokenType == CSJsonReaderTokenType.String)
                                                    {
                                                        value = reader.GetStringValue();
                                                    }
                                                    else if (tokenType == CSJsonReaderTokenType.Null)
                                                    {
                                                        value = null;
                                                    }
                                                    else
                                                    {
                                                        value = reader.ReadRaw();
                                                    }
                                                    // Every slot whose path ends here gets the same
                                                    // value. A later match of the same node overwrites
                                                    // them.
                                                    for (int partIndex = 0; partIndex < part.Indexes.Count; ++partIndex)
                                                    {
                                                        result[part.Indexes[partIndex]] = value;
                                                    }
                                                    addedFromJson = true;
                                                }
                                                else if (complexValuesAsJson)
                                                {
                                                    partJson = reader.ReadRaw();
                                                    for (int partIndex = 0; partIndex < part.Indexes.Count; ++partIndex)
                                                    {
                                                        result[part.Indexes[partIndex]] = partJson;
                                                    }
                                                    addedFromJson = true;
                                                }
                                            }
                                            // A leaf whose value was not captured is skipped, e.g.
                                            // an object under a leaf path when complexValuesAsJson
                                            // is false.
                                            if (part.PathParts.Count == 0)
                                            {
                                                if (!addedFromJson)
                                                {
                                                    reader.Skip();
                                                }
                                            }
                                            else
                                            {
                                                // Only objects and arrays can be entered. A scalar
                                                // where the path expects children just yields no
                                                // deeper matches.
                                                if (!IsSimpleValue(tokenType))
                                                {
                                                    // If the value was already captured as text, a
                                                    // second reader is opened on partJson and moved to
                                                    // its start token; otherwise descent continues on
                                                    // the same reader. In both cases the current reader
                                                    // is pushed, so it is resumed when the container
                                                    // ends.
                                                    IJsonReader readerToUse = reader;
                                                    if (addedFromJson)
                                                    {
                                                        readerToUse = JsonUtilities.Default.CreateReader(partJson, null);
                                                        if (readerToUse.Read() == CSJsonReaderTokenType.None)
                                                        {
                                                            throw new System.Exception();
                                                        }
                                                    }
                                                    stack.Push(new System.Tuple<IJsonReader, JsonPath, Dictionary<string, JsonPath>, int>(reader, part, pathParts, arrayIndex));
                                                    // The active map becomes the node's children.
                                                    // tokenType still holds the container's start token,
                                                    // which the outer loop uses to choose array or
                                                    // object scanning.
                                                    pathParts = part.PathParts;
                                                    reader = readerToUse;
                                                    nested = true;
                                                    break;
                                                }
                                                else if (!addedFromJson)
                                                {
                                                    reader.Skip();
                                                }
                                            }
                                        }
                                        else
                                        {
                                            reader.Skip();
                                        }
                                    }
                                }
                                if (nested)
                                {
                                    break;
                                }
                            }
                            // Entered for a new object, or with state 1 after a nested array
                            // inside this object has ended.
                            if (tokenType == CSJsonReaderTokenType.StartObject || state == 1)
                            {
                                state = -1;
                                while (true)
                                {
                                    if (reader.Read() == CSJsonReaderTokenType.None)
                                    {
                                        throw new System.Exception();
                                    }
                                    tokenType = reader.TokenType;
                                    if (tokenType == CSJsonReaderTokenType.EndObject)
                                    {
                                        if (stack.Count == 0)
                                        {
                                            if (reader.Read() == CSJsonReaderTokenType.None)
                                            {
                                                return result;
                                            }
                                            else
                                            {
                                                throw new System.Exception();
                                            }
                                        }
                                        else
                                        {
                                            var pop = stack.Pop();
                                            pathParts = pop.Item3;
                                            arrayIndex = pop.Item4;
                                            if (reader != pop.Item1)
                                            {
                                                (reader as IDisposable)?.Dispose();
                                            }
                                            reader = pop.Item1;
                                            if (pop.Item2.PathType == JsonPathType.Array)
                                            {
                                                // The ended object sat inside a parent array: state
                                                // 0 and the continue below send control back to the
                                                // array loop, which goes on from the restored
                                                // arrayIndex.
                                                state = 0;
                                                break;
                                            }
                                            else if (pop.Item2.PathType == JsonPathType.Property)
                                            {
                                                continue;
                                            }
                                            else
                                            {
                                                throw new NotSupportedException(pop.Item2.PathType.ToString());
                                            }
                                        }
                                    }
                                    // Inside an object only property names or the closing token
                                    // are valid; any other token throws.
                                    if (tokenType == CSJsonReaderTokenType.PropertyName)
                                    {
                                        string propertyName = reader.GetStringValue();
                                        // A name with no node, or whose node is an index key, is
                                        // passed to Skip from the name token, e.g. an object key
                                        // "0" never matches a path [0]. A match is first read on
                                        // to its value.
                                        if (pathParts.TryGetValue(propertyName, out JsonPath part) && part.PathType == JsonPathType.Property)
                                        {
                                            if (reader.Read() == CSJsonReaderTokenType.None)
                                            {
                                                throw new System.Exception();
                                            }
                                            tokenType = reader.TokenType;
                                            bool addedFromJson = false;
                                            string partJson = null;
                                            if (part.Indexes.Count > 0)
                                            {
                                                if (IsSimpleValue(tokenType))
                                                {
                                                    string value;
                                                    if (tokenType == CSJsonReaderTokenType.String)
                                                    {
                                                        value = reader.GetStringValue();
                                                    }
                                                    else if (tokenType == CSJsonReaderTokenType.Null)
                                                    {
                                                        value = null;
                                                    }
                                                    else
                                                    {
                                                        value = reader.ReadRaw();
                                                    }
                                                    for (int partIndex = 0; partIndex < part.Indexes.Count; ++partIndex)
                                                    {
                                                        result[part.Indexes[partIndex]] = value;
                                                    }
                                                    addedFromJson = true;
                                                }
                                                else if (complexValuesAsJson)
                                                {
                                                    partJson = reader.ReadRaw();
                                                    for (int partIndex = 0; partIndex < part.Indexes.Count; ++partIndex)
                                                    {
                                                        result[part.Indexes[partIndex]] = partJson;
                                                    }
                                                    addedFromJson = true;
                                                }
                                            }
                                            if (part.PathParts.Count == 0)
                                            {
                                                if (!addedFromJson)
                                                {
                                                    reader.Skip();
                                                }
                                            }
                                            else
                                            {
                                                if (!IsSimpleValue(tokenType))
                                                {
                                                    IJsonReader readerToUse = reader;
                                                    if (addedFromJson)
                                                    {
                                                        readerToUse = JsonUtilities.Default.CreateReader(partJson, null);
                                                        if (readerToUse.Read() == CSJsonReaderTokenType.None)
                                                        {
                                                            throw new System.Exception();
                                                        }
                                                    }
                                                    stack.Push(new System.Tuple<IJsonReader, JsonPath, Dictionary<string, JsonPath>, int>(reader, part, pathParts, arrayIndex));
                                                    pathParts = part.PathParts;
                                                    reader = readerToUse;
                                                    nested = true;
                                                    break;
                                                }
                                                else if (!addedFromJson)
                                                {
                                                    reader.Skip();
                                                }
                                            }
                                        }
                                        else
                                        {
                                            reader.Skip();
                                        }
                                    }
                                    else
                                    {
                                        throw new System.Exception();
                                    }
                                }
                                // Reached after an object has ended inside an array (state 0) or
                                // after a container has been entered (nested); the loop condition
                                // decides which path follows.
                                continue;
                            }
                            // Guard for a token that starts neither kind of container when no
                            // resume state is set.
                            throw new System.Exception();
                        }
                    }
                    else
                    {
                        break;
                    }
                }
                return result;
            }
            finally
            {
                // Runs on every exit, including exceptions. It disposes readers remembered on the
                // stack other than the current one, then disposes the current reader.
                while (stack.Count > 0)
                {
                    var item = stack.Pop();
                    if (item.Item1 != reader)
                    {
                        (item.Item1 as IDisposable)?.Dispose();
                    }
                }
                (reader as IDisposable)?.Dispose();
                reader = null;
            }
        }

        /// <summary>
        /// Scalars that can be taken as a single value. Any other token at a value position is
        /// treated as an object or array to capture, enter or skip.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal static bool IsSimpleValue(CSJsonReaderTokenType tokenType)
        {
            return tokenType == CSJsonReaderTokenType.String ||
                    tokenType == CSJsonReaderTokenType.Number ||
                    tokenType == CSJsonReaderTokenType.Boolean ||
                    tokenType == CSJsonReaderTokenType.Null;
        }

        /// <summary>
        /// Property nodes match object members by name; Array nodes match array elements by index
        /// text.
        /// </summary>
        private enum JsonPathType
        {
            Property,
            Array
        }

        /// <summary>
        /// Because this is a struct, a JsonPath fetched from a dictionary is a copy. Its PathParts
        /// and Indexes are shared references, so adding an index on the copy, as ParseJsonPath
        /// does, updates the stored node, while changing PathType on a copy would not.
        /// </summary>
        private struct JsonPath
        {
            public JsonPathType PathType;
            /// <summary>
            /// Children keyed by name or index text. Property and index keys share one map per
            /// level, so a key used with both kinds throws InvalidOperationException when the paths
            /// are parsed.
            /// </summary>
            public Dictionary<string, JsonPath> PathParts;
            /// <summary>
            /// Positions in the caller's path array whose paths end at this node; empty for nodes
            /// that only lead deeper.
            /// </summary>
            public List<int> Indexes;

            /// <summary>
            /// Debug text made of the type, slot numbers joined by '-', and the children. Joining
            /// the dictionary prints each pair as [key, value] and recurses, e.g. a node for path 0
            /// with a child b ending path 1 prints Property:0:[b, Property:1:].
            /// </summary>
            public override string ToString()
            {
                return PathType.ToString() + ":" + (Indexes == null ? string.Empty : string.Join("-", Indexes)) + ":" + (PathParts == null ? string.Empty : string.Join(",", PathParts));
            }
        }

        /// <summary>
        /// Splits a path on dots but keeps a segment whole when it starts with a single or double
        /// quote. Trace for a.'b.c'.d: a is cut at the dot at 1; the quote at 2 opens a segment
        /// whose closing quote at 6 gives b.c; the dot at 7 is consumed; d is the rest, giving [a,
        /// b.c, d].
        /// </summary>
        private static string[] GetParts(string fieldPath)
        {
            int current = 0;
            int length = fieldPath.Length;

            List<string> result = new List<string>();
            while (current < length)
            {
                int dot = fieldPath.IndexOf('.', current);
                // A quote counts only at the very start of a segment, so in it's.x the mid-name
                // quote stays part of the segment it's.
                int apos = fieldPath.IndexOf('\'', current);
                int dquote = fieldPath.IndexOf('"', current);

                int next = -1;
                void GetNext(int index)
                {
                    if (index >= 0)
                    {
                        if (next == -1 || index < next)
                        {
                            next = index;
                        }
                    }
                }

                GetNext(dot);
                GetNext(apos == current ? apos : -1);
                GetNext(dquote == current ? dquote : -1);

                // With no dot left, the rest is the last segment. A trailing dot adds nothing,
                // e.g. a. gives [a], while a..b gives [a, empty, b].
                if (next == -1)
                {
                    result.Add(fieldPath.Substring(current));
                    current = length;
                }
                else
                {
                    char c = fieldPath[next];
                    if (c == '\'' || c == '"')
                    {
                        int closing = next + 1;
                        int next2 = -1;
                        // Looks for the matching quote, passing over any quote preceded by a
                        // backslash. An unmatched opening quote, or an escaped quote as the last
                        // character, leaves next2 at -1 and throws InvalidOperationException.
                        do
                        {
                            closing = fieldPath.IndexOf(c, closing);
                            if (closing < 0)
                            {
                                throw new System.InvalidOperationException();
                            }
                            else
                            {
                                if (fieldPath[closing - 1] != '\\')
                                {
                                    next2 = closing + 1;
                                    break;
                                }
                                closing++;
                            }
                        } while (closing < length);
                        if (next2 == -1)
                        {
                            throw new System.InvalidOperationException();
                        }
                        // Strips the quotes and turns each backslash-quote back into the quote. If
                        // the closing quote is not followed by a dot, the next segment starts
                        // right after it, so 'a'[0] gives the separate parts a and [0].
                        result.Add(fieldPath.Substring(current + 1, next2 - current - 2).Replace($"\\{c}", $"{c}"));
                        current = next2 == length || fieldPath[next2] != '.' ? next2 : next2 + 1;
                    }
                    else
                    {
                        result.Add(fieldPath.Substring(current, next - current));
                        current = next + 1;
                    }
                }
            }
            return result.ToArray();
        }

        /// <summary>
        /// Adds one path to the tree, reusing nodes shared with earlier paths, and records index on
        /// the node where the path ends. A segment like items[2][0] becomes Property items, Array 2
        /// under it, then Array 0 under that; a segment that starts with [ adds only Array nodes at
        /// the current level.
        /// </summary>
        private static void ParseJsonPath(Dictionary<string, JsonPath> root, string path, int index)
        {
            if (root == null)
            {
                throw new ArgumentNullException(nameof(root));
            }
            if (string.IsNullOrEmpty(path))
            {
                // Null or empty paths register nothing, so their result slot stays null.
                return;
            }
            var level = root;
            JsonPath item;
            string id;

            var parts = GetParts(path);
            for (var partIndex = 0; partIndex < parts.Length; partIndex++)
            {
                // Only the final node of the last segment receives the slot number; earlier nodes
                // just lead deeper.
                bool isLast = partIndex == parts.Length - 1;
                string part = parts[partIndex];
                var arrayStart = part.IndexOf('[');
                if (arrayStart >= 0)
                {
                    if (arrayStart > 0)
                    {
                        id = part.Substring(0, arrayStart);
                        // A key seen before must keep its kind: paths a.0 and a[0] both put key 0
                        // under a, one as a property and one as an index, so whichever is parsed
                        // second throws InvalidOperationException.
                        if (!level.TryGetValue(id, out item))
                        {
                            item = new JsonPath { PathType = JsonPathType.Property, PathParts = new Dictionary<string, JsonPath>(StringComparer.Ordinal), Indexes = new List<int>() };
                            level.Add(id, item);
                        }
                        else if (item.PathType != JsonPathType.Property)
                        {
                            throw new InvalidOperationException();
                        }
                        level = item.PathParts;
                    }
                    // The text between the brackets is kept as written and later compared with
                    // element positions as text, so only plain digits such as 0 or 12 can match.
                    int arrayEnd = part.IndexOf(']', arrayStart + 1);
                    if (arrayEnd < 0)
                    {
                        // A missing closing bracket throws, with the whole path in the message.
                        throw new Exception("Invalid json path: " + path);
                    }
                    id = part.Substring(arrayStart + 1, arrayEnd - arrayStart - 1);
                    if (!level.TryGetValue(id, out item))
                    {
                        item = new JsonPath { PathType = JsonPathType.Array, PathParts = new Dictionary<string, JsonPath>(StringComparer.Ordinal), Indexes = new List<int>() };
                        level.Add(id, item);
                    }
                    else if (item.PathType != JsonPathType.Array)
                    {
                        throw new InvalidOperationException();
                    }
                    level = item.PathParts;
                    // Each further bracket group in the same segment adds one array level below
                    // the previous one.
                    arrayStart = part.IndexOf('[', arrayEnd + 1);
                    while (arrayStart >= 0)
                    {
                        arrayEnd = part.IndexOf(']', arrayStart + 1);
                        if (arrayEnd < 0)
                        {
                            throw new Exception("Invalid json path: " + path);
                        }
                        id = part.Substring(arrayStart + 1, arrayEnd - arrayStart - 1);
                        if (!level.TryGetValue(id, out item))
                        {
                            item = new JsonPath { PathType = JsonPathType.Array, PathParts = new Dictionary<string, JsonPath>(StringComparer.Ordinal), Indexes = new List<int>() };
                            level.Add(id, item);
                        }
                        else if (item.PathType != JsonPathType.Array)
                        {
                            throw new InvalidOperationException();
                        }
                        level = item.PathParts;
                        arrayStart = part.IndexOf('[', arrayEnd + 1);
                    }
                }
                else
                {
                    // A segment without a bracket is a plain property name, including an empty one
                    // from a..b or a name taken out of quotes by GetParts.
                    id = part;
                    if (!level.TryGetValue(id, out item))
                    {
                        item = new JsonPath { PathType = JsonPathType.Property, PathParts = new Dictionary<string, JsonPath>(StringComparer.Ordinal), Indexes = new List<int>() };
                        level.Add(id, item);
                    }
                    else if (item.PathType != JsonPathType.Property)
                    {
                        throw new InvalidOperationException();
                    }
                    level = item.PathParts;
                }

                if (isLast)
                {
                    // item is the node for the segment's last bracket group or name, which is
                    // where the path ends.
                    item.Indexes.Add(index);
                }
            }
        }
    }
}
