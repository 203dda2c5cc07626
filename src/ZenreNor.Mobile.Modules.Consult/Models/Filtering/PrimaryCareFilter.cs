/*
 * Extends the base consult filter for primary care with an episode list and an episode bundle
 * picker, both present only when ConsultReportDataHolder reports SupportsPrimaryCareEpisodeFilter.
 * The flag is checked separately in AddFilters, RegisterFilterListeners and
 * FillFiltersWithFilterData, so it must not change between those calls or the fill step would
 * reach options never created. The two new selections are kept in step: picking episodes clears
 * the bundle, and picking a bundle replaces the episodes with the ones in it. Filter data is
 * fetched once from the primary care service caller and then reused.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Filtering;
using ZenreNor.Mobile.Modules.Consult.Models.Filtering.FilterData;
using ZenreNor.Mobile.Modules.Consult.Repositories;
using ZenreNor.Mobile.Modules.Admittance.Classes;
using ZenreNor.Mobile.Modules.Consult.Utilities;
using ZenreNor.Mobile.Modules.Dcr.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol.Filters;

namespace ZenreNor.Mobile.Modules.Consult.Models.Filtering
{
    /// <summary>
    /// Filter for primary care
    /// </summary>
    public class PrimaryCareFilter : BaseConsultFilter
    {
        /// <summary>
        /// Selected episodes
        /// </summary>
        public List<object> SelectedEpisodes
        {
            // Null when no List<object> is selected; the setter needs the option created, which
            // only happens when the episode filter is supported.
            get => _episodesFilter?.SelectedObject as List<object>;
            set => _episodesFilter.SelectedObject = value;
        }

        private object SelectedEpisodeBundle
        {
            get => _episodeBundlesFilter?.SelectedObject;
            set => _episodeBundlesFilter.SelectedObject = value;
        }

        private CollectionFilterOption _episodesFilter;
        private ObjectFilterOption _episodeBundlesFilter;

        /// <inheritdoc />
        public override void RegisterFilterListeners()
        {
            base.RegisterFilterListeners();

            if (ConsultReportDataHolder.Instance.SupportsPrimaryCareEpisodeFilter)
            {
                FilterListenerRegistry.RegisterFilterListener<object>("EpisodeBundles",
                    obj => UpdateSelectedEpisodeBundle(obj));
                FilterListenerRegistry.RegisterFilterListener<List<object>>("Indicaties",
                    obj => UpdateSelectedEpisodes(obj));
            }
        }

        /// <summary>
        /// Updates episodes based on the passthrough value
        /// </summary>
        /// <param name="newValue">Values which will be passed through</param>
        protected bool UpdateSelectedEpisodes(List<object> newValue)
        {
            // A directly chosen set of episodes no longer matches any bundle, so the bundle
            // selection is cleared.
            if (!SelectedEpisodes.SequenceEqual(newValue))
            {
                SelectedEpisodes = newValue;
                SelectedEpisodeBundle = null;

                return true;
            }

            return false;
        }

        /// <summary>
        /// Updates episode bundle based on the passthrough value
        /// </summary>
        /// <param name="newValue">Values which will be passed through</param>
        protected bool UpdateSelectedEpisodeBundle(object newValue)
        {
            // Equals(object, object) treats two nulls as equal and otherwise uses the value's own
            // Equals.
            if (!Equals(SelectedEpisodeBundle, newValue))
            {
                SelectedEpisodeBundle = newValue;
                // Choosing a null bundle clears the episodes, since
                // DetermineEpisodesByEpisodeBundle returns an empty list for null.
                SelectedEpisodes = DetermineEpisodesByEpisodeBundle(newValue);

                return true;
            }

            return false;
        }

        private List<object> DetermineEpisodesByEpisodeBundle(object selectedBundle)
        {
            var episodes = new List<object>();

            if (selectedBundle == null)
            {
                return episodes;
            }

            // A value that is not an IObjectModel also yields an empty list.
            if (selectedBundle is IObjectModel episodeBundle)
            {
                // Casts the loaded data to ConsultPrimaryCareFilterData, so filter data of that
                // type must be loaded before a bundle is picked. An indication is kept when any of
                // its episode collection items belongs to the bundle, compared by ObjectId with
                // ==; for example, bundle B with indications I1 (items in B and C) and I2 (items
                // in C only) yields [I1].
                foreach (IDcrRegistration indication in ((ConsultPrimaryCareFilterData) ConsultReportFilterData).Indications)
                {
                    if (indication.EpisodeCollectionItems.Any(item => episodeBundle.ObjectId == ((IObjectModel) item.Collection).ObjectId))
                    {
                        episodes.Add(indication);
                    }
                }
            }

            return episodes;
        }

        /// <inheritdoc />
        protected override void AddFilters(FilterGroup filterGroup)
        {
            // The episode options are added before the base options, so they come first in the
            // group.
            if (ConsultReportDataHolder.Instance.SupportsPrimaryCareEpisodeFilter)
            {
                _episodesFilter = new CollectionFilterOption("Indicaties",
                    ResourceService.GetResource("Consult", "EpisodesTitle"), null, "[DiagnoseOmschrijving]", string.Empty,
                    new List<object>(), FilterOperator.Contains, true, false, false, false);
                _episodeBundlesFilter = new ObjectFilterOption("EpisodeBundles", ResourceService.GetResource("Consult", "EpisodeBundles"),
                    null, "[Description]", string.Empty, null, null, FilterOperator.Contains, true, false, false, false);
                filterGroup.Add(_episodesFilter);
                filterGroup.Add(_episodeBundlesFilter);
            }
            
            base.AddFilters(filterGroup);
        }

        /// <inheritdoc />
        public override async Task RetrieveAndSetReportFilterDataAsync()
        {
            // Data already loaded is kept; only a null value triggers a fetch, so a null result
            // leads to another fetch on the next call.
            if (ConsultReportFilterData != null)
            {
                return;
            }

            var serviceResult = await ConsultReportRepository.Instance.GetPrimaryCareConsultReportFilterDataServiceCaller()
                .ExecuteAsync();
            ConsultReportFilterData = serviceResult.Result;
        }

        /// <inheritdoc />
        public override void FillFiltersWithFilterData()
        {
            if (ConsultReportDataHolder.Instance.SupportsPrimaryCareEpisodeFilter)
            {
                if (ConsultReportFilterData is ConsultPrimaryCareFilterData filterData)
                {
                    _episodesFilter.ItemsSource = filterData.Indications;
                    _episodeBundlesFilter.ItemsSource = filterData.EpisodeBundles;
                }
            }

            // Runs whatever the flag says, so consult types and result categories are filled even
            // without the episode filters.
            base.FillFiltersWithFilterData();
        }
    }
}
