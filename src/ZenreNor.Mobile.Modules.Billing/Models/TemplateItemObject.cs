/*
 * Wraps an exchanged data object as one editable template item. The constructor reads the object
 * id, action code, count and description from the source fields, then gives the remaining fields
 * defaults: today's date, empty strings, not selected, visible and no act or group. Number starts
 * equal to the parsed OrgNumber. The up and down commands move Number within 1 to 999, and each
 * change to Number rewrites NumberString as the count followed by "x". Most setters raise a
 * property change notification so bound views follow edits; TemplateGroup and PatientId do not.
 */
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Billing.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;
using System;

namespace ZenreNor.Mobile.Modules.Billing.Models {
    public class TemplateItemObject : ObjectModel, ITemplateItem {
        /// <summary>
        /// Code comes from the first entry of the source's ObjectIds, and the other three values
        /// come from the base indexer by field name. OrgNumber is set before Number so both hold
        /// the parsed count: an "Aantal" of "3" gives OrgNumber 3, Number 3 and NumberString "3x".
        /// </summary>
        public TemplateItemObject(ExchangeObject dataSource) : base(dataSource) {
            // Any failure here is passed on to the caller: a missing field or a non-integer
            // "Aantal" stops construction, so no item with unset properties or null commands
            // is returned.
            try {
                // Writes the field directly rather than through Code, so no change notification is
                // raised for it during construction.
                _code                   = dataSource.ObjectId.ObjectIds[0];
                ActionCode              = this["Verrichtingcode"].Value.ToString();
                OrgNumber               = int.Parse(this["Aantal"].Value.ToString());
                Number                  = OrgNumber;
                Description             = this["VerrichtingObject.Omschrijving"].Value.ToString();
                // Only the local date is kept, with the time part at midnight.
                Date                    = DateTime.Now.Date;
                ApplicantCode           = "";
                ApplicantName           = "";
                ExecutorCode            = "";
                ExecutorName            = "";
                LocationCode            = "";
                PatientId               = "";
                Selected                = false;
                Visible                 = true;
                Act                     = null;
                TemplateGroup           = null;
                UpNumberCommand     = new Command(UpNumberCommandExecute);
                DownNumberCommand   = new Command(DownNumberCommandExecute);
            } catch (Exception) {
                throw;
            }
         }

        /// <summary>
        /// Lowers Number by one but never below 1. At 1 a call does nothing, so the command cannot
        /// bring the count to 0. A value of 0 or less that was parsed or set directly is also left
        /// unchanged. The argument is ignored.
        /// </summary>
        private void DownNumberCommandExecute(object arg) {
            if (Number > 1) {
                Number--;
            }
        }

        /// <summary>
        /// Raises Number by one up to 999: at 998 a call gives 999, and at 999 nothing happens. A
        /// larger value that was parsed or set directly stays as it is.
        /// </summary>
        private void UpNumberCommandExecute(object arg) {
            if (Number < 999) {
                Number++;
            }
        }
        
        /// <summary>
        /// Both commands are assigned in the constructor, but their public setters allow them to be
        /// replaced later.
        /// </summary>
        public Command DownNumberCommand    { get; set; }
        public Command UpNumberCommand      { get; set; }

        /// <summary>
        /// Built anew on each read from the current Code, so a later change to Code changes the
        /// reference returned. Only a Code notification is raised, not one for ObjectId.
        /// </summary>
        public override HiXObjectReference ObjectId
            => new HiXObjectReference("AMBULANT_VERRSITM", Code);

        #region ITemplateItem implementation
        /// <summary>
        /// Unlike most properties here, this setter and the PatientId setter raise no change
        /// notification.
        /// </summary>
        public ITemplateGroup TemplateGroup
        {
            get => _templateGroup;
            set { _templateGroup = value; }
        }

        public string PatientId
        {
            get { return _patientId; }
            set { _patientId = value; }
        }
        public IActInfo Act
        {
            get { return _act; }
            set { _act = value; RaisePropertyChanged(nameof(Act)); }
        }

