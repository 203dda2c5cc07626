using System.Collections;
using System.Linq;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Admittance.Publics.Classes;

namespace ZenreNor.Mobile.Modules.Admittance.Classes
{
    /// <summary>
    /// Collect the bed occupation per tab.
    /// </summary>
    public class BedOccupationTabProvider : Notifier, IEnumerable
    {
        /// <summary>
        /// Gets a resource service to retrieve the resources.
        /// </summary>
        protected IResourceService ResourceService => ServiceLocator.Default.GetService<IResourceService>();

        /// <summary>
        /// Gets the all beds <see cref="BedOccupationTab"/>.
        /// </summary>
        public BedOccupationTab AllBeds { get; }
        
        /// <summary>
        /// Gets the my beds <see cref="BedOccupationTab"/>.
        /// </summary>
        public BedOccupationTab MyBeds { get; }

        /// <summary>
        /// Gets or sets the selected tab index.
        /// </summary>
        public int SelectedIndex
        {
            get => _selectedIndex;
            set
            {
                _selectedIndex = value;
                // Updated before the property change is raised, so the empty-view text already
                // matches the tab when listeners react.
                EmptyTabText = GetEmptyTabText(value);
                RaisePropertyChanged(nameof(SelectedIndex));
            }
        }

        private int _selectedIndex;
        private string _emptyTabText;

        /// <summary>
        /// Gets or sets the empty tab text.
        /// </summary>
        public string EmptyTabText
        {
            get => _emptyTabText;
            set
            {
                _emptyTabText = value;
                RaisePropertyChanged(nameof(EmptyTabText));
            }
        }

        /// <summary>
        /// True at start so the first loaded result picks the tab; SetFlipViewSelectedTab rearms
        /// it.
        /// </summary>
        private bool _setFlipViewSelectedTab = true;

        /// <summary>
        /// Initializes a new instance of the <see cref="BedOccupationTabProvider"/> class.
        /// </summary>
        public BedOccupationTabProvider()
        {
            AllBeds = new BedOccupationTab(ResourceService.GetResource("Admittance", "MyBeds_AllBeds_Title"));
            MyBeds = new BedOccupationTab(ResourceService.GetResource("Admittance", "MyBeds_FavoriteBeds_Title"));
        }

        /// <summary>
        /// Sets the bed occupations.
        /// </summary>
        /// <param name="bedOccupationResult">The bed occupation result.</param>
        public void SetBedOccupations(BedOccupationResult bedOccupationResult)
        {
            AllBeds.SetBedOccupation(bedOccupationResult.Occupation);
            MyBeds.SetBedOccupation(bedOccupationResult.MyBedOccupation);
            SetFlipViewTab();
        }

        /// <summary>
        /// Clears the bed occupation.
        /// </summary>
        public void ClearBedOccupations()
        {
            AllBeds.Clear();
            MyBeds.Clear();
        }

        /// <summary>
        /// Determines whether to set flip view selected tab based on presence of my beds.
        /// </summary>
        public void SetFlipViewSelectedTab()
        {
            _setFlipViewSelectedTab = true;
        }

        /// <summary>
        /// Determines the empty tab text.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <returns>The empty tab text.</returns>
        public string GetEmptyTabText(int index)
        {
            // Index 1 is the my beds tab, matching the enumeration order; any other index, even
            // out of range, gets the all beds text.
            return index switch
            {
                1 => ResourceService.GetResource("Admittance", "MyBeds_EmptyView"),
                _ => ResourceService.GetResource("Admittance", "AllBeds_EmptyView"),
            };
        }

        /// <summary>
        /// Sets the flip view tab (my beds or all beds).
        /// </summary>
        private void SetFlipViewTab()
        {
            // After the first automatic choice the user's tab selection is kept on later reloads.
            if (!_setFlipViewSelectedTab)
            {
                return;
            }

            // Opens on my beds when the nurse has any, otherwise on all beds.
            if (MyBeds.BedOccupation.Any())
            {
                SelectedIndex = 1;
            }
            else
            {
                SelectedIndex = 0;
            }

            _setFlipViewSelectedTab = false;
        }

        /// <inheritdoc />
        IEnumerator IEnumerable.GetEnumerator()
        {
            // Order defines tab indices: 0 is all beds, 1 is my beds.
            yield return AllBeds;
            yield return MyBeds;
        }
    }
}
