/*
 * Loads the billing template groups that can be chosen for a patient and opens the chosen group's
 * items. RetrieveDataProviderAsync calls RetrieveTemplateGroups, which first fills Physicians and
 * a list of specialism codes, then runs the template group service caller and keeps only the
 * groups that pass a filter. The filter depends on whether the repository reports V3 template
 * groups: FillTemplateGroupsFromSourceCode matches on source code, and
 * FillTemplateGroupsFromGroupCode matches on group code. Both filter methods read Physicians, so
 * it must be filled before they run. Selecting a group runs ShowTemplateItemsAsync, which may
 * commit and close this view.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Core.Mvvm;
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.MacAllan;
using ZenreNor.Mobile.Modules.Billing.Publics.Models;
using ZenreNor.Mobile.Modules.Billing.Publics.Repositories;
using System.Collections.ObjectModel;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core;
using System.Linq;

namespace ZenreNor.Mobile.Modules.Billing.ViewModels
{
    public class TemplateGroupsViewModel : CollectionViewModel<ITemplateGroup>, ISupportsDataProvider
    {
        private ObservableCollection<ITemplateGroup> _templateGroups;
        private string _headerText;
        private IServiceCaller<IEnumerable<ITemplateGroup>> _templateGroupsServiceCaller;

        public List<Mobile.Modules.SystemResources.Publics.Models.IPhysician> Physicians { get; set; }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="patient"></param>
        public TemplateGroupsViewModel(IPatientInfo patient)
        {
            Patient = patient;
            // The step suffix is a fixed literal added after the localized title.
            HeaderText = ServiceLocator.Default.GetService<IResourceService>().GetResource("Billing", "Select_TemplateGroup_Title") + " (1 / 3) ";
            // The selected group reaches ShowTemplateItemsAsync as the command argument.
            SelectionCommand = new AsyncCommand(ShowTemplateItemsAsync);
        }

        public string HeaderText
        {
            get => _headerText;
            set
            {
                _headerText = value;
                RaisePropertyChanged();
            }
        }

        private IPatientInfo Patient { get; }

        /// <summary>
        /// Gets executed when template group is selected. Opens a new page with selected template group's template items. 
        /// </summary>
        /// <param name="arg">The selected template group.</param>
        private async Task ShowTemplateItemsAsync(object arg)
        {
            var selectedTemplateGroup = (ITemplateGroup)arg;

            // The group returned by the action link replaces the selected one, so the check below
            // sees what that view hands back.
            selectedTemplateGroup = await ActionLink.ExecuteAsync<ITemplateGroup>("Billing/ShowGetTemplateItemsView", Patient, selectedTemplateGroup);
            // The view closes only when at least one template item carries an Act. A null result,
            // null TemplateItems or items that all lack an Act leave it open.
            if (selectedTemplateGroup?.TemplateItems != null && selectedTemplateGroup.TemplateItems.Any(x => x.Act != null))
            { 
                await CommitAndCloseAsync();
            }
        }

        /// <summary>
        /// Sets and gets the data of TemplateGroupsViewModel.
        /// </summary>
        public ObservableCollection<ITemplateGroup> TemplateGroups
        {
            get => _templateGroups;
            set
            {
                _templateGroups = value;
                RaisePropertyChanged();
            }
        }

        protected override IEnumerable<ISupportsDataProvider> GetDataProviders()
        {
            yield return this;
        }

        /// <summary>
        /// Retrieves data provider for creating list of template views.
        /// </summary>
        /// <returns>Datasource of type <see cref="ITemplateGroup"/>.</returns>
        public async Task<DataProvider> RetrieveDataProviderAsync()
        {
            // TemplateGroups is reassigned by this call before it is wrapped, so the provider gets
            // the freshly filtered list.
            await RetrieveTemplateGroups();
            return DataProvider.CreateWithRetrievedStatus(TemplateGroups);
        }

        public async Task RetrieveTemplateGroups()
        {
            // The groups are collected in a local collection and published once at the end. When
            // the repository returns no service caller, an empty collection is published.
            var templateGroups = new ObservableCollection<ITemplateGroup>();
            TemplateGroupsServiceCaller = RepositoryService.GetRepository<IBillingRepository>().GetTemplateGroupsServiceCaller(Patient);
            if (TemplateGroupsServiceCaller != null)
            {
                // Physicians is rebuilt on every retrieval, so the filters only see the latest
                // fetch.
                Physicians = new List<Mobile.Modules.SystemResources.Publics.Models.IPhysician>();
                var specialisms = new List<string>();
                
                // A null physician result is treated as an empty sequence by the loop below.
                var physicians = (await RepositoryService.GetRepository<Mobile.Modules.SystemResources.Publics.Repositories.ISystemRepository>().GetInputContextPhysiciansServiceCaller(null).ExecuteAsync()).Result;
                foreach (var physician in physicians ?? Enumerable.Empty<Mobile.Modules.SystemResources.Publics.Models.IPhysician>())
                {
                    Physicians.Add(physician);
                }

                // A specialism list on the context filter takes precedence over a single
                // specialism. Each specialism contributes the first entry of its ObjectIds.
                if (await ServiceLocator.Default.GetService<IContextFilterService>().GetCurrentContextFilterAsync() is Authentication.Publics.Models.IContextFilter context)
                {
                    if (context.Specialisms != null)
                    {
                        specialisms.AddRange(context.Specialisms.Select(specialism => specialism.ObjectId.ObjectIds[0]));
                    }
                    else if (context.Specialism != null)
                    {
                        specialisms.Add(context.Specialism.ObjectId.ObjectIds[0]);
                    }
                }

                // This is used only when the context gave no specialisms. For a user name "abcxyz"
                // the code "xyz" is added; names shorter than three characters add nothing.
                if (!specialisms.Any() && !string.IsNullOrEmpty(ApplicationInfo.CurrentUserName) && ApplicationInfo.CurrentUserName.Length >= 3)
                {
                    specialisms.Add(ApplicationInfo.CurrentUserName.Substring(ApplicationInfo.CurrentUserName.Length - 3, 3));
                }

                // The call must finish before DataSource is read below.
                await TemplateGroupsServiceCaller.ExecuteAsync();

                // The V3 check runs once per retrieval, not once per group.
                var areTemplateGroupsV3Available = await RepositoryService.GetRepository<IBillingRepository>().IsTemplateGroupV3Available();
                foreach (var templateGroup in TemplateGroupsServiceCaller.DataSource)
                {
                    if (areTemplateGroupsV3Available)
                    {
                        FillTemplateGroupsFromSourceCode(specialisms, templateGroup, templateGroups);
                    }
                    else
                    {
                        FillTemplateGroupsFromGroupCode(specialisms, templateGroup, templateGroups);
                    }
                }
            }
            TemplateGroups = templateGroups;
        }

        public IServiceCaller<IEnumerable<ITemplateGroup>> TemplateGroupsServiceCaller
        {
            get => _templateGroupsServiceCaller;
            set
            {
                _templateGroupsServiceCaller = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// A group with a blank source code, or one that matches any specialism (case-insensitive),
        /// is kept. If such a group also has a blank group code, it gets the default display text.
        /// </summary>
        private void FillTemplateGroupsFromSourceCode(List<string> specialisms, ITemplateGroup templateGroup, ObservableCollection<ITemplateGroup> templateGroups)
        {
            if (string.IsNullOrWhiteSpace(templateGroup.TemplateSourceCode) 
                || specialisms.Count(x => templateGroup.TemplateSourceCode.Equals(x, System.StringComparison.CurrentCultureIgnoreCase)) > 0)
            {
                if (string.IsNullOrWhiteSpace(templateGroup.TemplateGroupCode))
                {
                    templateGroup.TemplateGroupDisplayValue = ServiceLocator.Default.GetService<IResourceService>().GetResource("Billing", "Default_TemplateGroupCode");
                }

                templateGroups.Add(templateGroup);
            }
            else
            {
                // With no physicians loaded, a group that failed the specialism match is dropped.
                if (!Physicians.Any())
                {
                    return;
                }

                // Any physician whose first ObjectId equals the source code is enough to keep the
                // group.
                if (Physicians.Count(x => templateGroup.TemplateSourceCode.Equals(x.ObjectId.ObjectIds[0], System.StringComparison.CurrentCultureIgnoreCase)) > 0)
                {
                    templateGroups.Add(templateGroup);
                }
            }
        }

        /// <summary>
        /// A blank group code always passes and gets the default display text. Otherwise a match
        /// must be unique: with specialisms "abc" and "ABC" and group code "abc", the count is 2.
        /// The group then falls through to the physician check, which also requires exactly one
        /// match.
        /// </summary>
        private void FillTemplateGroupsFromGroupCode(List<string> specialisms, ITemplateGroup templateGroup, ObservableCollection<ITemplateGroup> templateGroups)
        {
            if (string.IsNullOrWhiteSpace(templateGroup.TemplateGroupCode))
            {
                templateGroup.TemplateGroupDisplayValue = ServiceLocator.Default.GetService<IResourceService>().GetResource("Billing", "Default_TemplateGroupCode");
                templateGroups.Add(templateGroup);
            }
            else if (specialisms.Count(x => templateGroup.TemplateGroupCode.Equals(x, System.StringComparison.CurrentCultureIgnoreCase)) == 1)
            {
               templateGroups.Add(templateGroup);
            }
            else
            {
                // With no physicians loaded, a group without a unique specialism match is dropped.
                if (!Physicians.Any())
                {
                    return;
                }

                if (Physicians.Count(x => templateGroup.TemplateGroupCode.Equals(x.ObjectId.ObjectIds[0], System.StringComparison.CurrentCultureIgnoreCase)) == 1)
                {
                    templateGroups.Add(templateGroup);
                }
            }
        }
    }
}
