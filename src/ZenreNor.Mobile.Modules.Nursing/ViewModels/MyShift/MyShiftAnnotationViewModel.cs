using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Nursing.Models.MyShift;
using ZenreNor.Mobile.Modules.Nursing.Publics.Messages;
using ZenreNor.Mobile.Modules.Nursing.Publics.Models.Enums;
using ZenreNor.Mobile.Modules.Nursing.Repositories;
using ZenreNor.PlatformServices.Shared.Protocol;
using MacAllan = ZenreNor.MacAllan;

namespace ZenreNor.Mobile.Modules.Nursing.ViewModels.MyShift
{
    public class MyShiftAnnotationViewModel : ViewModel, ISupportsRefresh
    {
        #region Properties

        #region MyShiftAnnotation

        private MyShiftAnnotation _myShiftAnnotation;

        public MyShiftAnnotation MyShiftAnnotation
        {
            get => _myShiftAnnotation;

            set
            {
                _myShiftAnnotation = value;
                RaisePropertyChanged(nameof(MyShiftAnnotation));
            }
        }

        #endregion

        /// <summary>
        /// True opens the editable form; false opens a read-only view that offers an edit command.
        /// </summary>
        public bool GetEditable { get; }
        public AsyncCommand EditAnnotationCommand { get; private set; }

        #endregion

        #region Constructors

        public MyShiftAnnotationViewModel(bool getEditable)
        {
            GetEditable = getEditable;

            if(GetEditable)
            {
                Mode = ViewModelMode.Edit;
            }
            else
            {
                Mode = ViewModelMode.View;

                // The command exists only in view mode; in edit mode it stays null.
                EditAnnotationCommand = new AsyncCommand(param => EditAnnotationCommandExecuteAsync());
            }
        }

        #endregion

        #region Initialization

        /// <summary>
        /// Initializes the data used by the <see cref="MyShiftAnnotationViewModel"/> instance.
        /// </summary>
        /// <returns>The task representing the async operation.</returns>
        protected override async Task InitializeDataAsync()
        {
            // Retrieve My Shift bed occupation annotation.
            ServiceCallResult<MyShiftAnnotation> serviceCallResult = await MyShiftRepository.Instance.GetMyShiftAnnotationForPatientServiceCaller(GetEditable).ExecuteAsync();
            // An explicit conversion from the service call result, relying on a conversion
            // operator on the result type.
            MyShiftAnnotation = (MyShiftAnnotation)serviceCallResult;

            // The data is loaded before the base initialization runs.
            await base.InitializeDataAsync();
        }
        #endregion

        #region Edit annotation

        private async Task EditAnnotationCommandExecuteAsync()
        {
            // Show the edit annotation view. After it is done we reload the data.
            bool getEditable = true;
            // Opens another instance of this view model in edit mode; the local flag documents the
            // argument.
            bool viewOpened = await MacAllan.ActionLinkFactory.ExecuteAsync<bool>("MyShift/ShowMyShiftAnnotationView", getEditable);

            if(viewOpened)
            {
                // Reloads the data by calling initialization again, including the base step.
                await InitializeDataAsync();
            }
        }
        #endregion

        #region Commit

        protected override async Task CommitAsync(CommitViewModelEventArgs e)
        {
            // The base commit runs before the update is sent, so the message captures the
            // annotation value from before the service call.
            await base.CommitAsync(e);
            MyShiftMessage myShiftMessage = new MyShiftMessage
            {
                Action = MyShiftBedOccupationAction.CloseView,
                AnnotationValue = MyShiftAnnotation.AnnotationValue
            };
            var serviceCallResult = await MyShiftRepository.Instance.UpdateMyShiftAnnotationService(MyShiftAnnotation, MyShiftAnnotation.AnnotationValue).ExecuteAsync();
            // A null result counts as a failure; a toast is shown and no message is sent.
            if (serviceCallResult.Result == null)
            {
                await NavigationService.ShowToastAsync(ResourceService.GetResource("Nursing",
                    "EditMyShiftAnnotationFailed_Text"),
                    true, 5000, ToastType.LongDuration);
            }
            else
            {
                // The close message is broadcast only after a successful save.
                ServiceLocator.Default.GetService<IMessagingService>().Send(myShiftMessage, this);
            }
        }

        /// <summary>
        /// Determines the value of the commit result.
        /// <remarks>Returning true from the commit result will close the view that was opened for this ViewModel.</remarks>
        /// </summary>
        /// <returns>The value of the commit result.</returns>
        protected override object DetermineCommitResult() => true;

        /// <summary>
        /// Determines the value of the discard result.
        /// <remarks>Returning false from the discard result will not close the view that was opened for this ViewModel.</remarks>
        /// </summary>
        /// <returns>The value of the discard result.</returns>
        protected override object DetermineDiscardResult() => false;
        #endregion
    }
}
