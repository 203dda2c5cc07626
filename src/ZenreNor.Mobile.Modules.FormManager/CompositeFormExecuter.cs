/*
 * Drives one composite form: it turns an action context's parameters into a service request,
 * stores the returned form data, and builds one screen executer per mobile screen entry in that
 * data. InitCompositeFormDataAsync must finish before InitScreenExecuters or InitParameter,
 * because both read CompositeFormData. Execute only builds the screen executers and leaves each
 * screen to run on its own, while ExecuteAllAsync builds them and then runs every screen in turn.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.FormManager.Publics.Models;
using ZenreNor.Mobile.Modules.FormManager.Publics.Repositories;
using ZenreNor.Mobile.Modules.FormManager.Utilities;
using ZenreNor.MacAllan;
using ZenreNor.PlatformServices.FormManager.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.FormManager
{
    /// <summary>
    /// Represents a executer for this module
    /// </summary>
    public class CompositeFormExecuter : CompositeFormBaseExecuter
    {
        public ICompositeForm CompositeForm
        {
            get { return _compositeForm; }

            private set { SetProperty(ref _compositeForm, value); }
        }

        public ICompositeFormData CompositeFormData
        {
            get { return _compositeFormData; }

            private set { SetProperty(ref _compositeFormData, value); }
        }
        private ICompositeForm _compositeForm;
        private ICompositeFormData _compositeFormData;
        private CompositeFormScreenExecuter _parentExecuter;
        private ObservableCollection<CompositeFormScreenExecuter> _screenExecuters;

        #region public methods

        public CompositeFormScreenExecuter ParentExecuter
        {
            get { return _parentExecuter; }

            private set { SetProperty(ref _parentExecuter, value); }
        }

        public ObservableCollection<CompositeFormScreenExecuter> ScreenExecuters {
            get { return _screenExecuters; }

            private set { SetProperty(ref _screenExecuters, value); }
        }

        public CompositeFormExecuter(ICompositeForm compositeForm, CompositeFormScreenExecuter parentExecuter)
        {
            CompositeForm = compositeForm;
            ParentExecuter = parentExecuter;
        }

        #endregion

        #region execute methods

        protected override Task<bool> DoExecuteAsync()
        {
            // Screen executers are rebuilt on every call, replacing any earlier collection, so
            // bound views see a new ScreenExecuters instance.
            InitScreenExecuters();

            return Task.FromResult(true);
        }

        protected override async Task<bool> DoExecuteAllAsync()
        {
            InitScreenExecuters();

            // Screens run one after another in data order; a screen that reports false does not
            // stop the loop, and the form still returns true.
            foreach(CompositeFormScreenExecuter screenExecuter in ScreenExecuters)
            {
                await screenExecuter.ExecuteAllAsync();
            }

            return true;
        }
        #endregion

        internal async Task InitCompositeFormDataAsync(IActionExecutingContext contextBase)
        {
            List<ParameterValueBase>
                parameters = new List<ParameterValueBase>();

            // Each context parameter becomes a typed service parameter keyed by its name: object
            // and collection references are the only accepted values, and any other value type
            // throws ArgumentException before the service is called.
            foreach(var item in contextBase.Parameters) {
                switch(item.Value) {
                    case HiXObjectReference objectReference:
                        parameters.Add(new ParameterObjectValue { ParameterName  = item.Name, ObjectId = objectReference });
                        break;
                    case HiXCollectionReference collectionReference :
                        parameters.Add(new ParameterCollectionValue() { ParameterName  = item.Name, CollectionId =  collectionReference});
                        break;
                    default:
                        throw new ArgumentException($"ActionLinkParameter value type '{item.Value.GetType()}' is invalid");
                }
            }

            // The form is addressed by the first id of its own object reference under a fixed
            // class id, and the call's Result becomes the form data, which raises a change
            // notification.
            CompositeFormData = (await CompositeFormRepository.CreateCompositeFormData(new HiXObjectReference("FORMBASE_COMPFORM", CompositeForm.ObjectId.ObjectIds[0]), parameters).ExecuteAsync()).Result;
        }

        public void InitScreenExecuters()
        {
            ScreenExecuters = FormManagerUtils.GetScreenExecuters(CompositeFormData, this);
        }
        #region private

        public void InitParameter(string parameterName, object parameterValue)
        {
            // A parameter name the form data does not know is ignored; a known one has its value
            // replaced.
            var parameterData = CompositeFormData.FindParameterData(parameterName);

            if (parameterData != null)
            {
                parameterData.ParameterValue = parameterValue;
            }
        }

        /// <summary>
        /// Resolved from the service locator on every access rather than cached.
        /// </summary>
        private ICompositeFormRepository CompositeFormRepository => ServiceLocator.Default.GetService<IRepositoryService>().GetRepository<ICompositeFormRepository>();
        #endregion
    }
}