        public bool Selected
        {
            get { return _selected; }
            set { _selected = value; RaisePropertyChanged(nameof(Selected)); }
        }
        public bool Visible
        {
            get { return _visible; }
            set { _visible = value; RaisePropertyChanged(nameof(Visible)); }
        }

        public string TemplateGroupCode
        {
            get { return _templateGroupCode; }
            set { _templateGroupCode = value; RaisePropertyChanged(nameof(TemplateGroupCode)); }
        }
        public string ActionCode
        {
            get { return _actionCode; }
            set { _actionCode = value; RaisePropertyChanged(nameof(ActionCode)); }
        }
        public string DepartmentCode
        {
            get { return _departmentCode; }
            set { _departmentCode = value; RaisePropertyChanged(nameof(DepartmentCode)); }
        }
        public string Standard
        {
            get { return _standard; }
            set { _standard = value; RaisePropertyChanged(nameof(Standard)); }
        }
        public string Order
        {
            get { return _order; }
            set { _order = value; RaisePropertyChanged(nameof(Order)); }
        }
        public string Code
        {
            get { return _code; }
            set { _code = value; RaisePropertyChanged(nameof(Code)); }
        }
        public int Number
        {
            get { return _number; }
            // NumberString is rewritten and notified before Number itself is notified; for
            // example, 12 gives "12x".
            set { _number = value; NumberString = Number.ToString() + "x"; RaisePropertyChanged(nameof(Number)); }
        }
        /// <summary>
        /// The commands change only Number, so OrgNumber keeps the value parsed from "Aantal" after
        /// any taps.
        /// </summary>
        public int OrgNumber
        {
            get { return _orgNumber; }
            set { _orgNumber = value; RaisePropertyChanged(nameof(OrgNumber)); }
        }
        /// <summary>
        /// Setting this directly lets it differ from Number until the next time Number is set.
        /// </summary>
        public string NumberString
        {
            get { return _numberString; }
            set { _numberString = value; RaisePropertyChanged(nameof(NumberString)); }
        }
        public string TemplateCode
        {
            get { return _templateCode; }
            set { _templateCode = value; RaisePropertyChanged(nameof(TemplateCode)); }
        }
        public string Description
        {
            get { return _description; }
            set { _description = value; RaisePropertyChanged(nameof(Description)); }
        }
        public DateTime Date
        {
            get { return _date; }
            set { _date = value; RaisePropertyChanged(nameof(Date)); }
        }
        public string ApplicantCode
        {
            get { return _applicantCode; }
            set { _applicantCode = value; RaisePropertyChanged(nameof(ApplicantCode)); }
        }
        public string ApplicantName
        {
            get { return _applicantName; }
            set { _applicantName = value; RaisePropertyChanged(nameof(ApplicantName)); }
        }
        public string ExecutorCode
        {
            get { return _executorCode; }
            set { _executorCode = value; RaisePropertyChanged(nameof(ExecutorCode)); }
        }
        public string ExecutorName
        {
            get { return _executorName; }
            set { _executorName = value; RaisePropertyChanged(nameof(ExecutorName)); }
        }
        public string LocationCode
        {
            get { return _locationCode; }
            set { _locationCode = value; RaisePropertyChanged(nameof(LocationCode)); }
        }
        #endregion
        #region private properties
        /// <summary>
        /// Fields not set in the constructor stay null until assigned, such as the template code,
        /// department code, standard, order and template group code.
        /// </summary>
        private string _code;
        private int _number;
        private string _actionCode;
        private string _departmentCode;
        private string _templateCode;
        private string _templateGroupCode;
        private string _order;
        private string _description;
        private DateTime _date;
        private string _applicantCode;
        private string _executorCode;
        private string _applicantName;
        private string _executorName;
        private string _standard;
        private string _patientId;
        private IActInfo _act;
        private bool _selected;
        private bool _visible;
        private ITemplateGroup _templateGroup;
        private int _orgNumber;
        private string _numberString;
        private string _locationCode;
        #endregion
    }
}
