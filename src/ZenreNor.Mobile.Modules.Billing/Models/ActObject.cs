using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Billing.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;
using System;
using System.Collections.Generic;
using System.Linq;


namespace ZenreNor.Mobile.Modules.Billing.Models
{
    /// <summary>
    /// Implements the act info object.
    /// </summary>
    /// <seealso cref="ObjectModel" />
    /// <seealso cref="IActInfo" />
    public class ActObject : ObjectModel, IActInfo
    {
        /// <summary>
        /// Gets or sets the identifier of the act.
        /// </summary>
        /// <value>
        /// The act identifier.
        /// </value>
        private string _actId;
        /// <summary>
        /// Gets or sets the patient number.
        /// </summary>
        /// <value>
        /// The patient number.
        /// </value>
        private string _patientNumber;
        /// <summary>
        /// Gets or sets the date.
        /// </summary>
        /// <value>
        /// The date.
        /// </value>
        private DateTime _date;
        /// <summary>
        /// Gets or sets the code of the location/department.
        /// </summary>
        /// <value>
        /// The location-/department code.
        /// </value>
        private string _locationCode;
        /// <summary>
        /// Gets or sets the naming of the department PatientDossier.Agb.NAAM.
        /// </summary>
        /// <value>
        /// The name of the department
        /// </value>
        private string _department;
        /// <summary>
        /// Gets or sets the identifier of the executor.
        /// </summary>
        /// <value>
        /// The identifier of the executor.
        /// </value>
        private string _executor;
        /// <summary>
        /// Gets or sets the name of the executor.
        /// </summary>
        /// <value>
        /// The name of the executor.
        /// </value>
        private string _executorName;
        /// <summary>
        /// Gets or sets the code of the applicant.
        /// </summary>
        /// <value>
        /// The code of the applicant.
        /// </value>
        private string _applicant;
        /// <summary>
        /// Gets or sets the name of the applicant.
        /// </summary>
        /// <value>
        /// The name of the applicant.
        /// </value>
        private string _applicantName;
        /// <summary>
        /// Gets or sets the code of the source.
        /// </summary>
        /// <value>
        /// The code of the source.
        /// </value>
        private string _source;
        /// <summary>
        /// Gets or sets the code of the action.
        /// </summary>
        /// <value>
        /// The code of the action.
        /// </value>
        private string _actionCode;
        /// <summary>
        /// Gets or sets how often the act was executed.
        /// </summary>
        /// <value>
        /// The times the action was executed.
        /// </value>
        private int _number;
        /// <summary>
        /// Gets or sets the items description act.
        /// </summary>
        /// <value>
        /// The description of the act.
        /// </value>
        private string _description;
        /// <summary>
        /// Gets or sets the date string.
        /// </summary>
        /// <value>
        /// The date string.
        /// </value>
        private readonly string _dateString;
        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="ActObject" /> is deleted.
        /// </summary>
        /// <value>
        ///   <c>true</c> if deleted; otherwise, <c>false</c>.
        /// </value>
        private bool _deleted;
        /// <summary>
        /// Gets or sets the number string.
        /// </summary>
        /// <value>
        /// The number string.
        /// </value>
        private string _numberString;

        /// <summary>
        /// Gets or sets whether the user is allowed to edit the act
        /// </summary>
        /// <value>
        /// True if the user can edit the act
        /// </value>
        private bool _canEdit;

        /// <summary>
        /// Gets or sets whether the user is allowed to delete the act
        /// </summary>
        /// <value>
        /// True if the user can delete the act
        /// </value>
        private bool _canDelete;

        /// <summary>
        /// Initializes a new instance of the <see cref="ActObject"/> class.
        /// </summary>
        /// <param name="dataSource">The <see cref="ExchangeObject" /> data source.</param>
        public ActObject(ExchangeObject dataSource) : base(dataSource)
        {
            // Steps run in order, and any failure ends the block silently. Fields not reached keep
            // their defaults; for example, a non-numeric Aantal leaves Date at DateTime.MinValue
            // and Description and DateString null.
            try
            {
                // Edit and delete are denied up front. Only MobileMetaData can grant them, so
                // they stay false when parsing fails earlier or the metadata is absent.
                _canEdit = false;
                _canDelete = false;

                // The first id entry is taken as the act id, and ObjectId rebuilds its reference
                // from it. An empty id list throws and ends the constructor here.
                _actId = dataSource.ObjectId.ObjectIds[0];

                // Set through the property, not the field, so NumberString follows; for example, 3
                // becomes "3x". int.Parse uses the current culture.
                Number = int.Parse(this["EersteFaktuurSecVerrichting.Aantal"].Value.ToString());
                // Date must be assigned before _dateString, which compares it with today.
                // DateTime.Parse uses the current culture.
                Date = DateTime.Parse(this["Datum"].Value.ToString());
                // Only a date equal to today's date at midnight matches, so a value with a time of
                // day shows the formatted date instead. The month name follows the current
                // culture. The field is readonly, so it never follows later Date changes or a day
                // rollover.
                _dateString = Date == DateTime.Now.Date ? ZenreNor.Mobile.Core.ServiceLocator.Default.GetService<IResourceService>().GetResource("Billing", "Today_Title") : Date.ToString("dd MMMM yyyy");
                Description = this["EersteFaktuurSecVerrichting.FaktuurCodeOmschrijvingObject.Omschrijving"].Value.ToString();
                
                // Guards only a missing field. If the field exists but its Value is null, ToString
                // throws, the catch ends the constructor, and both permissions stay false.
                if (this["MobileMetaData"] != null)
                {
                    GetMobileMetaData(this["MobileMetaData"]?.Value.ToString());
                }

                // Reached only when every step above succeeded.
                Deleted = false;
            }
            catch (Exception)
            {
            }            
        }

