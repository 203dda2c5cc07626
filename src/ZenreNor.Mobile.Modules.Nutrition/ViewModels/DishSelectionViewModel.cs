/*
 * Lets the user pick one dish from a searchable list fed by a single data provider passed in by
 * the caller. Setting CurrentObject mirrors the choice into SelectedCollection, and committing
 * returns that collection as dishes. Search bar filter changes reload the data with the typed
 * text.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Enums;
using ZenreNor.Mobile.Core.Filtering;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.Nutrition.Models;
using ZenreNor.Mobile.Modules.Nutrition.ViewModels.Base;
using ZenreNor.PlatformServices.Shared.Protocol.Filters;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Nutrition.ViewModels
{
    public class DishSelectionViewModel : NutritionBaseCollectionViewModel<Dish>
    {
        /// <summary>
        /// Only provider yielded by GetDataProviders.
        /// </summary>
        private ISupportsDataProvider _dataProvider;

        private Dish _selectedDish;

        public DishSelectionViewModel(ISupportsDataProvider dataProvider)
        {
            _dataProvider = dataProvider;

            // Single selection in read mode: the list chooses a dish and never edits one.
            this.SelectionMode = CollectionViewSelectionMode.Single;
            this.Mode = ViewModelMode.Read;
        }

        /// <summary>
        /// The list selects one dish into the current object; it is also the selected collection that the commit returns.
        /// </summary>
        public override Dish CurrentObject
        {
            get => base.CurrentObject;
            set
            {
                base.CurrentObject = value;
                // A null value clears the selection to null rather than to an empty list.
                SelectedCollection = value == null ? null : new List<object> { value };
            }
        }

        protected override object DetermineCommitResult()
        {
            // Cast yields the selected items as Dish; after CurrentObject is set, this is exactly
            // that one dish.
            return SelectedCollection.Cast<Dish>();
        }

        public override async Task OnFilterChangedAsync(IFilter filter, List<FilterExpression> filterExpressions)
        {
            // Filters with any other Id are ignored, so they cause no reload.
            if (filter.Id == "SearchBarFilterOption")
            {
                // A missing or non-string selected object becomes "", which is what
                // RetrieveDataAsync then receives.
                string searchText = filter.SelectedObject as string ?? string.Empty;
                await RetrieveDataAsync(searchText);
            }
        }

        protected override IEnumerable<ISupportsDataProvider> GetDataProviders()
        {
            yield return _dataProvider;
        }
    }
}
