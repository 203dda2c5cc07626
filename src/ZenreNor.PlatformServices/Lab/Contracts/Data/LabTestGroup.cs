/*
 * Builds a tree of lab test groups. Each group holds its sub-groups and a list of LabTest objects,
 * and each incoming result goes to the test whose code matches, with the test created the first
 * time a code appears. A group is identified by an object reference that must carry the lab group
 * class id. Groups order by RelNr, then Description. Sort orders the tests in this group and in
 * every nested group, while LabTestGroupCollection.SortInternal orders the group lists themselves.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.Lab.Contracts.Data
{
    [Serializable]
    [DataContract(Namespace = "http://schemas.zenrenor.com/platformservices/datacontract")]
    public sealed class LabTestGroup : IComparable
    {
        /// <summary>
        /// Parent and data model are not data members, so serialization drops them and keeps the
        /// groups and tests.
        /// </summary>
        private LabTestGroup _parent;
        private readonly LabDataModel _dataModel;
        [DataMember(Name = "Groups")] private LabTestGroupCollection _groups;
        [DataMember(Name = "LabTests")] private readonly List<LabTest> _labTests;

        [DataMember]
        public string HeaderText { get; private set; }

        [DataMember]
        public string HixGroupHeaderText { get; private set; }

        [DataMember]
        public string RelNr { get; private set; }

        /// <summary>
        /// Creates only the empty test list and child collection; the public constructors add the
        /// id and the data model.
        /// </summary>
        internal LabTestGroup()
        {
            _labTests = new List<LabTest>();
            _groups = new LabTestGroupCollection();
        }

        public LabTestGroup(HiXObjectReference labGroupObjectId, LabDataModel dataModel)
            : this()
        {
            if (labGroupObjectId == null) throw new ArgumentNullException("labGroupObjectId");
            // The compare is ordinal and case-sensitive, so any other class id, even one differing
            // only in case, is rejected. This happens before the data model is checked.
            if (string.CompareOrdinal(labGroupObjectId.ClassId, "LAB_LABGROEP") != 0)
            {
                throw new InvalidOperationException(string.Format("Invalid ObjectID. ClassId:'{0}' Expected classId: '{1}'", labGroupObjectId.ClassId, "LAB_LABGROEP"));
            }
            if (dataModel == null) throw new ArgumentNullException("dataModel");

            LabGroupObjectId = labGroupObjectId;
            _dataModel = dataModel;
        }

        public LabTestGroup(HiXObjectReference labGroupObjectId, LabDataModel dataModel,
            string headerText, string relNr)
            : this(labGroupObjectId, dataModel)
        {
            HeaderText = headerText;
            RelNr = relNr;
        }

        public LabTestGroup(HiXObjectReference labGroupObjectId, LabDataModel dataModel,
            string headerText, string hixGroupHeaderText, string relNr)
            : this(labGroupObjectId, dataModel, headerText, relNr)
        {
            HixGroupHeaderText = hixGroupHeaderText;
        }

        /// <summary>
        /// Falls back to HixGroupHeaderText when HeaderText is null or empty.
        /// </summary>
        public string Name
        {
            get
            {
                if (string.IsNullOrEmpty(HeaderText)) { return HixGroupHeaderText; }
                return HeaderText;
            }
        }

        [DataMember]
        public string Description { get; set; }

        public LabTestGroupCollection Groups
        {
            get { return _groups; }
            set { _groups = value; }
        }

        public LabTestGroup Parent
        {
            get { return _parent; }
            // Each assignment appends this group to the new parent's Groups. It does not remove
            // the group from an earlier parent or check for a repeat.
            set
            {
                _parent = value;
                _parent.Groups.AddLabTestGroup(this);
            }
        }

        public IReadOnlyList<LabTest> Tests
        {
            get { return _labTests; }
        }

        [DisableHiXClassIdValidation]
        [DataMember]
        public HiXObjectReference LabGroupObjectId { get; private set; }
        
        /// <summary>
        /// The first result with a new test code creates the test and becomes its representative.
        /// It is then added to the test's result list, like every later result.
        /// </summary>
        public void AddTestResult(LabTestResult testResult)
        {
            LabTest test = EnsureTest(testResult);

            test.AddTestResult(testResult);
        }

        private LabTest EnsureTest(LabTestResult testResult)
        {
            // An existing test's match key is its determination ID segments joined with no
            // separator. When that gives nothing, the key falls back to the test code of the
            // test's representative result. Keys compare ignoring case, so segments "AB" and "12"
            // give "AB12", which matches an incoming code "ab12". An empty key never matches, so
            // an incoming result with such a code always creates a new test.
            LabTest labTest = _labTests.Find(delegate(LabTest t)
            {
                string testCode = string.Empty;

                if (t.LabDeterminationId != null)
                {
                    foreach (string codeSegment in t.LabDeterminationId.ObjectIds)
                    {
                        testCode += codeSegment;
                    }
                }

                if (string.IsNullOrEmpty(testCode))
                {
                    testCode = t.LabTestCodeByResult();
                }

                bool hasMatch = false;
                if (!string.IsNullOrEmpty(testCode))
                {
                    hasMatch = string.Equals(testCode, testResult.TestCode, StringComparison.OrdinalIgnoreCase);
                }

                return hasMatch;
            }
            );


            if (labTest == null)
            {
                labTest = new LabTest(_dataModel, testResult);
                _labTests.Add(labTest);
            }

            return labTest;
        }

        /// <summary>
        /// Sorts child groups first, then this group's tests with LabTest.CompareTo. The order of
        /// the groups inside Groups is left as it is.
        /// </summary>
        public void Sort()
        {
            if (Groups != null)
            {
                foreach (LabTestGroup group in Groups)
                {
                    group.Sort();
                }
            }
            _labTests.Sort();
        }

        /// <summary>
        /// Culture string compares place a null RelNr ahead of any set one, and ties fall to
        /// Description. Anything that is not a LabTestGroup, including null, throws.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is LabTestGroup)
            {
                LabTestGroup group = obj as LabTestGroup;

                int result = string.Compare(RelNr, group.RelNr);
                if (result == 0)
                {
                    result = string.Compare(Description, group.Description);
                }

                return result;
            }

            throw new ArgumentException("obj is not a comparable ZPLabTestGroup");
        }

        /// <summary>
        /// The hash code follows the group's object reference.
        /// </summary>
        public override int GetHashCode()
        {
            return LabGroupObjectId.GetHashCode();
        }
    }
}
