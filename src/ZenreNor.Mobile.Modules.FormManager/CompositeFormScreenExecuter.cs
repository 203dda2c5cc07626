/*
 * Prepares a single screen of a composite form: the screen data carries a serialized action link,
 * which is parsed, prepared and checked, and the result is exposed as Target for navigation. When
 * the link cannot be parsed or cannot run, Target becomes an information view whose title is the
 * pane description and whose text is a localized message. An empty link leaves Target unchanged,
 * and every case other than a runnable link reports failure.
 */
using System;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.FormManager.Publics.Models;
using ZenreNor.Mobile.Modules.FormManager.Publics.Repositories;
using ZenreNor.Mobile.Modules.FormManager.ViewModels;
using ZenreNor.MacAllan;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.FormManager.Utilities;

namespace ZenreNor.Mobile.Modules.FormManager
{
    /// <summary>
    /// Represents a executer for this module
    /// </summary>
    public class CompositeFormScreenExecuter : CompositeFormBaseExecuter
    {
        #region fields

        private CompositeFormExecuter _parentExecuter;
        private bool _executeAll;
        private ICompositeFormScreenData _compositeFormScreenData;
        private ActionLink _target;

        public CompositeFormExecuter ParentExecuter
        {
            get { return _parentExecuter; }

            private set { SetProperty(ref _parentExecuter, value); }
        }

        public ICompositeFormScreenData CompositeFormScreenData {
            get {
                return _compositeFormScreenData;
            }

            // CompositeFormScreen is derived from the screen data, so changing the data also
            // raises a notification for that property.
            private set {
                SetProperty(ref _compositeFormScreenData, value);
                RaisePropertyChanged(nameof(CompositeFormScreen));
            }
        }

        public ICompositeFormScreen CompositeFormScreen => CompositeFormScreenData.Screen;

        public ActionLink Target {
            get {
                return _target;
            }
            private set {
                SetProperty(ref _target, value);
            }
        }

        /// <summary>
        /// Assigned from outside; CompositeFormViewModel reads it to find screens that support
        /// refresh.
        /// </summary>
        public ViewModel ViewModel { get; set; }

        #endregion

        internal CompositeFormScreenExecuter(CompositeFormExecuter parentExecuter, ICompositeFormScreenData screenData)
        {
            ParentExecuter = parentExecuter;
            CompositeFormScreenData = screenData;
        }

        #region execute methods

        protected override async Task<bool> DoExecuteAsync()
        {
            return await PrepareScreenAsync();
        }

        protected override async Task<bool> DoExecuteAllAsync()
        {
            _executeAll = true;

            bool executeResult = await PrepareScreenAsync();

            _executeAll = false;

            return executeResult;
        }

        #endregion execute methods

        #region private methods

        private async Task<bool> PrepareScreenAsync()
        {
            return await ExecuteActionLinkAsync();
        }

        private bool TryGetCurrentActionLink(out ActionLink actionLink)
        {
            try
            {
                // Any exception thrown while parsing the stored link is swallowed and reported as
                // false, and a parse that yields null also counts as failure.
                actionLink = ActionLink.FromStream(CompositeFormScreenData.MobileScreenInfo, null, true);    
            }
            catch
            {
                actionLink = null;
                return false;
            }

            return actionLink != null;
        }

        private async Task<bool> ExecuteActionLinkAsync()
        {
            // Checked before parsing, so a screen with no link fails without replacing Target.
            if (string.IsNullOrEmpty(CompositeFormScreenData.MobileScreenInfo))
            {
                return false;
            }

            if (TryGetCurrentActionLink(out ActionLink actionLink))
            {
                ActionLink preparedLink = await actionLink.PrepareAsync();

                // A link is usable only when preparation returns a link and that prepared link
                // says it can execute; only then does it become the target and the run succeed.
                if (preparedLink != null && await preparedLink.CanExecuteAsync())
                {
                    Target = preparedLink;
                    return true;
                }
                
                // The link parsed but could not be prepared or run, so the unprepared-screen
                // message is shown under the pane description.
                Target = ActionLinkFactory.Create("CompositeForm/InformationView", CompositeFormScreen.CompositeFormPane.Description, ResourceService.GetResource("FormManager", "FM_INFO_SCREENUNPREPARED"));
            }
            else
            {
                // The link text could not be parsed, so the invalid-action message is shown
                // instead.
                Target = ActionLinkFactory.Create("CompositeForm/InformationView", CompositeFormScreen.CompositeFormPane.Description, ResourceService.GetResource("FormManager", "FM_INFO_SCREENINVALIDACTION"));
            }

            return false;
        }

        private IResourceService ResourceService => ServiceLocator.Default.GetService<IResourceService>();
        #endregion
    }
}
