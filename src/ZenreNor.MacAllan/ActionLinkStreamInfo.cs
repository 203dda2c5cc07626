using System;

namespace ZenreNor.MacAllan {
    /// <summary>
    /// Actionlink stream action link metadata container
    /// </summary>
    internal sealed class ActionLinkStreamInfo : IActionLinkStreamInfo {
        private readonly ActionLink _actionLink;

        /// <summary>
        /// Flag to indicate if the action link steam has a valid signature
        /// </summary>
        public bool IsValidSignature { get; } = true;

        /// <summary>
        /// A null link is allowed and makes every property fall back to its empty value.
        /// isValidSignature is stored independently, so a failed read can still leave a link here.
        /// </summary>
        internal ActionLinkStreamInfo(ActionLink actionLink, bool isValidSignature) {
            IsValidSignature = isValidSignature;
            _actionLink = actionLink;
        }

        /// <summary>
        /// Indicates if the actionlink is available, this can depend on the context used to create the stream
        /// </summary>
        public bool IsAvailable => _actionLink != null;

        /// <summary>
        /// Get the actionlink text
        /// </summary>
        public string Text {
            get {
                if (IsAvailable) {
                    return _actionLink.Text;
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Get the actionlink description
        /// </summary>
        public string Description {
            get {
                if (IsAvailable) {
                    return _actionLink.Description;
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Get the actionlink folder
        /// </summary>
        public string Folder {
            get {
                if (IsAvailable) {
                    return _actionLink.Folder;
                }
                return string.Empty;
            }
        }
        /// <summary>
        /// Get the image id
        /// </summary>
        public Guid ImageId {
            get {
                if (IsAvailable) {
                    return _actionLink.ImageId;
                }
                // Guid.Empty stands for "no link", the same way the string properties return
                // empty.
                return Guid.Empty;
            }
        }

        /// <summary>
        /// Get the actionlink uri
        /// </summary>
        public string Uri {
            get {
                if (IsAvailable) {
                    return _actionLink.Uri;
                }
                return string.Empty;
            }
        }
    }
}
