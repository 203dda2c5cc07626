/*
 * Adds an attribute to an element, or replaces one with the same name, looking up the namespace
 * URI for the prefix in the namespace manager; with no prefix the attribute gets an empty
 * namespace.
 */
namespace ZenreNor.PlatformServices.Shared.Utilities {
  using System;
  using System.Xml;

  public static class XmlDocumentUtility {
    public static void CreateAttribute(XmlDocument xdoc, XmlNamespaceManager manager, XmlElement element, string prefix, string name, string value) {
      var ns = string.Empty;
      if (!String.IsNullOrEmpty(prefix)) {
        ns = manager.LookupNamespace(prefix);
      }
      var attr = xdoc.CreateAttribute(prefix, name, ns);
      attr.Value = value;
      element.SetAttributeNode(attr);
    }
  }
}
