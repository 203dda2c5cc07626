/*
 * Fixes a page size and a paging direction at construction. Both setters are private, so the
 * values change only through a constructor or deserialization.
 */
using System;
using System.Runtime.Serialization;

namespace ZenreNor.PlatformServices.Lab.Contracts.Data
{
    [Serializable]
    [DataContract(Namespace = "http://schemas.zenrenor.com/platformservices/datacontract")]
    public sealed class LabPagerOptions
    {
        /// <summary>
        /// The default is a page size of 5, paging Forward.
        /// </summary>
        public LabPagerOptions()
            : this(5, LabPagerDirection.Forward)
        {
        }

        public LabPagerOptions(int pageSize, LabPagerDirection pagerDirection)
        {
            PageSize = pageSize;
            PagerDirection = pagerDirection;
        }

        [DataMember]
        public LabPagerDirection PagerDirection { get; private set; }

        [DataMember]
        public int PageSize { get; private set; }
    }
}
