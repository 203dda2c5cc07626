using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Modules.Measurements.Publics.Models;
using ZenreNor.Mobile.Modules.Measurements.Publics.Repositories;
using ZenreNor.PlatformServices.Shared.Protocol;
using System;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Extensions;
using CSDateTime = ZenreNor.PlatformServices.Shared.SharedConstants.CSDateTime;
using static ZenreNor.Mobile.Core.ApplicationInfo;

namespace ZenreNor.Mobile.Modules.Measurements.ViewModels
{
    /// <summary>
    /// Viewmodel for showing the details of a specific action.
    /// </summary>
    public class ActionViewModel : ViewModel
    {
        #region Fields

        /// <summary>
        /// This is null until InitializeDataAsync completes, so every derived property must handle
        /// a null action.
        /// </summary>
        private IActionObject _actionObject;
        /// <summary>
        /// This is set once in the constructor and is only read when the service caller is built.
        /// </summary>
        private readonly HiXObjectReference _actionId;

        #endregion Fields

        #region Properties

        /// <summary>
        /// The action object being viewed/edited by this viewmodel.
        /// </summary>
        public IActionObject ActionObject
        {
            get { return _actionObject; }
            set
            {
                // The Equals check skips the change notifications when the same action is assigned
                // again.
                if (!Equals(_actionObject, value))
                {
                    _actionObject = value;
                    // The three derived properties have no backing fields of their own, so they
                    // must be raised here. Otherwise the bound labels keep showing values from the
                    // previous action.
                    RaisePropertyChanged(nameof(ActionObject));
                    RaisePropertyChanged(nameof(ActionTitle));
                    RaisePropertyChanged(nameof(ActionDescription));
                    RaisePropertyChanged(nameof(ShowExecutionAt));
                }
            }
        }

        /// <summary>
        /// The title for the current action object that should be shown.
        /// Equal to the time until the current action should be executed or a predefined string if no action exists yet.
        /// </summary>
        public string ActionTitle => ActionObject?.ObjectId.IsVoid ?? true ? ResourceService.GetResource(MeasurementsModule.ResourceGroup, nameof(Resources.Strings.Action_RemainingTimeNewAction)) : ((ObjectModel)ActionObject)["TijdTeGaanAlsTekst"]?.Value as string ?? string.Empty;

        /// <summary>
        /// The description of the currently selected action.
        /// </summary>
        public string ActionDescription => ActionObject == null || ActionObject.ObjectId.IsVoid || ActionObject.CurrentActionObject.ObjectId.IsVoid
            ? ResourceService.GetResource(MeasurementsModule.ResourceGroup, nameof(Resources.Strings.Action_Description_Unknown))
            : ActionObject.Status == "X"
                ? ResourceService.GetResource(MeasurementsModule.ResourceGroup, nameof(Resources.Strings.Action_Description_Cancelled))
                : ((ObjectModel)ActionObject.CurrentActionObject)["ActieOmschrijving"]?.Value as string ?? string.Empty;

        /// <summary>
        /// Whether or not the label that shows the time on which an action will execute should be visible.
        /// </summary>
        public bool ShowExecutionAt => ActionObject?.CurrentActionObject?.FixedExecutionTime == true && (ActionObject?.EndDateTime ?? CSDateTime.CSEMPTYDT) != CSDateTime.CSEMPTYDT;

        #endregion Properties

        #region Constructors

        /// <summary>
        /// Constructs a <see cref="ActionViewModel"/>.
        /// <see cref="ViewModel.InitializeAsync"/> needs to be called on this viewmodel for it to be useable.
        /// </summary>
        public ActionViewModel(HiXObjectReference actionId)
        {
            // Nothing is loaded here. Data is fetched only when InitializeAsync runs
            // InitializeDataAsync.
            _actionId = actionId;
        }

        #endregion Constructors

        #region Methods

        /// <inheritdoc />
        protected override async Task InitializeDataAsync()
        {
            // A null caller result and a null Result both leave ActionObject as null, and both
            // lead to the failure path below.
            ActionObject = (await GetActionServiceCaller().ExecuteAsync())?.Result;

            // The check reads the property back after it is set, so it catches any load that
            // produced no action.
            if (ActionObject == null)
            {
                // The toast is awaited before closing, so the error is shown first and the view is
                // then discarded.
                await NavigationService.ShowToastAsync(ResourceService.GetResource(MeasurementsModule.ResourceGroup, nameof(Resources.Strings.Action_Message_RetrieveActionFailed)),
                    toastType: ToastType.Error);
                await DiscardAndCloseAsync();
            }
        }

        #endregion Methods

        #region Requests

        /// <summary>
        /// Creates the service caller that can be used to get the current action.
        /// </summary>
        /// <returns>The service caller to retrieve the current action.</returns>
        private IServiceCaller<IActionObject> GetActionServiceCaller()
        {
            // The reference and the "Action" name are passed together with a view folder path
            // built from ApplicationViewFolder followed by "Action".
            return RepositoryService.GetRepository<IEventsRepository>().GetActionServiceCaller(_actionId, "Action", $"{ApplicationViewFolder}Action");
        }
        #endregion Requests
    }
}
