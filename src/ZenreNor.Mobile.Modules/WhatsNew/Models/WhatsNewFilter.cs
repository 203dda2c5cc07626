/*
 * Holds the What's New filter state: the option lists loaded from three repositories and the
 * user's current choices among them. InitializeFilterDataAsync fills the lists. SetFilterValue
 * then copies choices out of generic IFilter objects by matching each Id against the constants
 * below. The two Get...AsHiXCollectionReference methods turn those choices into id collections,
 * where an empty choice of sources or physicians means every loaded one. Most setters raise a
 * change notification so bound views refresh.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Filtering;
using ZenreNor.Mobile.Modules.SystemResources.Publics.Models;
using ZenreNor.Mobile.Modules.WhatsNew.Publics.Models;
using ZenreNor.Mobile.Modules.WhatsNew.Repositories;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.WhatsNew.Models
{
  public class WhatsNewFilter : Notifier
  {
    /// <summary>
    /// SetFilterValue matches IFilter.Id against these four constants, and a filter whose Id equals
    /// none of them is ignored.
    /// </summary>
    private const string _clinicalPoliclinicalCodesId = "Clinical/Policlinical";
    private IEnumerable<IWhatsNewClinicalPoliclinical> _clinicalPoliclinicalCodes;
    /// <summary>
    /// Set to the first loaded code, and used when the clinical/policlinical filter carries no
    /// usable selection.
    /// </summary>
    private IWhatsNewClinicalPoliclinical _defaultClinicalPoliclinicalCode;
    private IWhatsNewClinicalPoliclinical _selectedClinicalPoliclinicalCode;

    private const string _whatsNewSourcesId = "Sources";
    private IEnumerable<IWhatsNewSource> _whatsNewSources;
    private ObservableCollection<IWhatsNewSource> _selectedWhatsNewSources;

    private const string _physiciansId = "Physicians";
    private IEnumerable<IPhysician> _physicians;
    private ObservableCollection<IPhysician> _selectedPhysicians;

    private const string _onlyUnapprovedId = "Only unapproved";
    private bool _onlyUnapproved;

    public IEnumerable<IWhatsNewClinicalPoliclinical> ClinicalPoliclinicalCodes
    {
      get { return _clinicalPoliclinicalCodes; }
      set
      {
        _clinicalPoliclinicalCodes = value;
        RaisePropertyChanged(nameof(ClinicalPoliclinicalCodes));
      }
    }

    public IWhatsNewClinicalPoliclinical DefaultClinicalPoliclinicalCode
    {
      get { return _defaultClinicalPoliclinicalCode; }
      set { _defaultClinicalPoliclinicalCode = value; }
    }

    public IWhatsNewClinicalPoliclinical SelectedClinicalPoliclinicalCode
    {
      get { return _selectedClinicalPoliclinicalCode; }
      set
      {
        _selectedClinicalPoliclinicalCode = value;
        RaisePropertyChanged(nameof(SelectedClinicalPoliclinicalCode));
      }
    }

    public IEnumerable<IWhatsNewSource> WhatsNewSources
    {
      get { return _whatsNewSources; }
      set
      {
        _whatsNewSources = value;
        RaisePropertyChanged(nameof(WhatsNewSources));
      }
    }

    public ObservableCollection<IWhatsNewSource> SelectedWhatsNewSources
    {
      get { return _selectedWhatsNewSources; }
      set
      {
        _selectedWhatsNewSources = value;
        RaisePropertyChanged(nameof(SelectedWhatsNewSources));
      }
    }

    public IEnumerable<IPhysician> Physicians
    {
      get { return _physicians; }
      set
      {
        _physicians = value;
        RaisePropertyChanged(_physiciansId);
      }
    }

    public ObservableCollection<IPhysician> SelectedPhysicians
    {
      get { return _selectedPhysicians; }
      set
      {
        _selectedPhysicians = value;
        RaisePropertyChanged(nameof(SelectedPhysicians));
      }
    }

    public bool OnlyUnapproved
    {
      get { return _onlyUnapproved; }
      set
      {
        _onlyUnapproved = value;
        RaisePropertyChanged(nameof(OnlyUnapproved));
      }
    }

    /// <summary>
    /// Sources and physicians start as empty collections, but ClinicalPoliclinicalCodes starts
    /// null, so SetFilterValue applies nothing until the clinical codes have been retrieved.
    /// </summary>
    public WhatsNewFilter()
    {
      WhatsNewSources = new ObservableCollection<IWhatsNewSource>();
      SelectedWhatsNewSources = new ObservableCollection<IWhatsNewSource>();

      Physicians = new ObservableCollection<IPhysician>();
      SelectedPhysicians = new ObservableCollection<IPhysician>();
    }

    public async Task InitializeFilterDataAsync()
    {
      // Runs the three retrievals concurrently, and each writes only its own properties; awaiting
      // the combined task rethrows a failure from any of them.
      await Task.WhenAll(
        RetrieveMyPhysiciansAsync(),
        RetrieveMyWhatsNewSourcesAsync(),
        RetrieveWhatsNewClinicalPoliclinicalCodesAsync()
      );
    }

    public void SetFilterValue(List<IFilter> allFilters)
    {
      // Returns without applying any filter while an option list is null, for example before the
      // codes are loaded or after a repository returned a null result.
      if (Physicians == null || ClinicalPoliclinicalCodes == null || WhatsNewSources == null)
      {
        return;
      }

      foreach (var filter in allFilters)
      {
        // Filters are applied in list order, so when two share an Id the later one wins.
        switch (filter.Id)
        {
          case _clinicalPoliclinicalCodesId:
            // A selection that is null or of another type falls back to the default, which is
            // itself null when the loaded list was empty.
            SelectedClinicalPoliclinicalCode = filter.SelectedObject as IWhatsNewClinicalPoliclinical ?? DefaultClinicalPoliclinicalCode;
            break;
          case _whatsNewSourcesId:
            // A new collection is assigned so bindings see a property change; Cast throws
            // InvalidCastException if the list holds an object of another type.
            SelectedWhatsNewSources = new ObservableCollection<IWhatsNewSource>(GetSelectedObjects(filter.SelectedObject).Cast<IWhatsNewSource>());
            break;
          case _physiciansId:
            SelectedPhysicians = new ObservableCollection<IPhysician>(GetSelectedObjects(filter.SelectedObject).Cast<IPhysician>());
            break;
          case _onlyUnapprovedId:
            // A boxed bool unwraps to its value, while null or any other type gives false.
            OnlyUnapproved = filter.SelectedObject as bool? ?? false;
            break;
        }
      }
    }

    /// <summary>
    /// Only a List&lt;object&gt; counts as a selection, and the same list instance is returned;
    /// anything else, including null or a List&lt;IPhysician&gt;, yields an empty list, which
    /// callers treat as nothing selected.
    /// </summary>
    private List<object> GetSelectedObjects(object selectedObject)
    {
      var selectedObjects = new List<object>();

      if (selectedObject is List<object> list)
      {
        selectedObjects = list;
      }

      return selectedObjects;
    }

    public HiXCollectionReference GetSelectedWhatsNewSourcesAsHiXCollectionReference()
    {
      var selectedSources = new HiXCollectionReference("WHATSNEW_GUIDTYPE");

      // With nothing selected, all loaded sources are sent: 0 selected out of 3 loaded gives 3
      // ids, while 1 selected gives just that 1.
      var selectedSource = SelectedWhatsNewSources.Any() ? SelectedWhatsNewSources : WhatsNewSources;
      foreach (var source in selectedSource.ToList())
      {
        selectedSources.Add(source.ObjectId);
      }

      return selectedSources;
    }

    public HiXCollectionReference GetPhysiciansAsHiXCollectionReference()
    {
      var phys = new HiXCollectionReference("CSZISLIB_ARTS");

      IEnumerable<IPhysician> selectedPhysicians = null;
      // As with sources, an empty physician selection stands for every loaded physician.
      if (!SelectedPhysicians.Any())
      {
        selectedPhysicians = Physicians;
      }
      else
      {
        selectedPhysicians = SelectedPhysicians;
      }

      foreach (var physician in selectedPhysicians.ToList())
      {
        phys.Add(physician.ObjectId);
      }

      return phys;
    }

    public async Task RetrieveWhatsNewClinicalPoliclinicalCodesAsync()
    {
      var serviceCaller = WhatsNewClinicalPoliclinicalRepository.Instance.GetClinicalPoliclinicalCodes();
      if (serviceCaller != null)
      {
        // The default is refreshed only when the result is not null, so a null result leaves the
        // previous default in place.
        ClinicalPoliclinicalCodes = (await serviceCaller.ExecuteAsync()).Result;
        if (ClinicalPoliclinicalCodes != null)
        {
          DefaultClinicalPoliclinicalCode = ClinicalPoliclinicalCodes.FirstOrDefault();
        }
      }
    }

    public async Task RetrieveMyWhatsNewSourcesAsync()
    {
      var serviceCaller = WhatsNewSourceRepository.Instance.GetMyWhatsNewSources();
      if (serviceCaller != null)
      {
        WhatsNewSources = (await serviceCaller.ExecuteAsync()).Result;
      }
    }

    public async Task RetrieveMyPhysiciansAsync()
    {
      // This caller is not null-checked, and the list is read from its DataSource after execution
      // rather than from a returned result.
      var PhysiciansServiceCaller = PhysicianRepository.Instance.GetMyPhysiciansServiceCaller();

      await PhysiciansServiceCaller.ExecuteAsync();
      Physicians = PhysiciansServiceCaller.DataSource;
    }
  }
}
