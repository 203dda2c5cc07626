/*
 * Parses the XML id streams used for object and collection references. An object stream is one
 * element whose name is the class id and whose attribute values, in order, are the object ids. A
 * collection stream is a COLLECTION element carrying a CLASSID attribute, followed by such
 * elements. Both public methods read through an XmlReader in fragment mode and hand it to the
 * private helpers, which expect the reader to be positioned on the element they read.
 */
using ZenreNor.PlatformServices.Shared.Common;
using ZenreNor.PlatformServices.Shared.Protocol;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;

namespace ZenreNor.MacAllan
{
    internal static class MobileIdStreamer
    {

        #region Private

        private const string CollectionElementName = "COLLECTION";
        private const string ClassIdAttributeName = "CLASSID";

        #endregion

        #region AjaxIdStreamer Members


        public static HiXCollectionReference ToCollectionReference(string stream)
        {
            if (string.IsNullOrEmpty(stream))
            {
                throw new ArgumentException("stream has no content", nameof(stream));
            }

            using (StringReader sr = new StringReader(stream))
            {
                XmlReaderSettings xrs = new XmlReaderSettings();
                // Fragment conformance lets the stream be a bare element without the rules of a
                // complete document.
                xrs.ConformanceLevel = ConformanceLevel.Fragment;

                using (XmlReader xr = XmlReader.Create(sr, xrs))
                {
                    var idArrays = ReadCollectionIds(xr, out var classId);
                    // Null means the reader found no node at all. A self-closing COLLECTION
                    // element yields an empty list and so an empty collection.
                    if (idArrays == null)
                    {
                        throw new Exception("no collection read from stream");
                    }
                    else
                    {
                        HiXCollectionReference collectionReference = new HiXCollectionReference(classId);
                        // Every entry takes the collection's class id; the element names inside
                        // the collection are not used.
                        collectionReference.AddRange(idArrays.Select(ids => new HiXObjectReference(classId, ids)));
                        return collectionReference;
                    }
                }
            }


        }

        private static IEnumerable<string[]> ReadCollectionIds(XmlReader reader, out string classId)
        {
            if (reader == null)
            {
                throw new ArgumentNullException(nameof(reader));
            }

            //lees <COLLECTION CLASSID="classId"/>
            if (!reader.Read())
            {
                classId = null;
                return null;
            }

            if (!reader.Name.Equals(MobileIdStreamer.CollectionElementName))
            {
                throw new Exception("invalid stream");
            }
            reader.MoveToAttribute(MobileIdStreamer.ClassIdAttributeName);
            // Reads the CLASSID value while positioned on the attribute. The following Read moves
            // on to the first child or, for a self-closing element, to the end of the stream.
            classId = reader.ReadContentAsString();
            reader.Read();

            // lees lijst van <CLASSID .../> elementen

            var classIdArrays = new List<string[]>();
            // The loop stops at the end of the stream or at the COLLECTION end tag. Every node
            // visited in between becomes one entry, so child elements must follow each other with
            // no text or whitespace between them. For <COLLECTION CLASSID="C1"><C1 a="7"
            // b="8"/></COLLECTION> this gives the single array ["7","8"].
            while (!reader.EOF && !reader.Name.Equals(MobileIdStreamer.CollectionElementName))
            {
                var objectIds = ReadObjectIds(reader, out var _);
                classIdArrays.Add(objectIds);
                reader.Read();
            }

            return classIdArrays;
        }

        public static HiXObjectReference ToObjectReference(string stream)
        {
            if (string.IsNullOrEmpty(stream))
            {
                throw new ArgumentException("stream has no content", nameof(stream));
            }

            using (StringReader sr = new StringReader(stream))
            {
                XmlReaderSettings xrs = new XmlReaderSettings();
                xrs.ConformanceLevel = ConformanceLevel.Fragment;

                using (XmlReader xr = XmlReader.Create(sr, xrs))
                {
                    if (xr.Read())
                    {
                        var objectIds = ReadObjectIds(xr, out var objectType);
                        // The element's name becomes the class id, so <C1 a="7" b="8"/> gives
                        // class id "C1" with ids ["7","8"].
                        return new HiXObjectReference(objectType, objectIds);
                    }
                    else
                    {
                        throw new Exception("no object read from stream");
                    }
                }
            }
        }

        private static string[] ReadObjectIds(XmlReader reader, out string classId)
        {
            if (reader == null)
            {
                throw new ArgumentNullException(nameof(reader));
            }

            // lees <CLASSID>waarde</CLASSID>
            classId = reader.Name;
            // Mobile - implementation to support multiple attributes
            var result = new List<string>();

            // Attribute names are ignored; only their values are taken, in document order. An
            // element with no attributes gives an empty array.
            for (int s = 0; s < reader.AttributeCount; s++)
            {
                var nextAttribute = reader.GetAttribute(s);
                result.Add(nextAttribute);
            }

            return result.ToArray();
        }

        #endregion
    }
}
