/*
 * Associates a view with a domain reference and with per-field-path domain overrides. DomainId can
 * be changed only while the object is unlocked. FieldPaths is a named collection keyed through
 * each item's INamedItem name, which is its field path.
 */
using System;
using ZenreNor.PlatformServices.Shared.Common;
using System.Runtime.Serialization;

namespace ZenreNor.PlatformServices.Shared.Protocol {
    [Serializable]
    [DataContract( Namespace = "http://schemas.platform.example/platformservices/datacontract" )]
    public sealed class ViewDomain : SealableObject {
        HiXObjectReference _domainId;
        SealableNamedCollection<ViewFieldPathDomain> _fieldPaths;

        [DataMember]
        [DisableHiXClassIdValidation]
        public HiXObjectReference DomainId {
            get => _domainId;
            // The value is assigned only after EnsureUnlocked, the sealing guard inherited from
            // SealableObject.
            set {
                EnsureUnlocked();
                _domainId = value;
            }
        }

        [DataMember]
        public SealableNamedCollection<ViewFieldPathDomain> FieldPaths {
            get {
                // The collection is created lazily, which also covers a null left by
                // deserialization, so callers always get a usable collection.
                if (null == _fieldPaths)
                    _fieldPaths = new SealableNamedCollection<ViewFieldPathDomain>( sealOnEnumeration: true );
                return _fieldPaths;
            }

            private set => _fieldPaths = value;
        }
    }
}
