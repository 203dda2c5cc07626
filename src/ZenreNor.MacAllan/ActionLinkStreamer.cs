/*
 * Routes action link streams to the processor for their format version and offers helpers built on
 * top of that routing. TryStreamToActionLink and its async variant read the root's Version
 * attribute: "3" goes to the shared CurrentStreamProcessor, while "1" and "2" are reparsed as an
 * XmlDocument and handed to the version 1 or version 2 processor. Any other version throws. The
 * comparison helpers build links from both streams and compare them with one of two shared
 * comparers. The info helpers wrap the result and the link in an ActionLinkStreamInfo.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading.Tasks;
using System.Xml;
using System.Xml.Linq;

namespace ZenreNor.MacAllan {
    /// <summary>
    /// Static class to stream actionlinks
    /// </summary>
    internal static class ActionLinkStreamer {
        /// <summary>
        /// Both comparers are single static instances shared by every comparison call.
        /// </summary>
        private static readonly ActionLinkComparer _actionLinkComparer = new ActionLinkComparer();
        private static readonly ActionLinkComparerWithSameActionAndParameters _actionLinkAndParametersComparer = new ActionLinkComparerWithSameActionAndParameters();

		/// <summary>
		/// ActionLinkStream.AddParameter also uses this processor to build parameter elements for
		/// new-format streams, so stream reading and stream editing share one format.
		/// </summary>
		internal static IActionLinkStreamProcessor CurrentStreamProcessor { get; } = new ActionLinkStreamProcessorV3();
        /// <summary>
        /// Matched ordinally against the Version attribute; only this exact text takes the
        /// current-processor path.
        /// </summary>
        internal const string CurrentVersion = "3";

        /// <summary>
        /// Compares if two actionlinkstreams describe a similar actionlink with same action and parameters
        /// </summary>
        /// <returns>true if the action and parameters are the same</returns>
        [DebuggerStepThrough]
        public static bool CompareActionLinkStreamSameActionAndParameters(string actionLinkStream1, string actionLinkStream2) => InternalCompareActionLinkStream(actionLinkStream1, actionLinkStream2, _actionLinkAndParametersComparer);

        /// <summary>
        /// Compares if two actionlinkstreams describe a similar actionlink
        /// </summary>
        /// <returns>true if the actionlinks would be the same if created</returns>
        /// <remarks>Streams may be markup wise different and result in still equal actionlinks</remarks>
        [DebuggerStepThrough]
        public static bool CompareActionLinkStream(string actionLinkStream1, string actionLinkStream2) => InternalCompareActionLinkStream(actionLinkStream1, actionLinkStream2, _actionLinkComparer);

        private static bool InternalCompareActionLinkStream(string actionLinkStream1, string actionLinkStream2, IEqualityComparer<ActionLink> comparer) {
            // Identical text, including two null streams, counts as equal without any parsing.
            if (string.Equals(actionLinkStream1, actionLinkStream2, StringComparison.Ordinal)) {
                return true;
            }
            if (string.IsNullOrEmpty(actionLinkStream1) || string.IsNullOrEmpty(actionLinkStream2)) {
                return false;
            }
            // The Action attributes are compared first, which rejects different actions without
            // building either link.
            var action1Uri = XDocument.Parse(actionLinkStream1).Root.Attribute("Action")?.Value;
            var action2Uri = XDocument.Parse(actionLinkStream2).Root.Attribute("Action")?.Value;
            // Different actions are rejected only when both roots carry an Action attribute; if
            // either one lacks it, both links are built and compared in full.
            if (action1Uri != null && action2Uri != null && !string.Equals(action1Uri, action2Uri, StringComparison.Ordinal)) {
                return false;
            }
            // Both links are built with a null context, so the comparer sees links without context
            // data.
            var a1 = ActionLink.FromStream(actionLinkStream1, null, true);
            var a2 = ActionLink.FromStream(actionLinkStream2, null, true);
            return comparer.Equals(a1, a2);
        }

        /// <summary>
        /// Get the actionUri from an actionlinkstream
        /// </summary>
        /// <remarks>This method does not check if the stream is valid, the actionuri could be manually parsed from the stream</remarks>
        public static string ActionUriFromActionLinkStream(string stream) {
            // Whitespace-only input also raises ArgumentNullException, not only null.
            if (string.IsNullOrWhiteSpace(stream)) {
                throw new ArgumentNullException(nameof(stream));
            }
            // Returns the text between the first two double quotes. For <ActionLink
            // Action="Ctrl/Act" Version="3"> that is "Ctrl/Act", but if another attribute came
            // first its value would be returned instead.
            var startIndex = stream.IndexOf("\"", StringComparison.Ordinal);
            if (startIndex != -1) {
                var endIndex = stream.IndexOf("\"", startIndex + 1, StringComparison.Ordinal);
                if (endIndex != -1) {
                    return stream.Substring(startIndex + 1, endIndex - startIndex - 1);
                }
            }
            // The result is null when the stream has fewer than two double quotes, for example
            // when single-quoted attributes are used.
            return null;
        }

        [DebuggerStepThrough]
        public static string ActionLinkToStream(ActionLink actionLink) => CurrentStreamProcessor.ActionLinkToStream(actionLink);

        /// <summary>
        /// Parameter values are always applied here; any false result from TryStreamToActionLink
        /// becomes null.
        /// </summary>
        public static ActionLink StreamToActionLink(string stream, object context, bool throwErrors = true) {
            if (TryStreamToActionLink(stream, context, throwErrors, true, out var actionLink)) {
                return actionLink;
            }
            return null;
        }

        public static async Task<ActionLink> StreamToActionLinkAsync(string stream, object context, bool throwErrors = true) {
            var actionLink = default(ActionLink);
            // Async methods cannot have out parameters, so the link comes back through a callback
            // that writes the captured local.
            if (await TryStreamToActionLinkAsync(stream, context, throwErrors, true, link => actionLink = link)) {
                return actionLink;
            }
            return null;
        }

        /// <summary>
        /// Runs with errors suppressed and without applying parameter values, so only the action
        /// and the parameter names are checked.
        /// </summary>
        [DebuggerStepThrough]
        public static bool CheckValidSignatureAndGetActionMetadata(string stream, out ActionLink actionLink,
			object context) => TryStreamToActionLink(stream, context, false, false, out actionLink);

        public static IActionLinkStreamInfo InfoFromStream(string stream) {
            // With a null context, a version 2 stream whose HasContext is "True" yields false,
            // while a version 1 stream with a HasContext attribute throws.
            bool isValidSignature = CheckValidSignatureAndGetActionMetadata(stream, out var actionLink, null);
            return new ActionLinkStreamInfo(actionLink, isValidSignature);
        }

        public static IActionLinkStreamInfo InfoFromStreamIgnoreEmptyContext(string stream, object context, bool throwErrors) {
            // The placeholder object gets past the context checks, but parameter values are
            // applied only when the caller gave a real context.
            var innerContext = context ?? ObjectHelper.CreateVoidObject();
            var ret = TryStreamToActionLink(stream, innerContext, throwErrors, context != null, out var actionLink);
            return new ActionLinkStreamInfo(actionLink, ret);
        }

        internal static bool TryStreamToActionLink(string stream, object context, bool throwErrors,
			bool processParameterValues, out ActionLink actionLink) {
            // Malformed XML makes XDocument.Parse throw, and a missing Version attribute makes
            // .Value throw NullReferenceException, whatever throwErrors says.
            var actionLinkElement = XDocument.Parse(stream).Root;
            var version = actionLinkElement.Attribute("Version").Value;
            if (version == CurrentVersion) {
                return CurrentStreamProcessor.TryStreamToActionLink(actionLinkElement, context,
                    throwErrors, processParameterValues, out actionLink);
            }
            // Older versions get the original string because their processors use
            // System.Xml.XmlElement rather than the XElement parsed above.
            return OldStreamToActionLink(stream, context, throwErrors, processParameterValues, out actionLink, version);
        }

        internal static async Task<bool> TryStreamToActionLinkAsync(string stream, object context, bool throwErrors,
			bool processParameterValues, Action<ActionLink> onActionLinkProvided) {
            var actionLinkElement = XDocument.Parse(stream).Root;
            var version = actionLinkElement.Attribute("Version").Value;
            if (version == CurrentVersion) {
                return await CurrentStreamProcessor.TryStreamToActionLinkAsync(actionLinkElement, context,
                    throwErrors, processParameterValues, onActionLinkProvided);
            }
            // The older processors are synchronous, so their result is passed to the callback
            // directly and reported as a completed task.
            if (OldStreamToActionLink(stream, context, throwErrors, processParameterValues, out var link, version)) {
                onActionLinkProvided(link);
                return true;
            }
            return false;
        }

        private static bool OldStreamToActionLink(string stream, object context, bool throwErrors, bool processParameterValues,
			out ActionLink actionLink, string version) {
            var document = new XmlDocument();
            document.LoadXml(stream);
            switch (version) {
                case "1":
                    return ActionLinkStreamProcessorV1.StreamToActionLink(document.DocumentElement, context, throwErrors, processParameterValues, out actionLink);
                case "2":
                    return ActionLinkStreamProcessorV2.StreamToActionLink(document.DocumentElement, context, throwErrors, processParameterValues, out actionLink);
                default:
                    // Any version other than "1", "2" or the current one throws here, regardless
                    // of throwErrors.
                    throw new InvalidOperationException(FormattableString.Invariant($"Unknown actionlink stream version {version}"));
            }
        }

    }
}
