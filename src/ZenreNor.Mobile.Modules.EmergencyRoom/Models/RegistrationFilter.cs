/*
 * Keeps the current selections of four registration filters (location, specialisms, practitioner
 * and statuses) and converts them to and from id references. The constructor copies the default
 * location and specialisms from the filter data, then rebuilds every selection from the stored id
 * fields, or resets the selections when there is no filter data. Id setters store an id and
 * rebuild the matching selection when the data's list is present, while id getters derive ids from
 * the current selection. SetFilterValueAsync later copies each UI filter's selected object into
 * the selections, fills in defaults and, when the practitioner changes, selects that
 * practitioner's specialism.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Filtering;
using ZenreNor.Mobile.Modules.EmergencyRoom.Publics.Models;
using ZenreNor.Mobile.Modules.SystemResources.Publics.Models;
using ZenreNor.PlatformServices.Shared.Common;
using ZenreNor.PlatformServices.Shared.Protocol;
using FilterData = ZenreNor.Mobile.Modules.EmergencyRoom.Publics.Models.IFilterData;

namespace ZenreNor.Mobile.Modules.EmergencyRoom.Models
{
    public class RegistrationFilter : Notifier, IRegistrationFilter
    {
        public const string LocationsFilterId = "Locations";
        public const string SpecialismsFilterId = "Specialisms";
        public const string PractitionersFilterId = "Practitioners";
        public const string StatusesFilterId = "Statuses";
        /// <summary>
        /// Taken from the filter data at construction and left null without data; used whenever the
        /// location filter has no usable selected object.
        /// </summary>
        public IObjectModel DefaultLocation;
        /// <summary>
        /// Always a new list, empty when the data has none; SetFilterValueAsync hands this same
        /// list instance to the specialism filter, so the filter and this field share it.
        /// </summary>
        public List<object> DefaultSpecialisms;
        private readonly IFilterData _filterData;
        private IObjectModel _selectedLocations;
        /// <summary>
        /// The id fields hold only what the setters last received; they feed the Create methods and
        /// are never read by the id getters.
        /// </summary>
        private HiXObjectReference _locationId;
        private ObservableCollection<object> _selectedSpecialisms;
        private HiXCollectionReference _specialismIds;
        private IObjectModel _selectedPractitioner;
        private HiXObjectReference _practitionerId;
        private ObservableCollection<object> _selectedstatuses;
        private HiXCollectionReference _statusIds;

        /// <summary>
        /// Defaults must be set before CreateObjectModels runs; at that point every id field is
        /// still null, so both collection selections come out empty.
        /// </summary>
        public RegistrationFilter(IFilterData data)
        {
            _filterData = data;
            SetDefaultLocation();
            SetDefaultSpecialisms();
            CreateObjectModels();
        }

        public IObjectModel SelectedLocation
        {
            get => _selectedLocations;
            set
            {
                _selectedLocations = value;
                RaisePropertyChanged(nameof(SelectedLocation));
            }
        }

        /// <summary>
        /// The getter always reads from the selected location, so a value given to the setter
        /// counts once the selected location is rebuilt from it.
        /// </summary>
        public HiXObjectReference LocationId
        {
            get => SelectedLocation?.ObjectId;
            set
            {
                // Without a location list the id is only stored and the selection is not rebuilt.
                _locationId = value;
                if (_filterData?.Locations != null)
                {
                    CreateLocation();
                }
            }
        }

        public ObservableCollection<object> SelectedSpecialisms
        {
            get => _selectedSpecialisms;
            set
            {
                _selectedSpecialisms = value;
                RaisePropertyChanged(nameof(SelectedSpecialisms));
            }
        }

        public HiXCollectionReference SpecialismIds
        {
            // Builds a new reference collection under the given class id on every read, so changes
            // made to the returned collection do not reach the selection; returns null when
            // SelectedSpecialisms is null.
            get => ObjectModelsToHiXCollectionReference("CSZISLIB_SPEC", SelectedSpecialisms);
            set
            {
                _specialismIds = value;
                if (_filterData?.Specialisms != null)
                {
                    CreateSpecialisms();
                }
            }
        }

        public IObjectModel SelectedPractitioner
        {
            get => _selectedPractitioner;
            set
            {
                _selectedPractitioner = value;
                RaisePropertyChanged(nameof(SelectedPractitioner));
            }
        }

        /// <summary>
        /// As with LocationId, the getter reads from the selection and a value given to the setter
        /// is used to rebuild the selected practitioner.
        /// </summary>
        public HiXObjectReference PractitionerId
        {
            get => SelectedPractitioner?.ObjectId;
            set
            {
                _practitionerId = value;
                if (_filterData?.Practitioners != null)
                {
                    CreatePractitioner();
                }
            }
        }
        
        public ObservableCollection<object> SelectedStatuses
        {
            get => _selectedstatuses;
            set
            {
                _selectedstatuses = value;
                RaisePropertyChanged(nameof(SelectedStatuses));
            }
        }

        public HiXCollectionReference StatusIds
        {
            get => ObjectModelsToHiXCollectionReference("SEH_SEHSTAT", SelectedStatuses);
            set
            {
                _statusIds = value;
                if (_filterData?.Statuses != null)
                {
                    CreateStatuses();
                }
            }
        }

        /// <summary>
        /// Set the SelectedObject of each filter.
        /// </summary>
        public async Task SetFilterValueAsync(IEnumerable<IFilter> allFilters)
        {
            // Unless all four lists are loaded, nothing is copied and no filter receives a
            // default.
            if (_filterData.Locations == null || _filterData.Specialisms == null || _filterData.Practitioners == null || _filterData.Statuses == null)
            {
                return;
            }
            // Captured before the loop so that the practitioner step can tell whether the
            // practitioner actually changed.
            var oldPractitionerFilter = SelectedPractitioner;
            foreach (var filter in allFilters)
            {
                switch (filter.Id)
                {
                    case LocationsFilterId:
                        // A selected object that is not an object model also falls back to the
                        // default, but only a null one is replaced on the filter itself.
                        SelectedLocation = filter.SelectedObject as IObjectModel ?? DefaultLocation;
                        if(filter.SelectedObject == null)
                        {
                            filter.SelectedObject = DefaultLocation;
                        }
                        break;
                    case SpecialismsFilterId:
                        // Only a List<object> counts, and any other value gives an empty
                        // selection. For null, the filter receives the DefaultSpecialisms instance
                        // itself while the selection gets a copy of it.
                        SelectedSpecialisms = new ObservableCollection<object>(GetSelectedObjects(filter.SelectedObject));
                        if (filter.SelectedObject == null)
                        {
                            filter.SelectedObject = DefaultSpecialisms;
                            SelectedSpecialisms = new ObservableCollection<object>(DefaultSpecialisms);
                        }
                        break;
                    case PractitionersFilterId:
                        // Both are hard casts: the selected object must be null, or an object
                        // model that is also a physician, or an InvalidCastException is thrown.
                        // Filter order matters. The specialism filter picks up the practitioner's
                        // specialism in this same pass only if it comes after this filter;
                        // otherwise SelectedSpecialisms stays cleared until the next call.
                        SelectedPractitioner = (IObjectModel) filter.SelectedObject;
                        SetPractitionersSpecialism(oldPractitionerFilter, (IPhysician) SelectedPractitioner, allFilters);
                        break;
                    case StatusesFilterId:
                        // Statuses have no default, so a null or non-list object leaves the
                        // selection empty.
                        SelectedStatuses = new ObservableCollection<object>(GetSelectedObjects(filter.SelectedObject));
                        break;
                }
            }
        }

        /// <summary>
        /// Returns the caller's list itself, not a copy; callers wrap it in a new
        /// ObservableCollection.
        /// </summary>
        private List<object> GetSelectedObjects(object selectedObject)
        {
            if (selectedObject is List<object> selectedObjects)
            {
                return selectedObjects;
            }
            return new List<object>();
        }

        /// <summary>
        /// Create an objectModel for each filter
        /// </summary>
        private void CreateObjectModels()
        {
            // Without filter data, the selections are reset so that the collection getters still
            // yield empty references instead of null.
            if (_filterData != null)
            {
                CreateLocation();
                CreateSpecialisms();
                CreatePractitioner();
                CreateStatuses();
            }
            else
            {
                SelectedLocation = null;
                SelectedSpecialisms = new ObservableCollection<object>();
                SelectedPractitioner = null;
                SelectedStatuses = new ObservableCollection<object>();
            }
        }

        /// <summary>
        /// Create location filter out of settings
        /// </summary>
        private void CreateLocation()
        {
            SelectedLocation = HiXObjectReferenceToObjectModel(_locationId, _filterData.Locations);
        }

        /// <summary>
        /// Create specialism filter out of settings
        /// </summary>
        private void CreateSpecialisms()
        {
            // Each stored id maps to one entry, so an id missing from the list produces a null
            // entry rather than being dropped.
            SelectedSpecialisms = _specialismIds != null ? HiXCollectionReferenceToObservableCollection(_specialismIds, _filterData.Specialisms) : new ObservableCollection<object>();
        }

        /// <summary>
        /// Create practitioner filter out of settings
        /// </summary>
        private void CreatePractitioner()
        {
            SelectedPractitioner = HiXObjectReferenceToObjectModel(_practitionerId, _filterData.Practitioners);
        }

        /// <summary>
        /// Create statuses filter out of settings
        /// </summary>
        private void CreateStatuses()
        {
            SelectedStatuses = _statusIds != null ? HiXCollectionReferenceToObservableCollection(_statusIds, _filterData.Statuses) : new ObservableCollection<object>();
        }

        private void SetDefaultLocation()
        {
            if (_filterData != null)
            {
                DefaultLocation = _filterData.DefaultLocation;
            }
        }

        private void SetDefaultSpecialisms()
        {
            DefaultSpecialisms = new List<object>();
            if (_filterData != null && _filterData.DefaultSpecialisms != null)
            {
                foreach (var specialism in _filterData.DefaultSpecialisms)
                {
                    DefaultSpecialisms.Add(specialism);
                }
            }
        }

        /// <summary>
        /// Example: ids [A, X] against a list holding only A give [modelA, null]. The null is
        /// skipped when ids are read back, so SpecialismIds then returns just [A].
        /// </summary>
        private static ObservableCollection<object> HiXCollectionReferenceToObservableCollection(HiXCollectionReference hiXObjectReferences, IEnumerable collection)
        {
            var observableCollection = new ObservableCollection<object>();
            foreach (var hiXObjectReference in hiXObjectReferences)
            {
                IObjectModel objectModel = HiXObjectReferenceToObjectModel(hiXObjectReference, collection);
                observableCollection.Add(objectModel);
            }
            return observableCollection;
        }

        /// <summary>
        /// A linear search that returns the first model whose ObjectId equals the reference, or
        /// null when none does; every item in the collection must be an IObjectModel, or the
        /// foreach cast throws.
        /// </summary>
        private static IObjectModel HiXObjectReferenceToObjectModel(HiXObjectReference hiXObjectReference, IEnumerable collection)
        {
            foreach (IObjectModel model in collection)
            {
                if(hiXObjectReference == model.ObjectId)
                {
                    return model;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns null when the class id is empty or the items are null. Object models contribute
        /// their ObjectId, bare references are added as they are, and anything else, including
        /// null, is skipped; for example, [modelA, refB, a string] gives [A.ObjectId, refB].
        /// </summary>
        private static HiXCollectionReference ObjectModelsToHiXCollectionReference(string classId, IEnumerable selectedItems)
        {
            if (string.IsNullOrEmpty(classId))
            {
                return null;
            }
            if (selectedItems == null)
            {
                return null;
            }
            var hiXCollectionReference = new HiXCollectionReference(classId);
            foreach (var selectedItem in selectedItems)
            {
                HiXObjectReference hiXObjectReference = null;
                if (selectedItem is IObjectModel model)
                {
                    hiXObjectReference = model.ObjectId;
                }
                else if(selectedItem is HiXObjectReference reference)
                {
                    hiXObjectReference = reference;
                }
                if (hiXObjectReference != null)
                {
                    hiXCollectionReference.Add(hiXObjectReference);
                }
            }
            return hiXCollectionReference;
        }

        /// <summary>
        /// Selects the specialism of the new selected practitioner
        /// </summary>
        private void SetPractitionersSpecialism(IObjectModel oldPractitionerObjectModel, IPhysician newPractitioner, IEnumerable<IFilter> allFilters)
        {
            // Clearing the practitioner leaves the specialism selection as it is.
            if(newPractitioner == null || _filterData == null)
            {
                return;
            }
            if (CansSelectPractitionersSpecialism(oldPractitionerObjectModel, newPractitioner))
            {
                // The collection is emptied in place, so the property itself raises no change. The
                // practitioner's specialism then reaches the selection only through the specialism
                // filter.
                SelectedSpecialisms.Clear();
                SelectSpecialism(newPractitioner, allFilters);
            }
        }

        /// <summary>
        /// Get if the specialism of the practitioner needs to be selected
        /// </summary>
        private bool CansSelectPractitionersSpecialism(IObjectModel oldPractitionerObjectModel, IPhysician practitioner)
        {
            // Example: switching from P1 to P2, whose specialism code is C, does nothing when C is
            // already selected, and replaces the selection otherwise.
            return IsNewPractitionerDifferent(oldPractitionerObjectModel, practitioner) && !IsSelectedSpecialism(practitioner);
        }

        /// <summary>
        /// Check whether the new practitioner is different than the old practitioner
        /// </summary>
        private bool IsNewPractitionerDifferent(IObjectModel oldPractitionerObjectModel, IPhysician practitioner)
        {
            // A missing old practitioner counts as a change; otherwise the ObjectIds are compared
            // with Equals, so the old practitioner's ObjectId must not be null.
            return oldPractitionerObjectModel == null || !oldPractitionerObjectModel.ObjectId.Equals(practitioner.ObjectId);
        }

        /// <summary>
        /// Check whether the specialism is already selected in the specialism filter
        /// </summary>
        private bool IsSelectedSpecialism(IPhysician practitioner)
        {
            // Selected items are either specialisms or object models wrapping one; other item
            // types never match.
            return SelectedSpecialisms.Any(specialism => (specialism as ISpecialism ?? (specialism is IObjectModel model ? ObjectModel.For(model.DataSource as ExchangeObject) as ISpecialism : null))?.Code == practitioner.SpecialismCode);
        }

        /// <summary>
        /// Select the specialism of the selected practitioner
        /// </summary>
        private void SelectSpecialism(IPhysician practitioner, IEnumerable<IFilter> allFilters)
        {
            // Whenever a matching specialism exists, allFilters must contain the specialism
            // filter, because the assignment below dereferences it.
            IFilter specialismFilter = allFilters.Where(filter => filter.Id.Equals(SpecialismsFilterId)).FirstOrDefault();
            // Each specialism's DataSource must be an ExchangeObject, and the first specialism
            // whose code matches wins. The filter gets a one-element list holding the object
            // model, not the specialism wrapper. With no match, the filter is left untouched even
            // though the selection was already cleared.
            foreach (IObjectModel allFilter in _filterData.Specialisms)
            {
                if (ObjectModel.For((ExchangeObject)allFilter.DataSource) is ISpecialism specialism && specialism.Code == practitioner.SpecialismCode)
                {
                    specialismFilter.SelectedObject = new List<object>{allFilter};
                    break;
                }
            }
        }
    }
}
