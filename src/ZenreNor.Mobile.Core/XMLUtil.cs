/*
 * Turns rich-text XML or plain strings into short display text, and wraps plain text in that XML
 * form. Convert reads a field's display value or a string. It flattens text that starts with an
 * XML declaration and then keeps the first lines, one by default.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Services.Interface;

using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Linq;

namespace ZenreNor.Mobile.Core
{
	public static class XMLUtil
	{
		public static string Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			string xml = "";
			if (value is ObjectModelField)
			{
				xml = ((ObjectModelField)value).DisplayValue;
			}
			else if (value is string)
			{
				xml = (string)value;
			}
			else
			{
				throw new InvalidCastException("XmlToMaxLinesConverter requires a string as input");
			}

			// Only text that starts with an XML declaration after leading whitespace is flattened;
			// other markup passes through unchanged.
			if (xml != "" && xml.TrimStart().StartsWith("<?xml"))
			{
				xml = TransformXml(xml);
			}

			var maxLines = 1;
			if (parameter != null)
			{
				// Only string or integer parameters set the limit, and other types keep the
				// default of one. A non-numeric string makes int.Parse throw.
				if (parameter is string || parameter is int || parameter is short || parameter is long)
				{
					if (parameter is int || parameter is short || parameter is long)
					{
						maxLines = System.Convert.ToInt32(parameter);
					}
					else if (parameter is string)
					{
						maxLines = int.Parse((string)parameter);
					}
				}
			}

			// A zero or negative limit returns the whole text. Example: with maxLines 2,
			// "a\r\nb\nc" splits into a, b and c, and a and b are returned joined by the platform
			// newline.
			if (maxLines > 0)
			{
				var truncated = xml
					.Split(new[] { "\r\n", "\r", "\n" }, StringSplitOptions.None)
					.Take(maxLines)
					.ToArray();
				return string.Join(Environment.NewLine, truncated);
			}
			else
			{
				return xml;
			}
		}

		static private string TransformXml(string sourceXmlText)
		{
			try
			{
				var root = XElement.Parse(sourceXmlText);
				return TransformXml(root);
			}
			catch (Exception e)
			{
				// On a parse failure the raw text is logged and returned unchanged, so the caller
				// still gets something to show.
				ServiceLocator.Default.GetService<ILogService>().LogWarning("XML transform error for " + sourceXmlText + ": " + e.Message);
				return sourceXmlText;
			}
		}

		private static string AggregateNameValuesForElementDescendants(XElement element, XName name)
		{
			return element.Descendants(name)
				.Select(s => s.Value)
				.Aggregate(new StringBuilder(), (s, i) => s.Append(i), s => s.ToString());
		}

		static private string TransformXml(XElement root)
		{
			var returnText = string.Empty;
			// Only direct children are walked. A Paragraph adds the Text values of its TextParts
			// and the Title values of its Links, with no separator between paragraphs. A list
			// recurses, and each ListItem becomes a bullet line.
			foreach (var e in root.Elements())
			{
				if (e.Name == "Paragraph")
				{
					foreach (var d in e.Descendants())
					{
						if (d.Name == "TextPart")
						{
							returnText += AggregateNameValuesForElementDescendants(d, "Text");
						}
						else if (d.Name == "Link")
						{
							returnText += AggregateNameValuesForElementDescendants(d, "Title");
						}
					}
				}
				else if (e.Name == "UnorderedList")
				{
					// avoid beginning with a linebreak
					if (!string.IsNullOrEmpty(returnText))
					{
						returnText += Environment.NewLine;
					}
					returnText += TransformXml(e);
				}
				else if (e.Name == "ListItem")
				{
					var itemTransform = TransformXml(e);
					var linebreak = !string.IsNullOrEmpty(itemTransform) ? Environment.NewLine : string.Empty;
					// An empty item still gets a bullet but no line break, so the next content
					// follows on the same line.
					returnText += "• " + itemTransform + linebreak;
				}
			}
			return returnText;
		}

		/// <summary>
		/// Create valid Xml for the given plain text string.
		/// </summary>
		/// <param name="plainText">Text</param>
		/// <returns>Valid Xml</returns>
		public static string GetXmlFromPlainText(string plainText)
		{
			if (string.IsNullOrEmpty(plainText))
			{
				return string.Empty;
			}

			// Creates Xml conforming to the XML data-type of SUMMARY / RESPONSE_TEXT
			using (var memoryStream = new MemoryStream())
			{
				var writerSettings = new XmlWriterSettings
				{
					OmitXmlDeclaration = true,
					Encoding = new UTF8Encoding(false, true),
					ConformanceLevel = ConformanceLevel.Fragment,
					CheckCharacters = false
				};

				using (var writer = XmlWriter.Create(memoryStream, writerSettings))
				{
					writer.WriteStartElement("Document");
					writer.WriteStartElement("Paragraph");

					writer.WriteStartElement("TextPart");

					writer.WriteStartElement("Text");
					// xml:space="preserve" keeps leading, trailing and repeated spaces when the
					// text is read back.
					writer.WriteAttributeString("xml", "space", null, "preserve");
					writer.WriteString(plainText);
					writer.WriteEndElement(); // </Text>

					writer.WriteEndElement(); // </TextPart>

					writer.WriteEndElement(); // </Paragraph>
					writer.WriteEndElement(); // </Document>
				}

				// The encoding writes no byte-order mark, so the decoded string begins directly
				// with the Document element.
				return Encoding.UTF8.GetString(memoryStream.ToArray());
			}
		}
	}
}
