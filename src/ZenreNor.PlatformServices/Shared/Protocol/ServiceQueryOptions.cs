/*
 * Defines the options a client sends with a view or query request. ServiceQueryOptionsBase holds
 * the shared validation flags, view name, mode and data template. ServiceViewOptions adds nothing,
 * while ServiceQueryOptions adds paging, sorting and filters. Paging uses a polymorphic
 * PageOptionsBase whose subclasses each report a fixed PageType, and the KnownType attributes let
 * the serializer round-trip each subclass. The query getters create default values when read,
 * except that FilterOptions stays null while serializing.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using ZenreNor.PlatformServices.Shared.Common;
using ZenreNor.PlatformServices.Shared.Protocol.Filters;

namespace ZenreNor.PlatformServices.Shared.Protocol
{
    [Serializable]
    [DataContract(Namespace = "http://schemas.zenrenor.example/platformservices/datacontract")]
    [KnownType(typeof(ServiceViewOptions))]
    [KnownType(typeof(ServiceQueryOptions))]
    public abstract class ServiceQueryOptionsBase
    {
        /// <summary>
        /// EmitDefaultValue false leaves these flags out of the payload when they are false, so the
        /// receiver gets false as the default.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public bool ValidateObjects { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public bool ValidateFields { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public bool ValidateDirtyFieldsOnly { get; set; }

        [DataMember]
        public string ViewName { get; set; }
        [DataMember]
        public string ViewMode { get; set; }
        [DataMember]
        public string DataTemplate { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public ServiceDataOptions DataOptions { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public bool EditableObjects { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public bool DisableAutoPost { get; set; }

        /// <summary>
        /// True for any non-null, non-empty ViewName; a name made only of whitespace still counts
        /// as a view.
        /// </summary>
        public bool HasView
        {
            get
            {
                return
                    !string.IsNullOrEmpty(ViewName);
            }
        }

        /// <summary>
        /// Same rule as HasView, applied to DataTemplate.
        /// </summary>
        public bool HasDataTemplate
        {
            get
            {
                return !string.IsNullOrEmpty(DataTemplate);
            }
        }
    }

    [Serializable]
    [DataContract(Namespace = "http://schemas.zenrenor.example/platformservices/datacontract")]
    public sealed class ServiceViewOptions : ServiceQueryOptionsBase
    { }

    [Serializable]
    [CollectionDataContract(Namespace = "http://schemas.zenrenor.example/platformservices/datacontract")]
    public sealed class SortOptionItems : List<SortOption>
    { }

    [Serializable]
    [DataContract(Namespace = "http://schemas.zenrenor.example/platformservices/datacontract")]
    public sealed class ServiceQueryOptions : ServiceQueryOptionsBase
    {
        SortOptionItems _sortOptions;
        FilterSet _filterOptions;
        PageOptionsBase _pageOptions;

        /// <summary>
        /// True only between OnSerializing and OnSerialized, and read only by the FilterOptions
        /// getter.
        /// </summary>
        [System.NonSerialized]
        bool _isSerializing;

        [OnSerializing]
        void OnSerializing(StreamingContext context)
        {
            _isSerializing = true;
        }

        [OnSerialized]
        void OnSerialized(StreamingContext context)
        {
            _isSerializing = false;
        }

        [DataMember]
        public PageOptionsBase PageOptions
        {
            // Missing paging becomes NoPageOptions rather than null, so callers can switch on
            // PageType without a null check.
            get
            {
                if (_pageOptions == null)
                    _pageOptions = new NoPageOptions();
                return _pageOptions;
            }
            set { _pageOptions = value; }
        }

        [DataMember]
        public SortOptionItems SortOptions
        {
            get
            {
                // An unset sort list reads as an empty list, never null.
                if (_sortOptions == null)
                    _sortOptions = new SortOptionItems();
                return _sortOptions;
            }
            set
            {
                _sortOptions = value;
            }
        }

        [DataMember]
        public FilterSet FilterOptions
        {
            get
            {
                // Outside serialization, a missing filter becomes an empty And set. While
                // serializing, the getter returns null instead, so an unset filter is written as
                // null, and serializing does not leave a newly created set behind on the object.
                if (_filterOptions == null && !_isSerializing)
                    _filterOptions = new FilterSet(ZenreNor.PlatformServices.Shared.Protocol.Filters.FilterType.And);
                return _filterOptions;
            }
            set
            {
                _filterOptions = value;
            }
        }
    }

    [Serializable]
    [DataContract(Namespace = "http://schemas.zenrenor.example/platformservices/datacontract")]
    [KnownType(typeof(FixedSizePageOptions))]
    [KnownType(typeof(PeriodPageOptions))]
    [KnownType(typeof(NextPeriodPageOptions))]
    [KnownType(typeof(NoPageOptions))]
    public abstract class PageOptionsBase
    {
        /// <summary>
        /// Each subclass returns a constant, so callers can choose the paging mode without type
        /// checks.
        /// </summary>
        public abstract PageType PageType { get; }
    }

    [Serializable]
    [DataContract(Namespace = "http://schemas.zenrenor.example/platformservices/datacontract")]
    public sealed class NoPageOptions : PageOptionsBase
    {
        public override PageType PageType
        {
            get { return PageType.None; }
        }
    }

    [Serializable]
    [DataContract(Namespace = "http://schemas.zenrenor.example/platformservices/datacontract")]
    public sealed class FixedSizePageOptions : PageOptionsBase
    {
        [DataMember]
        [DisableHiXClassIdValidation]
        public HiXObjectReference LastObjectId { get; set; }

        [DataMember]
        public PageDirection PageDirection { get; set; }

        /// <summary>
        /// Non-nullable, so an unset size is sent as 0.
        /// </summary>
        [DataMember]
        public int PageSize { get; set; }

        public override PageType PageType
        {
            get { return PageType.FixedSize; }
        }
    }

    [Serializable]
    [DataContract(Namespace = "http://schemas.zenrenor.example/platformservices/datacontract")]
    public sealed class PeriodPageOptions : PageOptionsBase
    {
        /// <summary>
        /// Both dates are non-nullable, so an unset start or end is sent as DateTime.MinValue.
        /// </summary>
        [DataMember]
        public System.DateTime StartDateTime { get; set; }

        [DataMember]
        public System.DateTime EndDateTime { get; set; }

        public override PageType PageType
        {
            get { return PageType.Period; }
        }
    }

    [Serializable]
    [DataContract(Namespace = "http://schemas.zenrenor.example/platformservices/datacontract")]
    public sealed class NextPeriodPageOptions : PageOptionsBase
    {
        /// <summary>
        /// Date and size are nullable here, so unset values are sent as null rather than
        /// DateTime.MinValue or 0.
        /// </summary>
        [DataMember]
        public System.DateTime? DateTime { get; set; }

        [DataMember]
        public PageDirection PageDirection { get; set; }

        [DataMember]
        public int? PageSize { get; set; }

        public override PageType PageType
        {
            get { return PageType.NextPeriod; }
        }
    }
}
