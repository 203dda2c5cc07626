/*
 * Maps one field path of a view to a class id, a domain reference, or both. Each constructor
 * leaves the unused member null. Instances are immutable after construction or deserialization.
 */
using System;
using ZenreNor.PlatformServices.Shared.Common;
using System.Runtime.Serialization;

namespace ZenreNor.PlatformServices.Shared.Protocol {
    [Serializable]
    [DataContract( Namespace = "http://schemas.platform.example/platformservices/datacontract" )]
    public sealed class ViewFieldPathDomain : INamedItem {
        ViewFieldPathDomain() { }
        /// <summary>
        /// Only the ClassId is set here, so DomainId stays null.
        /// </summary>
        public ViewFieldPathDomain( string fieldPath, string classId ) {
            FieldPath = fieldPath;
            ClassId = classId;
        }

        /// <summary>
        /// Only the DomainId is set here, so ClassId stays null.
        /// </summary>
        public ViewFieldPathDomain( string fieldPath, HiXObjectReference domainId ) {
            FieldPath = fieldPath;
            DomainId = domainId;
        }

        public ViewFieldPathDomain( string fieldPath, string classId, HiXObjectReference domainId ) {
            FieldPath = fieldPath;
            ClassId = classId;
            DomainId = domainId;
        }

        [DataMember]
        public string ClassId { get; private set; }

        [DataMember]
        [DisableHiXClassIdValidation]
        public HiXObjectReference DomainId { get; private set; }

        [DataMember]
        public string FieldPath { get; private set; }

        #region INamedItem

        /// <summary>
        /// Exposes FieldPath as the name used by named collections such as ViewDomain.FieldPaths,
        /// so entries are keyed by field path.
        /// </summary>
        string INamedItem.Name => FieldPath;

        #endregion
    }
}
