using System.Collections.Generic;
using System.Collections.ObjectModel;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Nursing.Models.Reports;
using ZenreNor.Mobile.Modules.Nursing.Publics.Models;

namespace ZenreNor.Mobile.Modules.Nursing.Utilities
{
    /// <inheritdoc />
    /// <summary>
    /// This class is used to handle reports of nursing items
    /// </summary>
    public abstract class BaseNursingReportHandler : Notifier
    {
        /// <summary>
        /// Holds the categories and notifies bindings when the set is replaced.
        /// </summary>
        private IEnumerable<INursingProblemRegistrationCategory> _nursingProblemRegistrationCategories;

        /// <summary>
        /// Gets or sets the NursingProblemRegistrationCategories.
        /// </summary>
        public IEnumerable<INursingProblemRegistrationCategory> NursingProblemRegistrationCategories
        {
            get => _nursingProblemRegistrationCategories;
            set
            {
                _nursingProblemRegistrationCategories = value;
                RaisePropertyChanged(nameof(NursingProblemRegistrationCategories));
            }
        }

        /// <summary>
        /// Groups the reportable items for rendering as reports.
        /// </summary>
        /// <param name="reportItemsToGroup">The reportable items.</param>
        /// <param name="groupByProblemRegistration">if set to <c>true</c> [group by problem registration]; otherwise
        /// [group by instruction].</param>
        /// <returns></returns>
        public abstract ObservableCollection<NursingReportItemsGroup> GroupReportItems(
            IEnumerable<IObjectModel> reportItemsToGroup,
            bool groupByProblemRegistration);
    }
}
