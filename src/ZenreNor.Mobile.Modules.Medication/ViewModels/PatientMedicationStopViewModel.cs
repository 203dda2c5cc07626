/*
 * Collects everything needed to stop one prescription: a motivation text, a stop reason usage, and
 * either a fixed date and time or a date definition with a chosen link. InitializeDataAsync loads
 * the definitions and standard motivations, then selects the definition whose Code is "VAST" by
 * default. Choosing a non-fixed definition starts a background fetch of its links, and a single
 * returned link is selected automatically. ValidateAsync demands a link in non-fixed mode.
 * CommitAsync calls the date-based or the policy-based stop operation and copies the returned data
 * source into the prescription object it was given.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Core.Services;
using ZenreNor.Mobile.Modules.Medication.Repositories;
using ZenreNor.Mobile.Modules.Medication.Controllers;
using ZenreNor.Mobile.Modules.Medication.Models;
using ZenreNor.Mobile.Modules.Medication.Publics.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using ZenreNor.MacAllan;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.Mobile.Modules.Medication.Resources;

namespace ZenreNor.Mobile.Modules.Medication.ViewModels
{
    internal class PatientMedicationStopViewModel : ObjectViewModel<IPrescriptionModel>
    {
        private string _stopMotivation = string.Empty;
        private IEnumerable<ObjectModel> _stopMotivations;
        /// <summary>
        /// Field initializers run at construction, so the picker starts at the date and time of day
        /// when the view model was built.
        /// </summary>
        private DateTime _stopDate = System.DateTime.Now.Date;
        private TimeSpan _stopTime = System.DateTime.Now.TimeOfDay;
        private IPatientInfo _patient;
        private IEnumerable<IObjectModel> _stopReasonUsages;
        private IObjectModel _selectedStopReasonUsage;
        private IEnumerable<ObjectModel> _dateDefinitions;
        /// <summary>
        /// Starts true, so the date path is used until a non-fixed definition is chosen.
        /// </summary>
        private bool _dateDefinitionIsFixed = true;
        private ObjectModel _selectedDateDefinition;
        private IEnumerable<ObjectModel> _dateDefinitionLinks;
        private ObjectModel _selectedDateDefinitionLink;
        private ObjectModel _defaultDateDefinition;

        public string StopMotivation
        {
            get => _stopMotivation;
            set
            {
                _stopMotivation = value;
                RaisePropertyChanged("StopMotivation");
            }
        }

        public IEnumerable<ObjectModel> StopMotivations
        {
            get => _stopMotivations;
            set
            {
                _stopMotivations = value;
                RaisePropertyChanged(nameof(StopMotivations));
            }
        }

        public AsyncCommand AddStopMotivationCommand { get; private set; }

        public DateTime StopDate
        {
            get => _stopDate;
            set
            {
                _stopDate = value;
                RaisePropertyChanged("StopDate");
            }
        }

        public TimeSpan StopTime
        {
            get => _stopTime;
            set
            {
                _stopTime = value;
                RaisePropertyChanged("StopTime");
            }
        }

        public IPatientInfo Patient
        {
            get => _patient;
            private set
            {
                _patient = value;
                RaisePropertyChanged("Patient");
            }
        }

        /// <summary>
        /// Fetched on first read and cached. A null result from the repository is fetched again on
        /// the next read.
        /// </summary>
        public IEnumerable<IObjectModel> StopReasonUsages => _stopReasonUsages ?? (_stopReasonUsages = PrescriptionRepository.Instance.GetStopReasonUsages());
        public IObjectModel SelectedStopReasonUsage
        {
            get => _selectedStopReasonUsage;
            set
            {
                _selectedStopReasonUsage = value;
                RaisePropertyChanged(nameof(SelectedStopReasonUsage));
            }
        }

        public bool DateDefinitionIsFixed
        {
            get => _dateDefinitionIsFixed;
            private set
            {
                _dateDefinitionIsFixed = value;
                RaisePropertyChanged("DateDefinitionIsFixed");
                // Lets commit controls re-query CommitCommand whenever the date mode changes.
                CommitCommand.InvalidateCanExecute();
            }
        }

        public IEnumerable<ObjectModel> DateDefinitions
        {
            get => _dateDefinitions;
            private set
            {
                _dateDefinitions = value;
                RaisePropertyChanged("DateDefinitions");
            }
        }

        /// <summary>
        /// A definition counts as fixed only when its Code value is exactly "VAST".
        /// </summary>
        private static bool IsFixedDateDefinition(ObjectModel dateDefinition) => ((string)dateDefinition["Code"].Value) == "VAST";

        public ObjectModel SelectedDateDefinition
        {
            get => _selectedDateDefinition;
            set
            {
                // Choosing the same definition again returns early, so its links are not cleared
                // and fetched again.
                if (_selectedDateDefinition == value)
                    return;

                _selectedDateDefinition = value;
                if (value != null)
                {
                    // The old link and link list are cleared before any fetch starts, so a link
                    // from the previous definition can neither show nor be committed.
                    DateDefinitionIsFixed = IsFixedDateDefinition(value);
                    SelectedDateDefinitionLink = null;
                    DateDefinitionLinks = null;
                    if (!DateDefinitionIsFixed)
                    {
                        // Not awaited, so the setter returns at once. UpdateDateDefinitionLinks
                        // drops its result if the selection has moved on by then.
                        UpdateDateDefinitionLinks(value).WithActivityIndicatorAsync(this);
                    }
                }
                else
                {
                    // With no definition selected, the view falls back to the fixed date path, and
                    // no link is required.
                    DateDefinitionIsFixed = true;
                }

                RaisePropertyChanged("SelectedDateDefinition");
            }
        }

        public IEnumerable<ObjectModel> DateDefinitionLinks
        {
            get => _dateDefinitionLinks;
            private set
            {
                _dateDefinitionLinks = value;
                RaisePropertyChanged("DateDefinitionLinks");
            }
        }

        public ObjectModel SelectedDateDefinitionLink
        {
            get => _selectedDateDefinitionLink;
            set
            {
                _selectedDateDefinitionLink = value;
                RaisePropertyChanged("SelectedDateDefinitionLink");
                CommitCommand.InvalidateCanExecute();
            }
        }

        public ObjectModel DefaultDateDefinition
        {
            get => _defaultDateDefinition;
            set
            {
                _defaultDateDefinition = value;
                RaisePropertyChanged("DefaultDateDefinition");
            }
        }

        public PatientMedicationStopViewModel(IPatientInfo patient, IPrescriptionModel prescription) : base(prescription)
        {
            Mode = ViewModelMode.Update;
            Patient = patient;
            SelectedStopReasonUsage = StopReasonUsages.FirstOrDefault();

            AddStopMotivationCommand = new AsyncCommand(async _ => await AddStopMotivation().WithActivityIndicatorAsync(this));
        }

        protected override async Task InitializeDataAsync()
        {
            // Definitions are filtered by the prescription's VoorSchrijfTypeCode field, wrapped in
            // an object reference of class MEDICAT_VOORSCHRTP.
            DateDefinitions = (await PrescriptionRepository.Instance.GetStopDateDefinitions(new HiXObjectReference("MEDICAT_VOORSCHRTP", (string)((ObjectModel)CurrentObject)["VoorSchrijfTypeCode"].Value)).ExecuteAsync()).Result;
            StopMotivations = (await PrescriptionRepository.Instance.GetStandardStopMotivations(string.Empty).ExecuteAsync()).Result;
            // FirstOrDefault gives null when no definition has code "VAST". Selecting null then
            // leaves the view in fixed mode.
            DefaultDateDefinition = DateDefinitions.FirstOrDefault(definition => definition["Code"].ValueAs<string>() == "VAST");
            // Assigning through the setter runs its logic. A "VAST" default is fixed, so no link
            // fetch starts.
            SelectedDateDefinition = DefaultDateDefinition;
        }

        private async Task AddStopMotivation()
        {
            // Opens the free input picker with the standard motivations as choices. A null answer
            // means the user cancelled, and the current text is kept.
            var newstopMotivation = await ActionLink.ExecuteAsync<string>(nameof(AdministrationController).ToControllerPrefix() + "/ShowFreeInputPicker", StopMotivations);
            if (newstopMotivation != null)
            {
                StopMotivation = newstopMotivation;
            }
        }

        private async Task UpdateDateDefinitionLinks(ObjectModel dateDefinition)
        {
            // The error flag and the link are reset before the call, so nothing stale remains
            // while the fetch runs.
            ErrorDuringServiceCall = false;
            SelectedDateDefinitionLink = null;
            var links = (await PrescriptionRepository.Instance.GetStopDateDefinitionLinks(dateDefinition.DataSource.ObjectId).ExecuteAsync()).Result;
            // Links that arrive after another definition has been selected are discarded.
            if (_selectedDateDefinition != dateDefinition)
                return;
            DateDefinitionLinks = links;
            // When exactly one link comes back it is selected, which also satisfies ValidateAsync.
            // With two or more, the user must choose one.
            if (DateDefinitionLinks != null && DateDefinitionLinks.Count() == 1)
            {
                SelectedDateDefinitionLink = DateDefinitionLinks.First();
            }
        }

        /// <summary>
        /// True on commit and false on discard is the bool that callers awaiting this screen
        /// receive.
        /// </summary>
        protected override object DetermineCommitResult() => true;

        protected override object DetermineDiscardResult() => false;

        protected override async Task<ValidationResult> ValidateAsync()
        {
            // A non-fixed definition without a link fails validation with the SelectLink_Error
            // resource. Every other case goes to the base checks.
            if (!DateDefinitionIsFixed && SelectedDateDefinitionLink == null)
            {
                return await Task.FromResult(ValidationResult.CreateError(ResourceService.GetResource("Medication", "SelectLink_Error")));
            }

            return await base.ValidateAsync();
        }

        protected override async Task CommitAsync(CommitViewModelEventArgs e)
        {
            ErrorDuringServiceCall = false;

            // The current DateDefinitionIsFixed value alone picks which stop operation is sent.
            var loadResult = await (DateDefinitionIsFixed ? CreateDateServiceCaller() : CreatePolicyServiceCaller()).ExecuteAsync().WithActivityIndicatorAsync(this);

            // An empty result gives null and changes nothing. More than one returned prescription
            // makes SingleOrDefault throw.
            var prescription = loadResult.Result?.SingleOrDefault();
            // The server's data source is written into the same prescription object the caller
            // passed in, so the caller's object shows the stopped state.
            if (prescription != null)
            {
                ((ObjectModel)CurrentObject).DataSource = prescription.DataSource;
            }
        }

        private IServiceCaller<IEnumerable<PrescriptionModel>> CreateDateServiceCaller()
        {
            // StopDate.Date drops any time part before StopTime is added: a StopDate of any time
            // on a day plus a StopTime of 09:15 gives 09:15 on that day. The collection reference
            // holds only this prescription.
            return PrescriptionRepository.Instance.StopPrescriptionsWithDate(new HiXCollectionReference("MEDICAT_RECDEEL") { CurrentObject.ObjectId }, this.StopMotivation, this.SelectedStopReasonUsage.ObjectId, this.StopDate.Date + this.StopTime);
        }

        private IServiceCaller<IEnumerable<PrescriptionModel>> CreatePolicyServiceCaller()
        {
            // Sends the selected definition's ObjectId and a MEDICAT_BELEIDLINK reference built
            // from the link's "id" value. ValidateAsync has already ensured a link exists in this
            // mode.
            return PrescriptionRepository.Instance.StopPrescriptionsWithPolicy(new HiXCollectionReference("MEDICAT_RECDEEL") { CurrentObject.ObjectId }, this.StopMotivation, this.SelectedStopReasonUsage.ObjectId, this.SelectedDateDefinition.ObjectId, new HiXObjectReference("MEDICAT_BELEIDLINK", (string)this.SelectedDateDefinitionLink["id"].Value));
        }
    }
}
