using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace ZenreNor.MacAllan {
    /// <summary>
    /// Streaming class to process action link stream documents
    /// </summary>
    /// <remarks>
    /// Class is not thread safe
    /// </remarks>
    public sealed class ActionLinkStream : IActionLinkStream {

        /// <summary>
        /// Holds the root of the parsed document. Only the Stream setter replaces it; the parameter
        /// dictionary is not rebuilt when that happens.
        /// </summary>
        private XElement _actionLinkElement;
        private const string OldActionLinkParametersElementName = "ActionLinkParameters";
        /// <summary>
        /// Versions "1" and "2" keep parameters under ActionLinkParameters, while later versions
        /// use Parameters. Every lookup and insert must pick the matching container.
        /// </summary>
        private readonly bool _isOldStream;
        private readonly Dictionary<string, ActionLinkParameterStream> _parameterStreams = new Dictionary<string, ActionLinkParameterStream>();

        private ActionLinkStream(string actionLinkStream) {

            // An empty or null stream is invalid before any parsing happens. In that case
            // _actionLinkElement stays null, and Uri, Stream and Version will throw.
            IsValid = !string.IsNullOrEmpty(actionLinkStream);

            if (IsValid) {
                try {
                    _actionLinkElement = XDocument.Parse(actionLinkStream).Root;

                    var version = _actionLinkElement.Attribute("Version").Value;
                    // This is fixed at construction. AddParameter relies on it to choose the
                    // element shape and container.
                    _isOldStream = version == "1" || version == "2";

                    foreach (var parameterElement in 
					        (_isOldStream ? _actionLinkElement.Element(OldActionLinkParametersElementName).Elements()
                                          : _actionLinkElement.Element("Parameters").Elements())) {
                        var parameterName = parameterElement.Attribute("Name").Value;
                        var parameterStream = new ActionLinkParameterStream(parameterElement);
                        // With duplicate parameter names, the last element wins in the dictionary.
                        // The earlier element stays in the XML, though, and RemoveParameter will
                        // not delete it.
                        if (!_parameterStreams.ContainsKey(parameterName)) {
                            _parameterStreams.Add(parameterName, parameterStream);
                        } else {
                            _parameterStreams[parameterName] = parameterStream;
                        }
                    }
                } catch { // invalid xml, were not dealing with actionlinks
                    IsValid = false;
                }
            }
        }

        /// <summary>
        /// Get the actionUri from the stream
        /// </summary>
        public string Uri {
            get { return _actionLinkElement.Attribute("Action").Value; }
            set { _actionLinkElement.SetAttributeValue("Action", value); }
        }

        /// <summary>
        /// Get the action controller name from the uri
        /// </summary>
        /// <remarks>
        /// Modify the action controller name by changing the <see cref="Uri"/> stream
        /// </remarks>
        public string ActionControllerName {
            // This parses Uri on every get. A missing Action attribute throws here.
            get { return ActionUri.Parse(Uri).ControllerName; }
            set {
                // Only one part of the uri is replaced; the other part is kept from the current
                // Action attribute.
                var action = ActionUri.Parse(Uri);
                Uri = new ActionUri(value, action.ActionName).ToString();
            }
        }

        /// <summary>
        /// Get the action name from the uri
        /// </summary>
        /// <remarks>
        /// Modify the action name by changing the <see cref="Uri"/> stream
        /// </remarks>
        public string ActionName {
            get { return ActionUri.Parse(Uri).ActionName; }
            set {
                var action = ActionUri.Parse(Uri);
                Uri = new ActionUri(action.ControllerName, value).ToString();
            }
        }

        public string Stream {
            get { return _actionLinkElement.ToString(SaveOptions.DisableFormatting); }
            // Replacing the element does not refresh _parameterStreams or _isOldStream. Those
            // still describe the document the stream was constructed from.
            internal set { _actionLinkElement = XDocument.Parse(value).Root; }
        }

        public string Version {
            get {
                return _actionLinkElement.Attribute("Version").Value;
            }
        }
        /// <summary>
        /// Indicates wether or not the actionlink has a context object.
        /// </summary>
        /// <remarks>
        /// The actionlink will contain paths to relate to its context
        /// </remarks>
        public bool HasContext {
            get {
                // A missing attribute gives false. Any casing of "true" counts as true.
                return _actionLinkElement.Attribute("HasContext")?.Value.Equals(
                     bool.TrueString, StringComparison.OrdinalIgnoreCase) ?? false;
            }
        }

        public bool IsValid { get; }

        public static IActionLinkStream CreateStream(string actionLinkStream)
			=> new ActionLinkStream(actionLinkStream);

        /// <summary>
        /// Get an action link parameter
        /// </summary>
        /// <param name="parameterName">name of the parameter</param>
        /// <returns>The parameter or null if it does not exist</returns>
        public ActionLinkParameterStream GetParameter(string parameterName) {
            ActionLinkParameterStream parameter;
            // TryGetValue leaves the out value null when the key is absent, and that null is what
            // callers get.
            _parameterStreams.TryGetValue(parameterName, out parameter);
            return parameter;
        }

        public IEnumerable<ActionLinkParameterStream> GetParameters() => _parameterStreams.Values;

        public bool RemoveParameter(string parameterName) {
            var parameter = GetParameter(parameterName);
            if (parameter != null) {
                // The element is detached from the XML first, so Stream no longer includes it.
                parameter.ActionLinkParameterElement.Remove();
                _parameterStreams.Remove(parameterName);
                return true;
            }
            return false;
        }

        public ActionLinkParameterStream AddParameter(string parameterName) {
            XElement element;
            if (_isOldStream) {
                // Old streams use a bare ActionLinkParameter element carrying only Name. Newer
                // streams get their shape from the current processor.
                element = new XElement("ActionLinkParameter", new XAttribute("Name", parameterName));
                _actionLinkElement.Element(OldActionLinkParametersElementName).Add(element);
            } else {
                element =
                    ActionLinkStreamer.CurrentStreamProcessor
                         .CreateParameterElement(parameterName);
                _actionLinkElement.Element("Parameters").Add(element);
            }
            var parameterStream = new ActionLinkParameterStream(element);
            // Dictionary.Add throws on an existing name. That happens after the element has
            // already been appended to the XML.
            _parameterStreams.Add(parameterName, parameterStream);
            return parameterStream;

        }

        public bool RenameParameter(string oldName, string newName) {
            var parameter = GetParameter(oldName);
            if (parameter != null) {
                // The parameter's Name changes and the dictionary entry moves from oldName to newName.
                parameter.Name = newName;
                _parameterStreams.Remove(oldName);
                _parameterStreams[newName] = parameter;
                return true;
            }
            return false;
        }
    }
}
