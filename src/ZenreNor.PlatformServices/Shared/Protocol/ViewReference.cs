/*
 * References an external view file by URI and file type. Unlike most types here, it has a public
 * parameterless constructor and public setters, each guarded by EnsureUnlocked, so it can be
 * filled in property by property until sealed.
 */
using System;
using System.Runtime.Serialization;
using ZenreNor.PlatformServices.Shared.Common;

namespace ZenreNor.PlatformServices.Shared.Protocol {
    [Serializable]
    [DataContract( Namespace = "http://schemas.platform.example/platformservices/datacontract" )]
    public sealed class ViewReference : SealableObject, INamedItem {
        private string _uri;
        private string _fileType;

        public ViewReference() {}

        /// <summary>
        /// Neither argument is validated, so null or empty values are stored as given.
        /// </summary>
        public ViewReference( string fileType, string uri ) {
            FileType = fileType;
            Uri = uri;
        }

        [DataMember]
        public string Uri {
            get => _uri;
            set {
                EnsureUnlocked();
                _uri = value;
            }
        }

        [DataMember]
        public string FileType {
            get => _fileType;
            set {
                EnsureUnlocked();
                _fileType = value;
            }
        }

        #region INamedItem
        /// <summary>
        /// References are named by Uri, so a named collection such as ViewObject.ViewReferences
        /// keys them by URI.
        /// </summary>
        string INamedItem.Name => Uri;
        #endregion
    }
}
