/*
 * Carries the query settings for a lab data model: the date range, laboratory, display direction,
 * template, pager options, current research reference, result delay, physician types, masked
 * statuses and view mode. It derives from SealableObject. Most setters call EnsureUnlocked before
 * writing, and sealing also seals the two string collections, so the whole object becomes fixed
 * together.
 */
using System;
using System.Runtime.Serialization;
using ZenreNor.PlatformServices.Shared.Common;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.Lab.Contracts.Data
{
    [Serializable]
    [DataContract(Namespace = "http://schemas.zenrenor.com/platformservices/datacontract")]
    public sealed class LabDataModelSettings : SealableObject
    {
        private HiXObjectReference _templateCode;
        private LabPagerOptions _pagerOptions;
        private HiXObjectReference _currentLabResearchId;
        private SealableCollection<string> _physicianTypes;
        private int _delay;
        private SealableCollection<string> _maskedResultStatuses;


        public LabDataModelSettings()
            : base() { }
        
        private DateTime _patientBirthDay { get; set; }
        [DataMember]
        public LaboratorySourceType Laboratory { get; set; }
        [DataMember]
        public DateTime EndDate
        {
            // An EndDate that was never set still holds DateTime.MinValue and reads back as the
            // current local time, so an open range ends now.
            get
            {
                if (_endDate == DateTime.MinValue)
                    return DateTime.Now;
                return _endDate;
            }
            set
            {
                EnsureUnlocked();
                // The check runs only here, against the StartDate held at that moment, so set
                // StartDate first. A later change to StartDate is not checked. For example, a
                // StartDate of the 10th with an EndDate of the 5th throws.
                if (value < StartDate)
                    throw new InvalidOperationException("Cannot set EndDate to a value lower than StartDate");

                _endDate = value;
            }
        }
        [DataMember]
        public DateTime StartDate
        {
            get
            {
                return _startDate;
            }
            set
            {
                EnsureUnlocked();
                _startDate = value;
            }
        }
        private DateTime _startDate { get; set; }
        private DateTime _endDate { get; set; }
        [DataMember]
        public LabDisplayDirection DisplayDirection { get; set; }
        [DataMember]
        [DisableHiXClassIdValidation]
        public HiXObjectReference TemplateCode
        {
            get { return _templateCode; }
            set
            {
                EnsureUnlocked();
                _templateCode = value;
            }
        }

        [DataMember]
        public LabPagerOptions PagerOptions
        {
            get { return _pagerOptions; }
            set
            {
                EnsureUnlocked();
                _pagerOptions = value;
            }
        }

        [DataMember]
        [DisableHiXClassIdValidation]
        public HiXObjectReference CurrentLabResearchId
        {
            get { return _currentLabResearchId; }
            set
            {
                EnsureUnlocked();
                _currentLabResearchId = value;
            }
        }

        [DataMember]
        public SealableCollection<string> PhysicianTypes
        {
            // Created on first read, so callers and SealInternal never see null. The private
            // setter still lets data-contract deserialization assign it.
            get { return _physicianTypes ?? (_physicianTypes = new SealableCollection<string>()); }
            private set
            {
                EnsureUnlocked();
                _physicianTypes = value;
            }
        }

        [DataMember]
        public int Delay
        {
            get
            {
                return _delay;
            }
            set
            {
                EnsureUnlocked();
                _delay = value;
            }
        }

        public DateTime ShowResultBefore
        {
            // Counts back Delay minus one days from now and keeps the time of day. Delay 3 gives
            // now minus 2 days, Delay 1 gives now, and Delay 0 gives this time tomorrow.
            get { return DateTime.Now.AddDays((-Delay)+1); }

        }

        [DataMember]
        public SealableCollection<string> MaskedResultStatuses
        {
            // Created lazily in the same way as PhysicianTypes.
            get { return _maskedResultStatuses ?? (_maskedResultStatuses = new SealableCollection<string>()); }
            private set
            {
                EnsureUnlocked();
                _maskedResultStatuses = value;
            }
        }

        [DataMember]
        public string ViewMode
        {
            get { return _viewMode; }
            set
            {
                EnsureUnlocked();
                _viewMode = value;
            }
        }
        private string _viewMode { get; set; }

        /// <summary>
        /// Seals both collections before the base seal. Reading them through the properties first
        /// creates any that were never touched, so empty collections are sealed too.
        /// </summary>
        protected override void SealInternal()
        {
            PhysicianTypes.Seal();
            MaskedResultStatuses.Seal();

            base.SealInternal();
        }
    }
}
