/*
 * Wraps one current lab result exchange object for one lab request and exposes its fields as
 * properties read by attribute name. Most values are looked up again on every read. Only the
 * determination sub-object is cached; every determination property reads from it and returns null
 * when it is absent. Identity is the result object's own reference. The request is kept only as
 * its ID, which LabTest uses to find the result for a request.
 */
using System;
using System.Runtime.Serialization;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.Lab.Contracts.Data
{
    [Serializable]
    [DataContract(Namespace = "http://schemas.zenrenor.com/platformservices/datacontract")]
    public sealed class LabTestResult
    {
        /// <summary>
        /// Cache for LabDetermination. It is not a data member, so it is looked up again after
        /// deserialization.
        /// </summary>
        private ExchangeObject _labDetermination;

        [DataMember]
        public int TemplateSequenceNumber { get; private set; }

        [DataMember]
        public bool IsMasked { get; private set; }

        [DataMember]
        public int StatusColor { get; private set; }

        internal LabTestResult()
        {
        }

        /// <summary>
        /// The class id is checked before the request's null check, so a wrong object fails first
        /// even when the request is missing. Only request.ID is stored.
        /// </summary>
        public LabTestResult(ExchangeObject labResultObject, LabRequest request, bool isMasked, int templateSequenceNumber, int statusColor)
        {
            if (labResultObject == null) throw new ArgumentNullException("labResultObject");

            if (string.CompareOrdinal(labResultObject.ClassId, "LAB_HUIDIGE_UITSLAG") != 0)
            {
                throw new InvalidOperationException(string.Format("Invalid ObjectID. ClassId:'{0}' Expected classId: '{1}'", labResultObject.ClassId, "LAB_HUIDIGE_UITSLAG"));
            }
            if (request == null) throw new ArgumentNullException("request");

            LabResultObject = labResultObject;
            LabRequestId = request.ID;
            IsMasked = isMasked;
            TemplateSequenceNumber = templateSequenceNumber;
            StatusColor = statusColor;
        }

        /// <summary>
        /// Equality and the hash code both use ID, the result object's own reference.
        /// </summary>
        public override bool Equals(object obj)
        {
            return (obj is LabTestResult && ((LabTestResult)obj).ID.Equals(ID));
        }

        public override int GetHashCode()
        {
            return ID.GetHashCode();
        }

        public HiXObjectReference ID
        {
            get { return LabResultObject.ObjectId; }
        }
        /// <summary>
        /// Provides a specific representation of the exchange object state.
        /// </summary>
        [DataMember]
        [DisableHiXClassIdValidation]
        public ExchangeObject LabResultObject { get; private set; }

        [DataMember]
        [DisableHiXClassIdValidation]
        public HiXObjectReference LabRequestId { get; private set; }

        public string Comments
        {
            get { return LabResultObject.GetValue<string>(recurse: true, findAttributeName: "Comment"); }
        }

        public string Flag
        {
            get { return LabResultObject.GetValue<string>(recurse: true, findAttributeName: "Grensflag"); }
        }

        public string LimitValue
        {
            get { return LabResultObject.GetValue<string>(recurse: true, findAttributeName: "Grensval"); }
        }

        //GET concatenation of origin_code + BepCode
        public string TestCode
        {
            get
            {
                // C# concatenation treats null as empty, so a missing part drops out. Codes "X"
                // and null give "X", and two missing codes give an empty string, which
                // LabTestGroup never matches.
                return LabResultObject.GetValue<string>(recurse: true, findAttributeName: "BronCode") +
                       LabResultObject.GetValue<string>(recurse: true, findAttributeName: "BepCode");
            }
        }

        public string Value
        {
            get { return LabResultObject.GetValue<string>(recurse: true, findAttributeName: "Uitslag"); }
        }

        public ExchangeObject LabDetermination
        {
            get
            {
                // Only a non-null lookup is cached; when the attribute is missing, every read
                // repeats the search.
                if (_labDetermination == null)
                    _labDetermination = LabResultObject.GetValue<ExchangeObject>(recurse: true, findAttributeName: "BepalingObject");

                return _labDetermination;
            }
        }

        public string LabDeterminationDescription
        {
            get
            {
                if (LabDetermination != null) { return LabDetermination.GetValue<string>(recurse: true, findAttributeName: "Desc"); }
                else { return null; }
            }
        }

        public string LabDeterminationMaterial
        {
            get
            {
                if (LabDetermination != null) { return LabDetermination.GetValue<string>(recurse: true, findAttributeName: "MateriaalAard"); }
                else { return null; }
            }
        }

        public string LabDeterminationName
        {
            get
            {
                if (LabDetermination != null) { return LabDetermination.GetValue<string>(recurse: true, findAttributeName: "Bep"); }
                else { return null; }
            }
        }

        public string LabDeterminationUnit
        {
            get
            {
                if (LabDetermination != null) { return LabDetermination.GetValue<string>(recurse: true, findAttributeName: "Eenheid"); }
                else { return null; }
            }
        }

        public string LabDeterminationPriority
        {
            get
            {
                if (LabDetermination != null) { return LabDetermination.GetValue<string>(recurse: true, findAttributeName: "Prioriteit"); }
                else { return null; }
            }
        }

        /// <summary>
        /// Null when there is no determination object; LabTest equality and hashing use this value.
        /// </summary>
        public HiXObjectReference LabDeterminationId
        {
            get
            {
                if (LabDetermination != null) { return LabDetermination.ObjectId; }
                else { return null; }
            }
        }
    }
}
