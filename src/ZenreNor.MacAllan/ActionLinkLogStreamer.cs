using System;
using System.Xml;
using System.Text;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.MacAllan
{
	/// <summary>
	/// Returns an ActionLinkStream for a given ActionUri.
	/// This results in a XML-formatted string containg all parameters of an ActionLink.
	/// All exceptions will be swallowed, so it also returns all data that could be converted.
	/// </summary>
	internal static class ActionLinkLogStreamer
	{
		/// <summary>
		/// Name of the element that contains the ActionLink data.
		/// </summary>
		private const string ActionLinkElementName = "ActionLink";

		/// <summary>
		/// Name of the element that contains the parameter data.
		/// </summary>
		private const string ActionLinkParametersElementName = "Parameters";

		/// <summary>
		/// That text that will be placed in xml when a value in HML is null.
		/// </summary>
		private const string NullValue = "{x:Null}";

		/// <summary>
		/// That text that will be placed in xml when the type of a value in HML is unknown.
		/// </summary>
		private const string UnknownValue = "#UNKNOWN#";

		/// <summary>
		/// The writer settings.
		/// </summary>
		private static readonly XmlWriterSettings _writerSettings = new XmlWriterSettings()
		{
			ConformanceLevel = ConformanceLevel.Fragment,
			OmitXmlDeclaration = true
		};

		/// <summary>
		/// Returns an actionlink stream that can be used to provide technical information about an ActionLink.
		/// </summary>
		/// <param name="actionLink">The ActionLink for which you want to retrieve an ActionLinkStream.</param>
		/// <returns></returns>
		internal static string ToLogStream(ActionLink actionLink)
		{
			// A null link gives null rather than an empty fragment.
			if (actionLink is null)
				return null;

			var resultXml = new StringBuilder();
			// Fragment conformance with no declaration lets the result be embedded as plain text
			// in trace data.
			using (var xmlWriter = XmlWriter.Create(resultXml, _writerSettings))
			{
				ToLogStream(actionLink, xmlWriter);
			}
			return resultXml.ToString();
		}

		/// <summary>
		/// Returns an ActionLinkStream as xml for an ActionLink.
		/// </summary>
		/// <param name="link"></param>
		/// <param name="xmlWriter"></param>
		private static void ToLogStream(ActionLink link, XmlWriter xmlWriter)
		{
			// Any failure leaves whatever was already written in the writer, so a partial fragment
			// is returned instead of nothing.
			try
			{
				xmlWriter.WriteStartElement(ActionLinkElementName);
				WriteActionUriAttribute(link.Uri, xmlWriter);

				xmlWriter.WriteStartElement(ActionLinkParametersElementName);
				// Enumerable to prevent we actually modify the value or modify the collection.
				// Because we are serializing, we only access metadata and not the value itself.
				foreach (ActionLinkParameter parameter in link.Parameters)
				{
					WriteActionExecutionParameter(parameter, xmlWriter);
				}
				xmlWriter.WriteEndElement(); // End of Parameters element.

				xmlWriter.WriteEndElement(); // End of action element.
			}
			catch
			{
				// If this data can't be converted, we can just accept the lesser quality data.
			}
		}

		/// <summary>
		/// Writes the Name and Value attributes for an action execution parameter.
		/// </summary>
		/// <param name="uri"></param>
		/// <param name="writer"></param>
		private static void WriteActionUriAttribute(string uri, XmlWriter writer)
		{
			writer.WriteAttributeString("Action", uri);
		}

		/// <summary>
		/// Writes the Name and Value attributes for an action execution parameter.
		/// </summary>
		/// <param name="parameter"></param>
		/// <param name="writer"></param>
		private static void WriteActionExecutionParameter(ActionLinkParameter parameter, XmlWriter writer)
		{
			var valueStream = ActionExecutionParameterValueToStream(parameter);

			WriteActionExecutionParameter(parameter.Name, valueStream, writer);
		}

		/// <summary>
		/// Writes the Name and Value attributes for an action execution parameter.
		/// </summary>
		/// <param name="name"></param>
		/// <param name="valueStream"></param>
		/// <param name="writer"></param>
		private static void WriteActionExecutionParameter(string name, string valueStream, XmlWriter writer)
		{
			writer.WriteStartElement("Parameter");
			writer.WriteAttributeString("Name", name);

			// Both null and empty values are written as the null marker, so an empty string cannot
			// be told apart from null in the output.
			if (!string.IsNullOrEmpty(valueStream))
			{
				writer.WriteAttributeString("Value", valueStream);
			}
			else
			{
				// We don't really need the value if it is not signed, but this indicates the field was null.
				writer.WriteAttributeString("Value", NullValue);
			}

			writer.WriteEndElement(); // End of parameter element.
		}

		/// <summary>
		/// Converts the value of an action execution parameter to a an XML fragment representing the stream.
		/// </summary>
		/// <param name="parameter"></param>
		/// <returns></returns>
		private static string ActionExecutionParameterValueToStream(ActionLinkParameter parameter)
		{
			try
			{
				// A parameter without a value returns null here, which the caller writes as the
				// null marker.
				if (parameter.HasValue)
					return ReplaceInvalidXmlCharacters(ValueToString(parameter.Value));
			}
			catch
			{

			}

			return null;
		}

		private static string ValueToString(object value)
		{
			switch (value)
			{
				case null:
					return NullValue;
				// A string equal to the null marker, after leading backslashes and spaces, gets
				// one extra backslash. For example, "{x:Null}" is written as "\{x:Null}", so a
				// real null and that text stay distinct.
				case string s:
					// String may not start with '\' or ' ' because those characters indicate nulls or markup extensions.
					return s.TrimStart('\\', ' ') == NullValue ? "\\" + s : s;
				case int i:
					return XmlConvert.ToString(i);
				case bool b:
					return XmlConvert.ToString(b);
				case System.DateTime dateTime:
					// DateTime values are written in local time with the offset, so traces from
					// different time zones stay comparable.
					return XmlConvert.ToString(dateTime, XmlDateTimeSerializationMode.Local);
				case double d:
					return XmlConvert.ToString(d);
				case HiXObjectReference o:
					return ObjectToString(o);
				case HiXCollectionReference c:
					return CollectionToString(c);
				case Enum e:
					return e.ToString();
				// Only the listed types are written. Anything else, including other value types
				// such as long or decimal, becomes the unknown marker, so arbitrary object
				// contents never reach the log.
				default:
					// in other cases it is a custom type, or a (unkown) mobile object.
					return UnknownValue;
			}
		}

		/// <summary>
		/// Creates an xml fragment for the given HiXCollectionReference.
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		private static string CollectionToString(HiXCollectionReference value)
		{
			var resultXml = new StringBuilder();

			// A separate writer is used because the fragment becomes an attribute value of the
			// outer writer, which escapes it.
			using (var xmlWriter = XmlWriter.Create(resultXml, new XmlWriterSettings { ConformanceLevel = ConformanceLevel.Fragment }))
			{
				WriteCollection(xmlWriter, value);

				// Close flushes the writer before the builder is read; without it the string could
				// be incomplete.
				xmlWriter.Close();

				return resultXml.ToString();
			}
		}

		/// <summary>
		/// Creates an xml fragment for the given HiXObjectReference.
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		private static string ObjectToString(HiXObjectReference value)
		{
			var resultXml = new StringBuilder();

			using (var xmlWriter = XmlWriter.Create(resultXml, new XmlWriterSettings { ConformanceLevel = ConformanceLevel.Fragment }))
			{
				WriteObject(xmlWriter, value);

				xmlWriter.Close();

				return resultXml.ToString();
			}
		}

		/// <summary>
		/// Writes the collection to the specified xml writer.
		/// </summary>
		/// <param name="writer"></param>
		/// <param name="collection"></param>
		private static void WriteCollection(XmlWriter writer, HiXCollectionReference collection)
		{
			// The exception is caught by the value-to-stream wrapper, which turns the parameter
			// into the null marker.
			if (collection is null)
			{
				throw new ArgumentNullException(nameof(collection));
			}

			// Write the start of the collection.
			writer.WriteStartElement("COLLECTION");

			// Write the class id of the collection as attribute of the collection element.
			writer.WriteAttributeString("CLASSID", collection.ClassId);

			// Write the objects of the collection as child elements.
			foreach (var element in collection)
			{
				WriteObject(writer, element);
			}

			// Write end of the collection.
			writer.WriteEndElement();
		}

		/// <summary>
		/// Writes the object to the specified xml writer.
		/// </summary>
		/// <param name="writer"></param>
		/// <param name="obj"></param>
		private static void WriteObject(XmlWriter writer, HiXObjectReference obj)
		{
			if (obj == null)
			{
				throw new ArgumentNullException(nameof(obj));
			}

			// Start the object xml.
			writer.WriteStartElement(obj.ClassId);

			// Write any attributes in the form <ClassId ID="Object ID">.
			int idIndex = 0;
			foreach (var objectId in obj.ObjectIds)
			{
				// The first id is written as the ID attribute; further ids are written as
				// ID2, ID3 and so on, so every attribute name on the element stays unique.
				writer.WriteStartAttribute(idIndex++ == 0 ? "ID" : "ID" + idIndex);
				writer.WriteString(objectId);
				writer.WriteEndAttribute();
			}

			// Write end of the object.
			writer.WriteEndElement();
		}

		/// <summary>
		/// Replaces characters in a string that invalidate an xml string with spaces.
		/// </summary>
		/// <param name="text"></param>
		/// <returns></returns>
		private static string ReplaceInvalidXmlCharacters(string text)
		{
			if (string.IsNullOrEmpty(text))
			{
				return text;
			}

			var chars = text.ToCharArray();
			const char spaceChar = ' ';
			const char tabChar = '\t';
			const char lfChar = '\n';
			const char crChar = '\r';
			const ushort upperCharLimit = 0xD7FF;
			const ushort lowerCharLimit = 0xE000;
			const ushort maxUnicodeCharValue = 0xFFFD;

			// Chars allowed in XML 1.0 are tab, LF, CR, 0x20 to 0xD7FF and 0xE000 to 0xFFFD.
			// Everything else becomes a space, including both halves of a surrogate pair, so a
			// character outside the basic plane ends up as two spaces.
			for (int i = 0; i < text.Length; i++)
			{
				if (chars[i] >= spaceChar && chars[i] <= upperCharLimit
					|| chars[i] == tabChar
					|| chars[i] == lfChar
					|| chars[i] == crChar
					|| (chars[i] >= lowerCharLimit && chars[i] <= maxUnicodeCharValue))
				{
					continue;
				}
				else
				{
					chars[i] = spaceChar;
				}
			}

			return new string(chars);
		}
	}
}
