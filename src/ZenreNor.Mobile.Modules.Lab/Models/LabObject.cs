/*
 * Represents one lab result row read from an exchange object and tied to its examination and,
 * optionally, its display group. Several field reads are cached in private fields on first access.
 * LabTest and OtherResults are assigned after construction and raise change notifications so that
 * bound views update. The display value switches between the numeric form and the text form
 * depending on the result's numeric flag.
 */
using System;
using System.Collections.Generic;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Lab.Publics.Models;
using ZenreNor.Mobile.Modules.Lab.Resources;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Lab.Models
{
    public class LabObject : ObjectModel, ILabObject
    {
        private string _bepCode;

        private bool? _uitslagIsGetal;

        private string _uitslagAlsGetal;

        private DateTime _date;

        private string _limitFlag;

        private IEnumerable<IResult> _otherResults;

        private ILabTestObject _labTest;

        public LabObject(ExchangeObject dataSource, IExamination examination, LabGroup group = null) : base(dataSource)
        {
            Group = group;
            Examination = examination;
        }

        public IExamination Examination { get; set; }

        public LabGroup Group { get; }

        public string GroupDescription => Group?.HeaderText;

        /// <summary>
        /// Set after construction, for example through an object initializer, so the setter
        /// notifies listeners.
        /// </summary>
        public ILabTestObject LabTest
        {
            get { return _labTest; }
            set
            {
                _labTest = value;
                RaisePropertyChanged(nameof(LabTest));
            }
        }
        /// <summary>
        /// Read once and cached. ToString fails if the field value is null.
        /// </summary>
        public string BepCode => _bepCode ?? (_bepCode = this["BepCode"].Value.ToString());

        /// <summary>
        /// The cast throws if the stored value is not a bool. A successful read is cached in the
        /// nullable field.
        /// </summary>
        public bool UitslagIsGetal => (bool)(_uitslagIsGetal ?? (_uitslagIsGetal = new bool?((bool)this["UitslagIsGetal"].Value)));

        public string ResultValue => this["Uitslag"].DisplayValue;

        public string UitslagAlsGetal => _uitslagAlsGetal ?? (_uitslagAlsGetal = this["UitslagAlsGetal"].DisplayValue);

        public double NumericResultValue => (double)this["UitslagAlsGetal"].Value;

        /// <summary>
        /// A numeric result shows its formatted number, and any other result shows the raw result
        /// text.
        /// </summary>
        public string UitslagDisplay { get { return UitslagIsGetal ? UitslagAlsGetal : ResultValue; } }

        public DateTime Date { get { return _date; } }

        /// <summary>
        /// Depends on Examination being set. It gives the examination's extraction moment.
        /// </summary>
        public DateTime RequestDate => Examination.ExtractionDateTime;

        public string LimitFlag => _limitFlag ?? (_limitFlag = this["Grensflag"].DisplayValue);


        /// <summary>
        /// A missing limit field comes back as EmptyObjectModelField, which is replaced by the
        /// localized "none" text.
        /// </summary>
        public string EdgeValue => this["Grensval"] is EmptyObjectModelField ? Strings.EdgeValue_None : this["Grensval"].DisplayValue;

        public string Comment => (string)this["Comment"].Value;

        /// <summary>
        /// Filled in later by callers and raises a change notification, like LabTest.
        /// </summary>
        public IEnumerable<IResult> OtherResults
        {
            get { return _otherResults; }
            set
            {
                _otherResults = value;
                RaisePropertyChanged(nameof(OtherResults));
            }
        }

        public bool ShowMemo => !string.IsNullOrWhiteSpace(Comment);
    }
}
