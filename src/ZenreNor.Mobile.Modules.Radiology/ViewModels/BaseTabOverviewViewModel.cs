/*
 * Base for patient tabs that list radiology procedures. A subclass supplies a title and a pager
 * through ProvideServiceCaller. The view model registers itself as its only data provider, so the
 * collection loads from that pager, and tapping an item opens that procedure's view for the same
 * patient.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.MacAllan;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.Radiology.Publics.Models;

namespace ZenreNor.Mobile.Modules.Radiology.ViewModels
{
    public abstract class BaseTabOverviewViewModel : CollectionViewModel<IRadiologyProcedure>, ISupportsDataProvider
    {
        private IPatientInfo _patient;

        public BaseTabOverviewViewModel(IPatientInfo patient)
        {
            Patient = patient;
            // The selected item is cast directly to IRadiologyProcedure, so the bound collection
            // must only hold procedures. The patient and the item are passed to the
            // "RadiologyProcedure/ShowPatientRadiologyProcedureView" link.
            SelectionCommand = new AsyncCommand(async obj =>
            {
                  await ActionLink.ExecuteAsync("RadiologyProcedure/ShowPatientRadiologyProcedureView", Patient, (IRadiologyProcedure)obj);
            });
        }

        public abstract string Title { get; }

        public IPatientInfo Patient
        {
            get { return _patient; }
            private set
            {
                _patient = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Wraps the subclass's pager in a data provider that also reports service caller status.
        /// It completes at once, because no work happens until the pager is used.
        /// </summary>
        public Task<DataProvider> RetrieveDataProviderAsync()
        {
            return Task.FromResult(DataProvider.CreateWithServiceCallerStatus(ProvideServiceCaller()));
        }

        protected override IEnumerable<ISupportsDataProvider> GetDataProviders()
        {
            yield return this;
        }

        public abstract IPager<IEnumerable<IRadiologyProcedure>> ProvideServiceCaller();
    }
}
