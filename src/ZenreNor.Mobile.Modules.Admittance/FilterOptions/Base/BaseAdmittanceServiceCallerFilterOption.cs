using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Filtering;
using ZenreNor.Mobile.Modules.Admittance.Publics.AdmittanceFilter.Base;
using ZenreNor.Mobile.Modules.Admittance.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Admittance.FilterOptions.Base
{
    /// <summary>
    /// Ondersteunend object voor filteropties van admittance die kunnen worden opgehaald via een service caller
    /// </summary>
    /// <typeparam name="T">Type van de filteroptie</typeparam>
    public abstract class BaseAdmittanceServiceCallerFilterOption<T> : BaseAdmittanceFilterOption<T>, IBaseAdmittanceServiceCallerFilterOption<T>
    {
        /// <summary>
        /// Set only once, in the constructor; the private setter raises PropertyChanged for
        /// bindings.
        /// </summary>
        private IServiceCaller<IEnumerable<T>> _serviceCaller;

        /// <summary>
        /// Veldnaam op het <see cref="ExchangeObject"/> die het Id van de <see cref="Selected" /> bevat
        /// </summary>
        protected abstract string IdField { get; }
        
        /// <summary>
        /// Veldnaam op het <see cref="ExchangeObject"/> die het Titelveld van de Filter bevat
        /// </summary>
        protected abstract string FilterTitleField { get; }

        /// <summary>
        /// Check of <paramref name="value"/> het object is waarvan de id <paramref name="id"/> is
        /// </summary>
        /// <param name="value">Het object dat gecontroleerd wordt</param>
        /// <param name="id">De waarde die moet worden gecontroleerd</param>
        protected abstract bool IsIdOfObject(T value, string id);

        /// <summary>
        /// <see cref="BaseAdmittanceServiceCallerFilterOption{T}" />
        /// </summary>
        protected BaseAdmittanceServiceCallerFilterOption(IAdmittanceFilter admittanceFilterData, IServiceCaller<IEnumerable<T>> serviceCaller) : base(admittanceFilterData)
        {
            ServiceCaller = serviceCaller;
        }

        /// <summary>
        /// Service caller die moet worden gebruikt om de opties op te halen
        /// </summary>
        public IServiceCaller<IEnumerable<T>> ServiceCaller
        {
            get => _serviceCaller;
            private set
            {
                _serviceCaller = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// <see cref="BaseAdmittanceFilterOption{T}"/>
        /// </summary>
        public override string SelectedTitle => GetDisplayValue();

        /// <summary>
        /// Initialiseert de <see cref="ServiceCaller"/>
        /// </summary>
        public async virtual Task InitializeServiceCallerAsync()
        {
            // Runs the call only when it has not started yet; an already running or finished
            // caller is left as it is.
            if (ServiceCaller.RetrievalStatus == DataRetrievalStatus.DataRetrievalNotInitiated)
            {
                await ServiceCaller.ExecuteAsync();
            }
        }

        /// <summary>
        /// <see cref="BaseAdmittanceFilterOption{T}"/>
        /// </summary>
        public override async Task LoadPersistedFilterOptionAsync()
        {
            // An empty string is stored when nothing is selected, so empty and missing both mean
            // no selection.
            var id = GetObjectForCurrentUser<string>(PersistencyServiceId);

            // geen id betekend geen selectie
            if (string.IsNullOrEmpty(id))
            {
                _initial = default(T);
                SetSelectedWithoutTrigger(default(T));
                return;
            }

            // Loads the option list only when there is an id to resolve; no selection needs no
            // server call.
            if (ServiceCaller.RetrievalStatus == DataRetrievalStatus.DataRetrievalNotInitiated)
            {
                await ServiceCaller.ExecuteAsync();
            }
            
            // If the saved id is no longer in the list, the result is null and the selection is
            // quietly dropped.
            var mobileObject = ServiceCaller.DataSource.FirstOrDefault(obj => IsIdOfObject(obj, id));
            // _initial and the selection are the same instance, so IsChanged is false right after
            // loading.
            _initial = mobileObject;
            SetSelectedWithoutTrigger(mobileObject);

        }

        /// <summary>
        /// <see cref="BaseAdmittanceFilterOption{T}"/>
        /// </summary>
        public override async Task SaveFilterOptionAsync()
        {
            var id = string.Empty;
            if (Selected is ObjectModel om)
            {
                // Reads the field named by IdField; a non-string value gives null, which is stored
                // and later read as no selection.
                id = om[IdField].Value as string;
            }

            PersistForCurrentUser(id, PersistencyServiceId);
            // Reloading resets _initial to what was just saved, so IsChanged becomes false
            // afterwards.
            await LoadPersistedFilterOptionAsync();
        }

        /// <summary>
        /// De te tonen waarde op basis van de geselecteerde waarde
        /// </summary>
        protected virtual string GetDisplayValue()
        {
            if (string.IsNullOrWhiteSpace(FilterTitleField))
            {
                return string.Empty;
            }

            if (!(Selected is ObjectModel ObjectValue))
            {
                return string.Empty;
            }

            var titleValue = ObjectValue[FilterTitleField];
            // A missing field returns an EmptyObjectModelField instead of null; check for it
            // before reading DisplayValue.
            if (titleValue is EmptyObjectModelField)
            {
                return string.Empty;
            }

            return titleValue.DisplayValue;
        }
    }
}
