/*
 * Gathers every result for one lab determination across requests. One representative LabTestResult
 * supplies the name, unit, description and other determination fields. A list holds the
 * per-request results, which are looked up by request ID. LabTestGroup creates instances and feeds
 * results in through the internal AddTestResult. Equality and hashing use the determination ID,
 * and CompareTo reads the template from the owning data model's settings.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.Lab.Contracts.Data
{
    [Serializable]
    [DataContract(Namespace = "http://schemas.zenrenor.com/platformservices/datacontract")]
    public sealed class LabTest : IComparable
    {
        /// <summary>
        /// The result that created this test; every determination property reads through it.
        /// </summary>
        [DataMember(Name = "Result")] private readonly LabTestResult _result;
        /// <summary>
        /// Not a data member, so after deserialization Settings returns null.
        /// </summary>
        private readonly LabDataModel _dataModel;
        [DataMember(Name = "TestResults")] private readonly List<LabTestResult> _testResults;

        internal LabTest()
        {
        }

        /// <summary>
        /// Requires dataModel.Settings to be non-null because PagerOptions is read from it. The
        /// result list starts with the page size as its capacity, or 0 when no pager options are
        /// set.
        /// </summary>
        public LabTest(LabDataModel dataModel, LabTestResult testResult)
        {
            if (dataModel == null) throw new ArgumentNullException("dataModel");
            if (testResult == null) throw new ArgumentNullException("testResult");

            _dataModel = dataModel;
            _result = testResult;
            _testResults = new List<LabTestResult>(dataModel.Settings.PagerOptions != null
                ? dataModel.Settings.PagerOptions.PageSize : 0);
        }

        public HiXObjectReference LabDeterminationId
        {
            get { return _result.LabDeterminationId; }
        }

        public int TemplateSequenceNumber
        {
            get { return _result.TemplateSequenceNumber; }
        }

        public string Description
        {
            get { return _result.LabDeterminationDescription; }
        }

        public string Material
        {
            get { return _result.LabDeterminationMaterial; }
        }

        public string Name
        {
            get { return _result.LabDeterminationName; }
        }

        public string Unit
        {
            get { return _result.LabDeterminationUnit; }
        }

        public string Priority
        {
            get { return _result.LabDeterminationPriority; }
        }

        /// <summary>
        /// Scans linearly, comparing each result's LabRequestId with request.ID. It returns the
        /// first match, or null when this test has no result for that request.
        /// </summary>
        public LabTestResult this[LabRequest request]
        {
            get
            {
                foreach (var testResult in _testResults)
                {
                    if (testResult.LabRequestId.Equals(request.ID))
                    {
                        return testResult;
                    }
                }

                return null;
            }
        }

        /// <summary>
        /// Returns the representative result's test code. It gives an empty string when no result
        /// is held, as on an instance made by the parameterless constructor.
        /// </summary>
        public string LabTestCodeByResult()
        {
            string testCode = string.Empty;

            if (_result != null)
            {
                testCode = _result.TestCode;
            }

            return testCode;
        }

        internal void AddTestResult(LabTestResult testResult)
        {
            _testResults.Add(testResult);
        }

        /// <summary>
        /// Two tests are equal when they share a determination ID, whatever results they hold.
        /// GetHashCode uses the same ID, so the two stay consistent.
        /// </summary>
        public override bool Equals(object obj)
        {
            return (obj is LabTest && ((LabTest)obj).LabDeterminationId.Equals(LabDeterminationId));
        }
        public override int GetHashCode()
        {
            return LabDeterminationId.GetHashCode();
        }

        //Needed for testcode->resultfield mapping
        public LabDataModelSettings Settings
        {
            get
            {
                if (_dataModel == null)
                {
                    return null;
                }
                return _dataModel.Settings;
            }
        }

        /// <summary>
        /// Throws ArgumentException for anything that is not a LabTest, including null.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is LabTest)
            {
                LabTest test = obj as LabTest;
                // When a template is in use and either test has a sequence number above 0, the
                // template order wins. Otherwise it sorts by priority and then by description,
                // both ordinary culture string compares.
                if (Settings.TemplateCode != null && (TemplateSequenceNumber > 0 || test.TemplateSequenceNumber > 0))
                {
                    // With a template set, a test with sequence 0 sorts before one with sequence
                    // 3, even when its priority would place it later.
                    int templateSequenceNumber = TemplateSequenceNumber;
                    return templateSequenceNumber.CompareTo(test.TemplateSequenceNumber);
                }

                // string.Compare places a null Priority or Description ahead of any non-null one.
                int result = string.Compare(Priority, test.Priority);
                if (result == 0)
                {
                    result = string.Compare(Description, test.Description);
                }

                return result;
            }

            throw new ArgumentException("obj is not a comparable ZPLabTest");
        }
    }
}
