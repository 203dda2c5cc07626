/*
 * Holds the admittance filter as up to six filter options (ward, ward location, physician,
 * specialism, include co-practitioners, include planned admittances). It passes each operation on
 * to whichever options are set. InitializeServiceCallersAsync prepares the service callers of the
 * ward, ward location, physician and specialism options and then loads the persisted selections.
 * If nothing was persisted and the per-user initial-values flag is not stored, loading picks
 * default selections. ApplyFilter copies a UI filter's selection into the option matching its Id,
 * SaveFilterDataAsync persists every set option, and CancelFilterDataAsync reloads persisted
 * values to discard unsaved edits.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Filtering;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Admittance.Publics.AdmittanceFilter;
using ZenreNor.Mobile.Modules.Admittance.Publics.AdmittanceFilter.Base;
using ZenreNor.Mobile.Modules.Admittance.Publics.Models;
using ZenreNor.Mobile.Modules.SystemResources.Publics.Models;

namespace ZenreNor.Mobile.Modules.Admittance.Models
{
    public class AdmittanceFilter: Notifier, IAdmittanceFilter
    {
        /// <summary>
        /// Each option may stay null. A null option is left out of change detection, saving,
        /// loading, filter setup and the title.
        /// </summary>
        private IWardFilterOption _wardFilterOption;
        private IWardLocationFilterOption _wardLocationFilterOption;
        private IPhysicianFilterOption _physicianFilterOption;
        private ISpecialismFilterOption _specialismFilterOption;
        private IIncludeCoPractitionersFilterOption _includeCoPractitionersFilterOption;
        private IIncludePlannedAdmittancesFilterOption _includePlannedAdmittancesFilterOption;
        
        /// <inheritdoc />
        public bool HasFilterChanged
        {
            get
            {
                // A missing option counts as unchanged. The property is true as soon as any one
                // option reports a change, for example only the physician option.
                bool wardChanged = _wardFilterOption?.IsChanged ?? false;
                bool wardLocationChanged = _wardLocationFilterOption?.IsChanged ?? false;
                bool physicianChanged = _physicianFilterOption?.IsChanged ?? false;
                bool specialismChanged = _specialismFilterOption?.IsChanged ?? false;
                bool includeCoPractitionersChanged = _includeCoPractitionersFilterOption?.IsChanged ?? false;
                bool includePlannedAdmittancesChanged = _includePlannedAdmittancesFilterOption?.IsChanged ?? false;
                return wardChanged | wardLocationChanged | physicianChanged | specialismChanged | includeCoPractitionersChanged | includePlannedAdmittancesChanged;
            }
        }

        /// <inheritdoc />
        public IWardFilterOption WardFilterOption
        {
            get => this._wardFilterOption;
            internal set
            {
                // Raising PropertyChanged lets bindings pick up a replaced option. The setter is
                // internal, so options are assigned only from inside this assembly.
                this._wardFilterOption = value;
                this.RaisePropertyChanged(nameof (WardFilterOption));
            }
        }

        /// <inheritdoc />
        public IWardLocationFilterOption WardLocationFilterOption
        {
            get => this._wardLocationFilterOption;
            internal set
            {
                this._wardLocationFilterOption = value;
                this.RaisePropertyChanged(nameof (WardLocationFilterOption));
            }
        }

        /// <inheritdoc />
        public IPhysicianFilterOption PhysicianFilterOption
        {
            get => this._physicianFilterOption;
            internal set
            {
                this._physicianFilterOption = value;
                this.RaisePropertyChanged(nameof (PhysicianFilterOption));
            }
        }

        /// <inheritdoc />
        public ISpecialismFilterOption SpecialismFilterOption
        {
            get => this._specialismFilterOption;
            internal set
            {
                this._specialismFilterOption = value;
                this.RaisePropertyChanged(nameof (SpecialismFilterOption));
            }
        }

        /// <inheritdoc />
        public IIncludeCoPractitionersFilterOption IncludeCoPractitionersFilterOption
        {
            get => this._includeCoPractitionersFilterOption;
            internal set
            {
                this._includeCoPractitionersFilterOption = value;
                this.RaisePropertyChanged(nameof (IncludeCoPractitionersFilterOption));
            }
        }

        /// <inheritdoc />
        public IIncludePlannedAdmittancesFilterOption IncludePlannedAdmittancesFilterOption
        {
            get => this._includePlannedAdmittancesFilterOption;
            internal set
            {
                this._includePlannedAdmittancesFilterOption = value;
                this.RaisePropertyChanged(nameof (IncludePlannedAdmittancesFilterOption));
            }
        }

        /// <inheritdoc />
        public string FilterTitle => this.CreateFilterTitle();

        /// <inheritdoc />
        public async Task CancelFilterDataAsync()
        {
            // Reloading persisted state overwrites selections made through ApplyFilter but not yet
            // saved. The title is then raised so it shows the restored values.
            await this.LoadPersistedFilterDataAsync();
            this.RaisePropertyChanged("FilterTitle");
        }

        /// <inheritdoc />
        public async Task LoadFilterDataAsync() => await this.LoadPersistedFilterDataAsync();

        /// <inheritdoc />
        public async Task SaveFilterDataAsync()
        {
            // Options are saved one after another in this fixed order. An exception from one save
            // stops the saves that follow it.
            if (this.WardFilterOption != null)
                await this.WardFilterOption.SaveFilterOptionAsync();
            if (this.WardLocationFilterOption != null)
                await this.WardLocationFilterOption.SaveFilterOptionAsync();
            if (this.PhysicianFilterOption != null)
                await this.PhysicianFilterOption.SaveFilterOptionAsync();
            if (this.SpecialismFilterOption != null)
                await this.SpecialismFilterOption.SaveFilterOptionAsync();
            if (this.IncludeCoPractitionersFilterOption != null)
                await this.IncludeCoPractitionersFilterOption.SaveFilterOptionAsync();
            if (this.IncludePlannedAdmittancesFilterOption != null)
                await this.IncludePlannedAdmittancesFilterOption.SaveFilterOptionAsync();
            this.RaisePropertyChanged("FilterTitle");
        }

        /// <inheritdoc />
        public void ApplyFilter(IFilter filter)
        {
            // Ids are matched exactly and case-sensitively. An Id outside the six known ones
            // returns without changing anything.
            string id = filter.Id;
            if (id == "Ward")
            {
                // The 'as' cast yields null when the selected object is not an IWard, which clears
                // the ward selection. The same holds for the next three branches with their own
                // types.
                this.WardFilterOption.Selected = filter.SelectedObject as IWard;
            }
            else if (id == "WardLocation")
            {
                this.WardLocationFilterOption.Selected = filter.SelectedObject as ILocation;
            }
            else if (id == "Physician")
            {
                this.PhysicianFilterOption.Selected = filter.SelectedObject as IPhysician;
            }
            else if (id == "Specialism")
            {
                this.SpecialismFilterOption.Selected = filter.SelectedObject as ISpecialism;
            }
            else if (id == "IncludeCoPractitioners")
            {
                // A selection that is not a bool, including null, becomes false. For example, a
                // null SelectedObject sets Selected to false.
                this.IncludeCoPractitionersFilterOption.Selected = new bool?((filter.SelectedObject as bool?).GetValueOrDefault());
            }
            else
            {
                if (id != "IncludePlannedAdmittances")
                    return;
                this.IncludePlannedAdmittancesFilterOption.Selected = (filter.SelectedObject as bool?).GetValueOrDefault();
            }
        }

        /// <inheritdoc />
        public async Task SetupFilterAsync(FilterGroup filterGroup)
        {
            // An option is added only when its service operation exists. The checks run one at a
            // time, so the group lists the options in this fixed order.
            if (this.WardFilterOption != null && await this.WardFilterOption.ServiceOperationExistsAsync)
                filterGroup.Add(this.WardFilterOption.Filter);
            if (this.WardLocationFilterOption != null && await this.WardLocationFilterOption.ServiceOperationExistsAsync)
                filterGroup.Add(this.WardLocationFilterOption.Filter);
            if (this.PhysicianFilterOption != null && await this.PhysicianFilterOption.ServiceOperationExistsAsync)
                filterGroup.Add(this.PhysicianFilterOption.Filter);
            if (this.SpecialismFilterOption != null && await this.SpecialismFilterOption.ServiceOperationExistsAsync)
                filterGroup.Add(this.SpecialismFilterOption.Filter);
            if (this.IncludeCoPractitionersFilterOption != null && await this.IncludeCoPractitionersFilterOption.ServiceOperationExistsAsync)
                filterGroup.Add(this.IncludeCoPractitionersFilterOption.Filter);
            if (this.IncludePlannedAdmittancesFilterOption != null && await this.IncludePlannedAdmittancesFilterOption.ServiceOperationExistsAsync)
                filterGroup.Add(this.IncludePlannedAdmittancesFilterOption.Filter);
        }

        /// <summary>
        /// Only the four service-backed options get their callers initialised here. Loading runs
        /// afterwards, so the callers are ready before the default values query their data sources.
        /// </summary>
        public async Task InitializeServiceCallersAsync()
        {
            if (this.WardFilterOption != null)
                await this.WardFilterOption.InitializeServiceCallerAsync();
            if (this.WardLocationFilterOption != null)
                await this.WardLocationFilterOption.InitializeServiceCallerAsync();
            if (this.PhysicianFilterOption != null)
                await this.PhysicianFilterOption.InitializeServiceCallerAsync();
            if (this.SpecialismFilterOption != null)
                await this.SpecialismFilterOption.InitializeServiceCallerAsync();
            await this.LoadPersistedFilterDataAsync();
        }

        /// <summary>
        /// HasFilterChanged is computed on each read and raises no notification of its own, so
        /// callers use this to refresh bindings after editing options.
        /// </summary>
        public void RaiseHasFilterChanged() => this.RaisePropertyChanged("HasFilterChanged");

        /// <summary>
        /// Restores every set option from persistence and then decides whether defaults are needed.
        /// It ends by raising FilterTitle.
        /// </summary>
        private async Task LoadPersistedFilterDataAsync()
        {
            if (this.WardFilterOption != null)
                await this.WardFilterOption.LoadPersistedFilterOptionAsync();
            if (this.WardLocationFilterOption != null)
                await this.WardLocationFilterOption.LoadPersistedFilterOptionAsync();
            if (this.PhysicianFilterOption != null)
                await this.PhysicianFilterOption.LoadPersistedFilterOptionAsync();
            if (this.SpecialismFilterOption != null)
                await this.SpecialismFilterOption.LoadPersistedFilterOptionAsync();
            if (this.IncludeCoPractitionersFilterOption != null)
                await this.IncludeCoPractitionersFilterOption.LoadPersistedFilterOptionAsync();
            if (this.IncludePlannedAdmittancesFilterOption != null)
                await this.IncludePlannedAdmittancesFilterOption.LoadPersistedFilterOptionAsync();
            // Defaults apply only when the ward, ward location, physician and specialism
            // selections are all empty and the per-user flag is not yet stored. The two include
            // options do not count towards emptiness.
            if (this.IsEmptyFilter() && !this.IsInitialFilterValuesAlreadySet())
                await this.SetDefaultFilterValueAsync();
            this.RaisePropertyChanged("FilterTitle");
        }

        private async Task SetDefaultFilterValueAsync()
        {
            // Tries physician, then ward location, then ward, and the && chain stops at the first
            // one that yields a selection. Specialism never gets a default. If none yields a
            // selection, nothing is flagged or saved, so the defaults are tried again on the next
            // load.
            if (!await this.SetDefaultValueAsync<IPhysician>(PhysicianFilterOption) && !await this.SetDefaultValueAsync<ILocation>(WardLocationFilterOption) && !await this.SetDefaultValueAsync<IWard>(WardFilterOption))
                return;
            // The flag is set once a default was chosen. A later load that finds an empty filter,
            // for example after the user cleared all selections, then leaves it empty.
            this.SetInitialFilterValuesFlag();
            // Saving persists the chosen default so it is what the next load restores.
            await this.SaveFilterDataAsync();
        }



        /// <summary>
        /// Initialises the option's service caller, selects the first item of its data source and
        /// reports whether one was found. The result is false for a null option or an empty data
        /// source.
        /// </summary>
        private async Task<bool>
            SetDefaultValueAsync<TObject>(IBaseAdmittanceServiceCallerFilterOption<TObject> filterOption)
            where TObject : class
        {
            if (filterOption != null)
                await filterOption.InitializeServiceCallerAsync();
            TObject firstOrDefault = filterOption?.ServiceCaller.DataSource.FirstOrDefault<TObject>();
            if (firstOrDefault != null)
                filterOption.Selected = firstOrDefault;
            return firstOrDefault != null;
        }


        /// <summary>
        /// Builds the title fresh on each FilterTitle read from the options' selected titles, kept
        /// in option order.
        /// </summary>
        private string CreateFilterTitle()
        {
            List<string> source = new List<string>()
            {
                this.WardFilterOption?.SelectedTitle,
                this.WardLocationFilterOption?.SelectedTitle,
                this.PhysicianFilterOption?.SelectedTitle,
                this.SpecialismFilterOption?.SelectedTitle,
                this.IncludeCoPractitionersFilterOption?.SelectedTitle,
                this.IncludePlannedAdmittancesFilterOption?.SelectedTitle
            };
            // Null, empty and whitespace titles are dropped before joining. For example, with a
            // separator resource of ", " and titles "Ward 3", null and "Dr X", the result is "Ward
            // 3, Dr X".
            string title = string.Join<string>(this.GetFilterTitleSeperator(), source.Where<string>(s => !string.IsNullOrWhiteSpace(s)));
            // When no option has a usable title, the localized empty-filter text is shown instead.
            if (string.IsNullOrWhiteSpace(title))
                title = ServiceLocator.Default.GetService<IResourceService>().GetResource("Admittance", "AdmittanceEmptyFilter");
            return title;
        }

        private string GetFilterTitleSeperator() => ServiceLocator.Default.GetService<IResourceService>().GetResource("Admittance", "Admittance_FilterTitle_Seperator");

        /// <summary>
        /// Returns true only when the ward, ward location, physician and specialism selections are
        /// all null or their options are missing. For example, a specialism alone makes the filter
        /// non-empty.
        /// </summary>
        private bool IsEmptyFilter()
        {
            if (this.WardFilterOption?.Selected == null)
            {
                ILocation selected = this.WardLocationFilterOption?.Selected;
                if (selected == null)
                {
                    IPhysician physician = this.PhysicianFilterOption?.Selected;
                    if (physician == null)
                        return this.SpecialismFilterOption?.Selected == null;
                }
            }
            return false;
        }

        private bool IsInitialFilterValuesAlreadySet() => ServiceLocator.Default.GetService<IPersistencyService>().GetObjectForCurrentUser<PersistedWrapper, bool>("InitialFilterValueSet");

        /// <summary>
        /// Stores true under the same per-user key that IsInitialFilterValuesAlreadySet reads.
        /// </summary>
        private void SetInitialFilterValuesFlag() => ServiceLocator.Default.GetService<IPersistencyService>().PersistForCurrentUser<PersistedWrapper>(new PersistedWrapper((object) true, "InitialFilterValueSet"));
    }

}
