/*
 * Holds one page of lab data: an ordered list of lab requests and a tree of test groups, built
 * against a LabDataModelSettings object whose pager direction decides where each added request
 * lands. The public constructor requires settings. Settings are not a data member, so they do not
 * travel with the serialized model, and neither do UnknownTests and UnknownGroups. HasNextPage and
 * HasPreviousPage are plain flags that callers set.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace ZenreNor.PlatformServices.Lab.Contracts.Data
{
    [Serializable]
    [DataContract(Namespace = "http://schemas.zenrenor.com/platformservices/datacontract")]
    public sealed class LabDataModel
    {
        private LabDataModelSettings _settings;
        [DataMember(Name = "LabRequests")] private readonly List<LabRequest> _labRequests;
        [DataMember(Name = "TestGroups")] private readonly LabTestGroupCollection _testGroups;

        [DataMember]
        public bool HasNextPage { get; set; }

        [DataMember]
        public bool HasPreviousPage { get; set; }

        /// <summary>
        /// Creates only the empty request list and group collection and leaves settings unset.
        /// AddLabRequest reads settings, so it needs an instance made through the public
        /// constructor.
        /// </summary>
        internal LabDataModel()
        {
            _labRequests = new List<LabRequest>();
            _testGroups = new LabTestGroupCollection();
        }

        public LabDataModel(LabDataModelSettings settings)
            : this()
        {
            if (settings == null) throw new ArgumentNullException("settings");
            _settings = settings;
        }


        public void AddLabRequest(LabRequest request)
        {
            if (request == null) throw new ArgumentNullException("request");
            // Forward and First append the request. Any other direction inserts it at the front,
            // so a list holding [A] becomes [B, A] when a backward page adds B.
            if (_settings.PagerOptions.PagerDirection == LabPagerDirection.Forward ||
                _settings.PagerOptions.PagerDirection == LabPagerDirection.First)
            {
                _labRequests.Add(request);
            }
            else
            {
                _labRequests.Insert(0, request);
            }
        }

        public LabTestGroupCollection TestGroups
        {
            get { return _testGroups; }
        }

        //Needed for testcode-> resultfield mapping
        public LabDataModelSettings Settings
        {
            get { return _settings; }
        }

        public IReadOnlyList<LabRequest> LabRequests
        {
            get { return _labRequests; }
        }

        public LabTestGroup UnknownTests { get; set; }
        public List<LabTestGroup> UnknownGroups { get; set; }
    }
}
