/*
 * Holds the navigation actions that app controllers share. Each Get... or view method returns a
 * ViewResult whose factory lambda builds the view model only when it runs. Each Show... method
 * returns a ShowViewResult whose route is the controller Name, a slash and the nameof a view
 * method here, so a show call resolves to its view method by name. The start and patient shells
 * get their action lists and tab limits from the IShellService found through
 * ServiceLocator.Default, and the action task is passed on without being awaited.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.MacAllan;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Images;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Core.XF.Application.Services;
using ZenreNor.Mobile.Core.XF.Application.Shell;
using ZenreNor.Mobile.Core.XF.Application.ViewModels;
using ZenreNor.Mobile.Core.XF.Application.Views.Interfaces;
using System;
using System.Linq;
using ZenreNor.Mobile.Core.ViewModels;
using ZenreNor.Mobile.Core.Views;
using Xamarin.Forms;

namespace ZenreNor.Mobile.Core.XF.Application.Controllers
{
    /// <summary>
    /// Abstract, so apps derive their own controller from it; Name, used in every route, is not
    /// declared here and comes from ActionController.
    /// </summary>
    public abstract class BaseAppController : ActionController
    {
        public ViewResult GetAboutViewModelPair()
        {
            return new ViewResult<IAboutView>(() => new AboutViewModel());
        }
        
        public ViewResult GetHelpViewModelPair()
        {
            return new ViewResult<IHelpView>(() => new HelpViewModel());
        }
        
        /// <summary>
        /// This is the only show method here that sets PopModalOnCommit to false; every other one
        /// keeps the ShowViewResult default.
        /// </summary>
        public ShowViewResult ShowAboutViewModel()
        {
            return new (Name + "/" + nameof(GetAboutViewModelPair))
            {
                PopModalOnCommit = false
            };
        }

        public ShowViewResult ShowHelpViewModel()
        {
            return new ShowViewResult(Name + "/" + nameof(GetHelpViewModelPair));
        }
        
        public ViewResult GetBarcodeViewModelPair()
        {
            return new ViewResult<IBarcodeScannerView>(() => new BarcodeScannerViewModel());
        }

        public ViewResult GetIntBarcodeScannerViewModelPair()
        {
            return new ViewResult<IIntentBarcodeScannerView>(() => new IntentBarcodeScannerViewModel());
        }

        public ShowViewResult ShowIntentBarcodeViewmodel()
        {
            return new (Name + "/" + nameof(GetIntBarcodeScannerViewModelPair));
        }

        public ShowViewResult ShowBarcodeViewModel()
        {
            return new (Name + "/" + nameof(GetBarcodeViewModelPair));
        }
        
        public virtual ShowViewResult ShowStartPage()
        {
            var shellService = ServiceLocator.Default.GetService<IShellService>();
            // The actions task starts here, before any view exists, and is passed on unawaited so
            // that ShellViewModel receives the task itself.
            var actionsTask = shellService.GetStartActionsAsync();
            // The values after the route match ShellView's parameters (actionsTask, maxTabs) in
            // order; ReplaceRoot is chosen here, while the personalize route navigates forward and
            // the rest keep the default mode.
            return new (Name + "/" + nameof(ShellView), actionsTask, shellService.MaxStartTabs) { Mode = ShowViewMode.ReplaceRoot }; 
        }

        public ActionResult<int> GetMaxTabs()
        {
            var shellService = ServiceLocator.Default.GetService<IShellService>();
            // Returns the larger limit; for example, MaxPatientTabs 5 and MaxStartTabs 4 give 5.
            return new (Math.Max(shellService.MaxPatientTabs, shellService.MaxStartTabs));            
        }

        /// <summary>
        /// Unlike ShowStartPage, this builds no route and returns the view directly from
        /// ShellPatientView; it is virtual, so a derived controller can replace it.
        /// </summary>
        public virtual ViewResult PatientView(IObjectModel patientContainer)
        {
            var shellService = ServiceLocator.Default.GetService<IShellService>();
            var actionsTask = shellService.GetPatientActionsAsync(patientContainer);

            return ShellPatientView(actionsTask, shellService.MaxPatientTabs);
        }

        public ViewResult ShellView(Task<IReadOnlyList<IShellAction>> actionsTask, int maxTabs) => new ViewResult<IShellView>(() => new ShellViewModel(actionsTask, maxTabs));

        public ViewResult ShellPatientView(Task<IReadOnlyList<IShellAction>> actionsTask, int maxTabs) => new ViewResult<IShellView>(() => new ShellPatientViewModel(actionsTask, maxTabs));

        /// <summary>
        /// Both More views carry the same image and text attributes and differ only in the view
        /// model they create.
        /// </summary>
        [ActionImage("{8A6154C7-0B89-4306-ACF3-ED64FE0A7EB1}"), ActionText("Application/More_Title")]
        public ViewResult ShellMoreView(IShellSection shellSection) => new ViewResult<IShellMoreView>(() => new ShellMoreViewModel(shellSection));

        [ActionImage("{8A6154C7-0B89-4306-ACF3-ED64FE0A7EB1}"), ActionText("Application/More_Title")]
        public ViewResult ShellPatientMoreView(IShellSection shellSection) => new ViewResult<IShellMoreView>(() => new ShellPatientMoreViewModel(shellSection));
        
        public ViewResult GetShellPersonalizeView(IShellSection shellSection)
        {
            // The cast to IPersonalizable runs inside the factory, so a section that does not
            // implement it throws InvalidCastException when the view model is built, not when this
            // method returns.
            return new ViewResult<IShellPersonalizeView>(() => new ShellPersonalizeViewModel((IPersonalizable)shellSection));
        }
        
        public ShowViewResult ShowShellPersonalizeView(IShellSection shellSection)
        {
            // The section becomes the route argument for GetShellPersonalizeView.
            return new (Name + "/" + nameof(GetShellPersonalizeView), shellSection) { Mode = ShowViewMode.NavigateForward }; 
        }
        
        public ViewResult GetAppStorageMenuViewModelPair()
        {
            return new ViewResult<IAppStorageMenuView>(() => new AppStorageMenuViewModel());
        }
        
        public ShowViewResult ShowAppStorageMenuView()
        {
            return new (Name + "/" + nameof(GetAppStorageMenuViewModelPair));
        }
        
        public ViewResult GetSecureStorageDataViewModelPair()
        {
            return new ViewResult<ISecureStorageDataView>(() => new SecureStorageDataViewModel());
        }
        
        public ShowViewResult ShowSecureStorageDataView()
        {
            return new (Name + "/" + nameof(GetSecureStorageDataViewModelPair));
        }
        
        public ViewResult GetPersistencyServiceDataViewModelPair()
        {
            return new ViewResult<IPersistencyServiceDataView>(() => new PersistencyServiceDataViewModel());
        }
        
        public ShowViewResult ShowPersistencyServiceDataView()
        {
            return new (Name + "/" + nameof(GetPersistencyServiceDataViewModelPair));
        }
    }
}
