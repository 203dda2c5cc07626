using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Measurements.Publics.Models;
using ZenreNor.Mobile.Modules.Measurements.Publics.Repositories;
using ZenreNor.PlatformServices.Measurements.Contracts.PostObjects;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Measurements.ViewModels
{
    /// <summary>
    /// Editor for recording one fluid loss against an admittance. It keeps the position, material
    /// and line choices chained, and tracks the cumulative total.
    /// </summary>
    internal class FluidLossRegionViewModel : ViewModel
    {
        private HiXObjectReference _admittanceReference;
        private IFluidLossDefinition _fluidLossDefinition;
        private string _inputDescription;
        private IServiceCaller<IEnumerable<IAdministrationMethod>> _administrationMethodsServiceCaller;
        private IAdministrationMethod _administrationMethod;
        private IServiceCaller<IEnumerable<IMeasurementSessionInsertedMaterial>> _insertedMaterialsServiceCaller;
        private IServiceCaller<IEnumerable<ISessionInsertedLine>> _insertedLinesServiceCaller;
        private IMeasurementSessionInsertedMaterial _insertedMaterial;
        private DateTime _startDateTime;
        private ISessionInsertedLine _insertedLine;
        private string _comment;
        private double _volumeTillNow;
        private double _volume;
        private bool _beingEmptied;
        private int _cumulativeReloadVersion;

        /// <summary>
        /// Creates a FluidLossRegionViewModel
        /// </summary>
        /// <param name="fluidLossDefinition">The fluid loss definition the view model is based on</param>
        /// <param name="admittanceReference">The admittance reference details to base all data fetching on</param>
        public FluidLossRegionViewModel(IFluidLossDefinition fluidLossDefinition, HiXObjectReference admittanceReference)
        {
            // The admittance must be set before FluidLossDefinition, because that setter reloads
            // the cumulative total using _admittanceReference.
            _admittanceReference = admittanceReference;

            // fluidLossDefinition must not be null. It is dereferenced below, and the material
            // caller and the description properties use it.
            FluidLossDefinition = fluidLossDefinition;
            AdministrationMethodsServiceCaller = FluidRepository.GetFluidLossPositionsServiceCaller("AdministrationMethodForSelection",
                string.Concat(ApplicationInfo.ApplicationViewFolder, "AdministrationMethodDescription"),
                new[] { new SortOption("Omschrijving", SortDirection.Ascending) });
            // The default position is applied only when it exists and has a non-void id. Setting
            // it also builds the inserted material caller.
            if (fluidLossDefinition.DefaultPositionObject != null && !fluidLossDefinition.DefaultPositionObject.ObjectId.IsVoid)
            {
                AdministrationMethod = fluidLossDefinition.DefaultPositionObject;
            }
            // The start time defaults to creation time, in local time.
            StartDateTime = DateTime.Now;
        }

        private IFluidRepository FluidRepository => ServiceLocator.Default.GetService<IRepositoryService>()
            .GetRepository<IFluidRepository>();

        /// <inheritdoc />
        protected override async Task InitializeDataAsync()
        {
            // Material is prefilled only when the definition asks for it and a position is already
            // known, typically the default one.
            if (FluidLossDefinition.PreFillMaterial && AdministrationMethod != null)
            {
                var insertedMaterialCall = await FluidRepository.GetPreFillMaterialForFluidLossServiceCaller(FluidLossDefinition.ObjectId,
                    AdministrationMethod.ObjectId,
                    _admittanceReference,
                    "SessionInsertedMaterialsForSelection",
                    null).ExecuteAsync();

                if (insertedMaterialCall.DidExecute && insertedMaterialCall.Result != null)
                {
                    InsertedMaterial = insertedMaterialCall.Result;
                }
            }
        }

        /// <summary>
        /// Gets or sets the fluid loss definition the view model is based on
        /// </summary>
        public IFluidLossDefinition FluidLossDefinition
        {
            get { return _fluidLossDefinition; }
            private set
            {
                if (!Equals(_fluidLossDefinition, value))
                {
                    _fluidLossDefinition = value;
                    RaisePropertyChanged(nameof(FluidLossDefinition));
                    // Changing the definition changes the total's key, so the running total is
                    // fetched again.
                    ReloadCumulativeTotal();
                }
            }
        }

        /// <summary>
        /// Gets or sets the input description of the fluid loss
        /// </summary>
        public string InputDescription
        {
            get { return _inputDescription; }
            set
            {
                if (!Equals(_inputDescription, value))
                {
                    _inputDescription = value;
                    RaisePropertyChanged(nameof(InputDescription));
                    RaisePropertyChanged(nameof(FullDescription));
                    // The full description is part of the cumulative total key, so editing the
                    // input text reloads the total.
                    ReloadCumulativeTotal();
                }
            }
        }

        /// <summary>
        /// Gets or sets the service caller for administrationmethods to configure fluid out
        /// </summary>
        public IServiceCaller<IEnumerable<IAdministrationMethod>> AdministrationMethodsServiceCaller
        {
            get { return _administrationMethodsServiceCaller; }
            set
            {
                if (!Equals(_administrationMethodsServiceCaller, value))
                {
                    _administrationMethodsServiceCaller = value;
                    RaisePropertyChanged(nameof(AdministrationMethodsServiceCaller));
                }
            }
        }

        /// <summary>
        /// Gets or sets the selected administrationmethod to configure fluid out
        /// </summary>
        public IAdministrationMethod AdministrationMethod
        {
            get { return _administrationMethod; }
            set
            {
                if (!Equals(_administrationMethod, value))
                {
                    _administrationMethod = value;

                    // Clearing the position leaves the previous material caller in place; only a
                    // non-null position replaces it.
                    if (value != null)
                    {
                        InsertedMaterialsServiceCaller = FluidRepository.GetSessionInsertedMaterialsForFluidLoss(
							FluidLossDefinition.ObjectId,
                            value.ObjectId,
							_admittanceReference,
                            "SessionInsertedMaterialsForSelection",
                            string.Concat(ApplicationInfo.ApplicationViewFolder, "SessionInsertedMaterialDescription"),
                            new[] { new SortOption("Omschrijving", SortDirection.Ascending) });
                    }

                    RaisePropertyChanged(nameof(AdministrationMethod));
                    RaisePropertyChanged(nameof(MaterialsVisible));
                }
            }
        }

        /// <summary>
        /// Gets or sets the service caller for insertedmaterials to configure fluid out
        /// </summary>
        public IServiceCaller<IEnumerable<IMeasurementSessionInsertedMaterial>> InsertedMaterialsServiceCaller
        {
            get { return _insertedMaterialsServiceCaller; }
            set
            {
                if (!Equals(_insertedMaterialsServiceCaller, value))
                {
                    _insertedMaterialsServiceCaller = value;
                    RaisePropertyChanged(nameof(InsertedMaterialsServiceCaller));
                }
            }
        }

        /// <summary>
        /// Gets or sets the service caller for insertedlines to configure fluid out
        /// </summary>
        public IServiceCaller<IEnumerable<ISessionInsertedLine>> InsertedLinesServiceCaller
        {
            get { return _insertedLinesServiceCaller; }
            set
            {
                if (!Equals(_insertedLinesServiceCaller, value))
                {
                    _insertedLinesServiceCaller = value;
                    RaisePropertyChanged(nameof(InsertedLinesServiceCaller));
                }
            }
        }

        /// <summary>
        /// Gets or sets the selected insertedmaterial to configure fluid out
        /// </summary>
        public IMeasurementSessionInsertedMaterial InsertedMaterial
        {
            get { return _insertedMaterial; }
            set
            {
                if (!Equals(_insertedMaterial, value))
                {
                    _insertedMaterial = value;
                    InsertedLine = null;

                    // As with the position, a null material keeps the old line caller and a
                    // non-null one replaces it.
                    if (value != null)
                    {
                        InsertedLinesServiceCaller = FluidRepository.GetActiveLinesForSessionInsertedMaterial(
                            value.ObjectId,
                            null,
                            string.Concat(ApplicationInfo.ApplicationViewFolder, "InsertedLineDescription"),
                            new[] { new SortOption("Omschrijving", SortDirection.Ascending) });
                    }

                    RaisePropertyChanged(nameof(InsertedMaterial));
                    RaisePropertyChanged(nameof(MaterialLinesVisible));
                    // The total is keyed by material too, so it is reloaded on every material
                    // change.
                    ReloadCumulativeTotal();
                }
            }
        }

        /// <summary>
        /// Gets or sets the starting date time the fluid loss took place
        /// </summary>
        public DateTime StartDateTime
        {
            get { return _startDateTime; }
            set
            {
                if (!Equals(_startDateTime, value))
                {
                    _startDateTime = value;
                    RaisePropertyChanged(nameof(StartDateTime));
                    RaisePropertyChanged(nameof(StartTime));
                    RaisePropertyChanged(nameof(StartDate));
                }
            }
        }

        /// <summary>
        /// Gets or sets the starting time the fluid loss took place
        /// </summary>
        public TimeSpan StartTime
        {
            get => StartDateTime.TimeOfDay;
            // Changing only the time keeps the date. For example, date 5 March with time 14:30
            // gives 5 March 14:30.
            set => StartDateTime = StartDate + value;
        }

        /// <summary>
        /// Gets or sets the starting date the fluid loss took place
        /// </summary>
        public DateTime StartDate
        {
            get => StartDateTime.Date;
            // Changing only the date keeps the time of day, because the getters split
            // StartDateTime into Date and TimeOfDay.
            set => StartDateTime = value + StartTime;
        }

        /// <summary>
        /// Gets or sets the line if its a line based fluid loss
        /// </summary>
        public ISessionInsertedLine InsertedLine
        {
            get { return _insertedLine; }
            set
            {
                if (!Equals(_insertedLine, value))
                {
                    _insertedLine = value;
                    RaisePropertyChanged(nameof(InsertedLine));
                }
            }
        }

        /// <summary>
        /// Gets or sets the comment for the configuration of fluidout
        /// </summary>
        public string Comment
        {
            get { return _comment; }
            set
            {
                if (!Equals(_comment, value))
                {
                    _comment = value;
                    RaisePropertyChanged(nameof(Comment));
                }
            }
        }

        /// <summary>
        /// Gets or sets the volume that has been taken up until now
        /// </summary>
        public double VolumeTillNow
        {
            get { return _volumeTillNow; }
            private set
            {
                if (!Equals(_volumeTillNow, value))
                {
                    _volumeTillNow = value;
                    RaisePropertyChanged(nameof(VolumeTillNow));
                }
            }
        }

        /// <summary>
        /// Gets or sets the volume that was in the definition
        /// </summary>
        public double Volume
        {
            get { return _volume; }
            set
            {
                if (!Equals(_volume, value))
                {
                    _volume = value;
                    RaisePropertyChanged(nameof(Volume));
                }
            }
        }

        /// <summary>
        /// Marks this definition as the last being emptied
        /// </summary>
        public bool BeingEmptied
        {
            get { return _beingEmptied; }
            set
            {
                if (!Equals(_beingEmptied, value))
                {
                    _beingEmptied = value;
                    RaisePropertyChanged(nameof(BeingEmptied));
                }
            }
        }


        /// <summary>
        /// Gets wether or not the description can be edited
        /// </summary>
        public bool DescriptionCanBeEdited => _fluidLossDefinition.Description.IndexOf("~") != -1;

        /// <summary>
        /// Gets the full description of the fluid loss
        /// </summary>
        public string FullDescription => string.IsNullOrEmpty(InputDescription)
            ? _fluidLossDefinition.Description
            : _fluidLossDefinition.Description.Replace("~", InputDescription);

        /// <summary>
        /// Gets wether or not materials are visible (based on set administrationmethod)
        /// </summary>
        public bool MaterialsVisible => AdministrationMethod?.WithInsertedMaterial ?? false;

        /// <summary>
        /// Gets wether or not materiallines are visible (based on set insertedmaterial)
        /// </summary>
        public bool MaterialLinesVisible => InsertedMaterial?.Definition?.WithLineRegistration ?? false;

        /// <summary>
        /// This is async void, so callers never await it. Overlapping reloads can finish out of
        /// order, so only the last one started sets VolumeTillNow; exceptions are not returned to
        /// a caller. It only applies to cumulative definitions.
        /// </summary>
        private async void ReloadCumulativeTotal()
        {
            if (FluidLossDefinition != null && FluidLossDefinition.Cumulative)
            {
                var reloadVersion = ++_cumulativeReloadVersion;
                var total = await FluidRepository.GetRegisteredCumulativeTotalForFluidLossServiceCaller(
                    FluidLossDefinition?.ObjectId,
                    InsertedMaterial?.ObjectId,
                    FullDescription,
                    null,
                    _admittanceReference).ExecuteAsync();

                // On a failed call VolumeTillNow keeps its previous value.
                if (total.DidExecute && reloadVersion == _cumulativeReloadVersion)
                {
                    VolumeTillNow = total.Result;
                }
            }
        }

		/// <summary>
		/// Returns the saved loss, or null when validation fails or saving fails; saving failures
		/// also show a toast.
		/// </summary>
		internal async Task<ISessionFluidLoss> CommitFluidOutAsync()
		{
			if (!await ValidData())
				return null;

			var serviceCaller = FluidRepository
				.GetAddSessionFluidLossServiceCaller(GetPostData(), _admittanceReference,
					"FluidLossQuestionnaireData", 
					string.Concat(ApplicationInfo.ApplicationViewFolder, "FluidLossQuestionnaireDescription"));
			
			var result = await serviceCaller.ExecuteAsync();
			if (result.DidExecute && result.Result != null)
				return result.Result;

			await NavigationService.ShowToastAsync(ResourceService.GetResource("Measurements", "SavingFluidOutFailed"), true);
			return null;
		}

		private async Task<bool> ValidData()
		{
			// For cumulative losses the entered volume is a running reading, so it must be at
			// least the registered total. For example, a total of 120 rejects 100 and accepts 120.
			// For other losses it must be positive, with a threshold of 0.0001.
			if (Volume < (FluidLossDefinition.Cumulative ? VolumeTillNow : 0.0001))
			{
				await NavigationService.ShowToastAsync(ResourceService.GetResource("Measurements", "FluidLossVolumeTooLow"),
					true);
				return false;
			}

			// The position check comes after the volume check, so only the first failing rule is
			// reported.
			if (FluidLossDefinition.PositionIsMandatory && AdministrationMethod == null)
			{
				await NavigationService.ShowToastAsync(ResourceService.GetResource("Measurements", "NoPositionSelected"), true);
				return false;
			}

			return true;
		}

        private SessionFluidLossPostData GetPostData()
		{
			SessionFluidLossPostData data = new SessionFluidLossPostData();
			data.FluidLossDefinitionId = FluidLossDefinition.ObjectId;

			// A description is sent only for definitions with a "~" placeholder; otherwise the
			// server keeps the definition text.
			if (DescriptionCanBeEdited)
			{
				data.Description = FullDescription;
			}

			if (AdministrationMethod != null)
			{
				data.AdministrationMethodId = AdministrationMethod.ObjectId;
			}

			// Void ids are treated like no selection and left unset in the post data.
			if (InsertedMaterial != null && !InsertedMaterial.ObjectId.IsVoid)
			{
				data.SessionInsertedMaterialId = InsertedMaterial.ObjectId;
			}

			if (InsertedLine != null && !InsertedLine.ObjectId.IsVoid)
			{
				data.SessionInsertedLineId = InsertedLine.ObjectId;
			}

			data.Volume = Volume;
			data.DateTime = StartDateTime;
			// A blank or whitespace-only comment is omitted instead of being sent empty.
			if (!string.IsNullOrWhiteSpace(Comment))
				data.Comment = Comment;

			// BeingEmptied is sent only for cumulative definitions; for others any value set is
			// ignored.
			if (FluidLossDefinition.Cumulative)
			{
				data.BeingEmptied = BeingEmptied;
			}

            return data;
		}
	}
}
