/*
 * Wraps an exchange object holding a lab order and exposes its fields as typed properties that are
 * read from it on each access, alongside a status color and a list of test results. The public
 * constructor accepts only five class ids and keeps the object. Results are appended afterwards
 * through AddTestResult. Equality and hashing use only the object id, so two wrappers of the same
 * order are equal whatever their results or color.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.Lab.Contracts.Data
{
    [DataContract(Namespace = "http://schemas.zenrenor.com/platformservices/datacontract"), Serializable]
    public sealed class LabRequest
    {
        [DataMember(Name = "TestResults")] private List<LabTestResult> _testResults;

        /// <summary>
        /// Leaves the wrapper without a backing object; the public constructor chains here so its
        /// result list starts empty.
        /// </summary>
        internal LabRequest()
        {
            _testResults = new List<LabTestResult>();
        }

        public LabRequest(ExchangeObject labRequestObject, int statusColor)
            : this()
        {
            // The cast to object keeps the null test from going through any user-defined equality
            // operator.
            if ((object)labRequestObject == null)
                throw new ArgumentNullException("LabRequestObject");

            // The base class id and its four numbered variants pass; any other id throws, and the
            // message names only the base id.
            switch (labRequestObject.ClassId)
            {
                case "LAB_L_AANVRG":
                case "LAB_L_AANVRG2":
                case "LAB_L_AANVRG3":
                case "LAB_L_AANVRG4":
                case "LAB_L_AANVRG5":
                    break;
                default:
                    throw new InvalidOperationException(string.Format("Invalid ObjectID. ClassId:'{0}' Expected classId: '{1}'",
                        labRequestObject.ClassId, "LAB_L_AANVRG"));
            }

            LabRequestObject = labRequestObject;
            StatusColor = statusColor;
        }

        /// <summary>
        /// The sole identity used by Equals, the operators and GetHashCode.
        /// </summary>
        public HiXObjectReference ID => LabRequestObject.ObjectId;

        public DateTime CollectionDate => LabRequestObject.GetValue<DateTime>("AfDatum");

        public string CollectionTime => LabRequestObject.TryGetDisplayValue("AfTijd");

        public string Comments => LabRequestObject.GetValue<string>("COMMENT");

        public string Status => LabRequestObject.GetValue<string>("Status");

        public string SourceCode => LabRequestObject.GetValue<string>("Broncode");

        public string OrderNumber => LabRequestObject.GetValue<string>("AanvraagNr");

        public string OrderPlacerCode => LabRequestObject.GetValue<string>("Aanvrager");

        public string OrderPlacerName => LabRequestObject.GetValue<string>(true, "AanvragendArts.Eigennaam");
        
        public IReadOnlyList<LabTestResult> TestResults
        {
            get
            {
                // Data contract deserialization does not run constructors, so the field can be
                // null here and is recreated on first read.
                if (_testResults == null)
                    _testResults = new List<LabTestResult>();

                return _testResults;
            }
        }

        /// <summary>
        /// The color code of the status.
        /// </summary>
        [DataMember]
        public int StatusColor { get; private set; }

        /// <summary>
        /// The backing exchange object on which this class is based. It is serialized such that the other side is
        /// able to reconstruct it. In this class you can find the raw data that is transferred from the hospital
        /// information system, typically this is a LAB_L_AANVRG object or a specialization thereof.
        /// </summary>
        [DataMember, DisableHiXClassIdValidation]
        public ExchangeObject LabRequestObject { get; private set; }

        #region Equality overrides

        public override bool Equals(object obj)
        {
            var other = obj as LabRequest;
            if ((object)other == null)
                return false;

            return ID.Equals(other.ID);
        }

        /// <summary>
        /// Two nulls are equal, one null is unequal, otherwise only the ids are compared.
        /// </summary>
        public static bool operator ==(LabRequest request1, LabRequest request2)
        {
            if ((object)request1 == null && (object)request2 == null)
                return true;

            if ((object)request1 == null || (object)request2 == null)
                return false;

            return request1.ID == request2.ID;
        }

        public static bool operator !=(LabRequest request1, LabRequest request2)
        {
            return !(request1 == request2);
        }

        /// <summary>
        /// Hashing the same id that Equals compares keeps equal requests in the same hash bucket.
        /// </summary>
        public override int GetHashCode()
        {
            return ID.GetHashCode();
        }

        #endregion

        /// <summary>
        /// Does not check for null or duplicates, so the same result can be added more than once.
        /// </summary>
        public void AddTestResult(LabTestResult labTestResult)
        {
            if (_testResults == null)
                _testResults = new List<LabTestResult>();

            _testResults.Add(labTestResult);
        }
    }
}
