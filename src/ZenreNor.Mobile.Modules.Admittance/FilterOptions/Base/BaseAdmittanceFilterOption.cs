using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Filtering;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Admittance.Models;
using ZenreNor.Mobile.Modules.Admittance.Publics.AdmittanceFilter.Base;
using ZenreNor.Mobile.Modules.Admittance.Publics.Models;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Admittance.FilterOptions.Base
{
    /// <summary>
    /// Ondersteunend object voor filteropties van admittance
    /// </summary>
    /// <typeparam name="T">Type van de filteroptie</typeparam>
    public abstract class BaseAdmittanceFilterOption<T> : Notifier, IBaseAdmittanceFilterOption<T>
    {
        /// <summary>
        /// Instantie van de <see cref="IPersistencyService"/>
        /// </summary>
        protected static IPersistencyService PersistencyService => ServiceLocator.Default.GetService<IPersistencyService>();

        /// <summary>
        /// Instantie van de <see cref="IRepositoryService"/>
        /// </summary>
        protected static IRepositoryService RepositoryService => ServiceLocator.Default.GetService<IRepositoryService>();

        /// <summary>
        /// Instantie van de <see cref="IResourceService"/>
        /// </summary>
        protected static IResourceService ResourceService => ServiceLocator.Default.GetService<IResourceService>();

        /// <summary>
        /// Shared filter container; used to reach sibling options and to raise its HasFilterChanged
        /// notification.
        /// </summary>
        private readonly IAdmittanceFilter _admittanceFilterData;
        
        /// <summary>
        /// De initiële waarde van de <see cref="IBaseAdmittanceFilterOption{TData}" />. Wordt ingesteld nadat de waarde wordt opgehaald uit de <see cref="IPersistencyService"/>
        /// </summary>
        protected T _initial;

        /// <summary>
        /// De geselecteerde waarde van de <see cref="IBaseAdmittanceFilterOption{TData}"/>. Wijzigingen op deze waarde worden niet opgeslagen in de <see cref="IPersistencyService"/>. E.e.a. dient expliciet te worden opgeslagen
        /// </summary>
        protected T _selected;

        /// <summary>
        /// Backing variable van de <see cref="Filter" />
        /// </summary>
        private Filter _filter;

        /// <summary>
        /// <see cref="IBaseAdmittanceFilterOption{T}"/>
        /// </summary>
        public abstract Task<bool> ServiceOperationExistsAsync { get; }

        /// <summary>
        /// Id van het object dat wordt opgeslagen in de <see cref="IPersistencyService"/>
        /// </summary>
        protected abstract string PersistencyServiceId { get; }

        /// <summary>
        /// Waarde die wordet weergegeven in het overzicht
        /// </summary>
        public abstract string SelectedTitle { get; }

        /// <summary>
        /// <see cref="BaseAdmittanceFilterOption{T}" />
        /// </summary>
        /// <param name="admittanceFilterData"></param>
        protected BaseAdmittanceFilterOption(IAdmittanceFilter admittanceFilterData)
        {
            _admittanceFilterData = admittanceFilterData;
        }

        /// <summary>
        /// <see cref="IBaseAdmittanceFilterOption{T}"/>
        /// </summary>

        public virtual T Selected
        {
            get => _selected;
            set
            {
                // Order matters: coerce first, then let sibling options react, then sync the
                // Filter, then notify. Siblings read this option's Selected, so _selected must
                // already hold the new value.
                _selected = CoerceValue(_admittanceFilterData, value);
                // May set Selected on other options, which re-enters their setters; those in turn
                // only clear values, so the chain ends.
                OnFilterValueChanged(_admittanceFilterData);
                // Filter.SelectedObject is cast to T; it must hold a T or null, or this cast
                // throws. Accessing Filter here builds it lazily on first set.
                if (IsFilterOptionChanged((T) Filter.SelectedObject, _selected))
                {
                    // Written only when different, so a sync coming back from the filter itself
                    // does not assign the same object again.
                    Filter.SelectedObject = _selected;
                }

                RaisePropertyChanged();

                // Only the concrete AdmittanceFilter is told; other IAdmittanceFilter
                // implementations get no HasFilterChanged signal.
                if (_admittanceFilterData is AdmittanceFilter abstractFilterData)
                {
                    abstractFilterData.RaiseHasFilterChanged();
                }
            }
        }

        /// <summary>
        /// <see cref="IBaseAdmittanceServiceCallerFilterOption{T}" />
        /// </summary>
        public Filter Filter => _filter ?? (_filter = CreateFilter());

        /// <summary>
        /// <see cref="IBaseAdmittanceFilterOption{T}"/>
        /// </summary>
        public abstract Task LoadPersistedFilterOptionAsync();

        /// <summary>
        /// <see cref="IBaseAdmittanceFilterOption{T}"/>
        /// </summary>
        public abstract Task SaveFilterOptionAsync();

        /// <summary>
        /// <see cref="IBaseAdmittanceFilterOption{T}"/>
        /// </summary>
        public bool IsChanged => IsFilterOptionChanged(_initial, Selected);

        /// <summary>
        /// Methode die wordt aangeroepen als een filteroptie wordt gewijzigd, zodat de andere filteropties mogelijk ook kunnen worden gewijzigd
        /// </summary>
        protected virtual void OnFilterValueChanged(IAdmittanceFilter admittanceFilterData)
        {
        }

        /// <summary>
        /// Controleert of de opgeslagen configuratie verschilt van de initial configuratie. Is er een verschil dan is de filteroptie aangepast
        /// </summary>
        protected abstract bool IsFilterOptionChanged(T initialValue, T newValue);

        /// <summary>
        /// Waarde coercion voor wijzigen van de waarde van <see cref="Selected"/>
        /// </summary>
        /// <param name="admittanceFilterData"></param>
        /// <param name="newValue"></param>
        /// <returns></returns>
        protected virtual T CoerceValue(IAdmittanceFilter admittanceFilterData, T newValue)
        {
            // Default keeps the value as given; override to restrict or replace it before siblings
            // react.
            return newValue;
        }

        /// <summary>
        /// Maakt de filter van de filteroptie
        /// </summary>
        protected abstract Filter CreateFilter();

        /// <summary>
        /// Set de geselecteerde waarde zonder de code van het filteren te triggeren
        /// </summary>
        internal void SetSelectedWithoutTrigger(T selected)
        {
            // Bypasses coercion, sibling reactions and the Filter sync; used when loading
            // persisted values so loading does not clear other options. Filter.SelectedObject is
            // not updated here.
            _selected = selected;
            RaisePropertyChanged(nameof(Selected));

            if (_admittanceFilterData is AdmittanceFilter abstractFilterData)
            {
                abstractFilterData.RaiseHasFilterChanged();
            }
        }

        /// <summary>
        /// Haalt een object op uit de persistency service. Als er nog geen waarde staat opgeslagen, wordt <c>TObject</c> gereturned
        /// </summary>
        /// <typeparam name="TObject">Het type van het object welke wordt opgehaald</typeparam>
        /// <param name="objectId">Id van het object</param>
        protected static TObject GetObjectForCurrentUser<TObject>(string objectId)
        {
            // Returns the persisted value wrapped under objectId for the current user; with
            // nothing stored, the callers treat a null or empty result as no selection.
            return PersistencyService.GetObjectForCurrentUser<PersistedWrapper, TObject>(objectId);
        }

        /// <summary>
        /// Slaat een object op in de persistency service voor de huidige HAS-gebruiker
        /// </summary>
        /// <param name="data">De waarde welke moet worden opgeslagen</param>
        /// <param name="objectId">Id van het object dat moet worden opgeslagen</param>
        protected static void PersistForCurrentUser(object data, string objectId)
        {
            // Overwrites any earlier value stored under the same objectId for the current user.
            PersistencyService.PersistForCurrentUser(new PersistedWrapper(data, objectId));
        }
    }
}