        /// <summary>
        /// Gets the mobile meta data from the ExchangeObject
        /// </summary>
        /// <param name="mobileMetaData">The object containing the mobile meta data param</param>
        private void GetMobileMetaData(string mobileMetaData)
        {
            // Semicolon-separated values. Position 0 is ignored, position 1 is the edit flag and
            // position 2 the delete flag. Only an exact "1" grants; any other text, including
            // empty, revokes. For example, "a;1;0" gives CanEdit true and CanDelete false, while
            // "a" leaves both false.
            List<string> mobileMetaDataList = mobileMetaData.Split(';').ToList();
            
            // The switch inside a bounded loop reads positions 1 and 2 only when the list is long
            // enough, so short metadata never indexes out of range.
            for (int i = 0; i < mobileMetaDataList.Count; i++)
            {
                switch (i)
                {
                    case 1:
                        CanEdit = mobileMetaDataList[1] == "1";
                        break;
                    case 2:
                        CanDelete = mobileMetaDataList[2] == "1";
                        break;
                }
            }
        }


        /// <summary>
        /// Gets object id for the data object.
        /// </summary>
        /// <value>
        /// The hix object reference.
        /// </value>
        public override HiXObjectReference ObjectId => new HiXObjectReference("AMBULANT_VERRICHT", _actId);

        /// <summary>
        /// Gets or sets the identifier of the act.
        /// </summary>
        /// <value>
        /// The act identifier.
        /// </value>
        public string ActId
        {
            get { return _actId; }
            set
            {
                _actId = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets the patient number.
        /// </summary>
        /// <value>
        /// The patient number.
        /// </value>
        public string PatientNumber
        {
            get { return _patientNumber; }
            set
            {
                _patientNumber = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets the date.
        /// </summary>
        /// <value>
        /// The date.
        /// </value>
        public DateTime Date
        {
            get { return _date; }
            set
            {
                _date = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets the code of the location/department.
        /// </summary>
        /// <value>
        /// The location-/department code.
        /// </value>
        public string LocationCode
        {
            get { return _locationCode; }
            set
            {
                _locationCode = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets the naming of the department.
        /// </summary>
        /// <value>
        /// The name of the department
        /// </value>
        public string Department
        {
            get { return _department; }
            set
            {
                _department = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets the identifier of the executor.
        /// </summary>
        /// <value>
        /// The identifier of the executor.
        /// </value>
        public string Executor
        {
            get { return _executor; }
            set
            {
                _executor = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets the name of the executor.
        /// </summary>
        /// <value>
        /// The name of the executor.
        /// </value>
        public string ExecutorName
        {
            get { return _executorName; }
            set
            {
                _executorName = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets the code of the applicant.
        /// </summary>
        /// <value>
        /// The code of the applicant.
        /// </value>
        public string Applicant
        {
            get { return _applicant; }
            set
            {
                _applicant = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets the name of the applicant.
        /// </summary>
        /// <value>
        /// The name of the applicant.
        /// </value>
        public string ApplicantName
        {
            get { return _applicantName; }
            set
            {
                _applicantName = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets the code of the source.
        /// </summary>
        /// <value>
        /// The code of the source.
        /// </value>
        public string Source
        {
            get { return _source; }
            set
            {
                _source = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets the code of the action.
        /// </summary>
        /// <value>
        /// The code of the action.
        /// </value>
        public string ActionCode
        {
            get { return _actionCode; }
            set
            {
                _actionCode = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets how often the act was executed.
        /// </summary>
        /// <value>
        /// The times the action was executed.
        /// </value>
        public int Number
        {
            get { return _number; }
            set
            {
                _number = value;
                // NumberString is derived from Number. A value set directly on NumberString is
                // overwritten on the next Number assignment; for example, 2 yields "2x".
                NumberString = _number + "x";
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets the items description act.
        /// </summary>
        /// <value>
        /// The description of the act.
        /// </value>
        public string Description
        {
            get { return _description; }
            set
            {
                _description = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Gets the date string.
        /// </summary>
        /// <value>
        /// The date string.
        /// </value>
        public string DateString => _dateString;

        /// <summary>
        /// Gets or sets the number string.
        /// </summary>
        /// <value>
        /// The number string.
        /// </value>
        public string NumberString
        {
            get { return _numberString; }
            set
            {
                _numberString = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="ActObject" /> is deleted.
        /// </summary>
        /// <value>
        ///   <c>true</c> if deleted; otherwise, <c>false</c>.
        /// </value>
        public bool Deleted
        {
            get { return _deleted; }
            // Unlike the other properties, this setter raises no property-changed notification, so
            // bound views are not told when Deleted changes.
            set { _deleted = value; }
        }
        
        /// <summary>
        /// Gets or sets whether the user is allowed to edit the act.
        /// </summary>
        /// <value>
        /// True if the user can edit the act
        /// </value>
        public bool CanEdit
        {
            get { return _canEdit; }
            set
            {
                _canEdit = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets whether the user is allowed to delete the act.
        /// </summary>
        /// <value>
        /// True if the user can delete the act.
        /// </value>
        public bool CanDelete
        {
            get { return _canDelete; }
            set
            {
                _canDelete = value;
                RaisePropertyChanged();
            }
        }
    }
}
