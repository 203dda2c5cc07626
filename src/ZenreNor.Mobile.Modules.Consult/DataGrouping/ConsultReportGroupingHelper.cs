/*
 * Turns a flat list of objects into one group per registration for the consult report. Only
 * registration parts are kept; they are grouped by their Registration, and each group then gets
 * category header marks, an edit flag and mutation text. A registration whose id holds a negative
 * number is treated as virtual, which blocks editing and moves the mutation text source to the
 * first part. PartGrouping is the list type that carries a group's registration and these computed
 * values.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Consult.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace ZenreNor.Mobile.Modules.Consult.DataGrouping
{
    /// <summary>
    /// Helper class for grouping consultreports
    /// </summary>
    public class ConsultReportGroupingHelper
    {
        /// <summary>
        /// Converts the parts to grouped parts.
        /// </summary>
        /// <param name="source">The source.</param>
        /// <returns></returns>
        public ObservableCollection<PartGrouping> ConvertPartsToGroupedParts(IEnumerable<IObjectModel> source, bool supportsEditReportRegistration)
        {
            // OfType drops every item that is not a registration part; GroupBy keeps groups in the
            // order each registration first appears and keeps parts in source order within a
            // group.
            var groupedParts = new ObservableCollection<PartGrouping>(source
                                                                     .OfType<IConsultRegistrationPart>()
                                                                     .GroupBy(part => part.Registration)
                                                                     .Select(group => new PartGrouping(group.Key, group)));

            foreach (var partGroup in groupedParts)
            {
                DetermineCategoryHeaderInParts(partGroup);
                // Editing is offered only when the caller supports it and the group's registration
                // exists and is not virtual.
                partGroup.IsEditable = (supportsEditReportRegistration) ? DetermineEditOptionAvailable(partGroup) : false;
                partGroup.MutationInformation = DetermineMutationInformation(partGroup);
            }
            return groupedParts;
        }

        private bool DetermineEditOptionAvailable(PartGrouping partGroup)
        {
            // GroupBy never yields an empty group, so First always finds a part; only that part's
            // registration is checked.
            var registration = partGroup.First().Registration;
            return registration != null && !IsVirtualObjectId(registration.ObjectId);
        }

        /// <summary>
        /// Determines the category headers in parts.
        /// </summary>
        /// <param name="partGroup">The part group.</param>
        private void DetermineCategoryHeaderInParts(PartGrouping partGroup)
        {
            // Marks the first part of each run of consecutive parts sharing a category id. For
            // categories A, A, B, A, parts one, three and four are marked, since a category that
            // returns after another starts a new run. Unmarked parts are left as they were; the
            // flag is never reset here.
            bool catHeaderAdded = false;
            IConsultCategory lastCategory = null;
            foreach (var part in partGroup)
            {
                if (lastCategory?.ObjectId != part.Category.ObjectId)
                {
                    lastCategory = part.Category;
                    catHeaderAdded = false;
                }

                if (catHeaderAdded)
                {
                    continue;
                }

                part.IsFirstInCategory = true;
                catHeaderAdded = true;
            }
        }

        private string DetermineMutationInformation(PartGrouping partGroup)
        {
            var firstPart = partGroup.First();
            // When the registration is missing, or its id holds a negative number or is void, the
            // mutation text comes from the first part instead of the registration.
            if (firstPart.Registration == null || IsVirtualObjectId(firstPart.Registration.ObjectId) || firstPart.Registration.ObjectId.IsVoid)
            {
                return firstPart.MutationInformation;
            }
            // Otherwise the text comes from the registration stored as the group's key.
            return partGroup.Registration.MutationInformation;
        }

        /// <summary>
        /// An id counts as virtual when any of its parts parses as an integer below zero; for parts
        /// 12 and -3 it returns true, while parts that are not numbers are skipped.
        /// </summary>
        private bool IsVirtualObjectId(HiXObjectReference hixObjectId)
        {
            foreach (var idNumber in hixObjectId.ObjectIds)
            {
                if (int.TryParse(idNumber, out var convertedNumber) && convertedNumber < 0)
                {
                    return true;
                }
            }
            return false;
        }
    }

    /// <summary>
    /// A part grouping with the same registration.
    /// </summary>
    public class PartGrouping : List<IConsultRegistrationPart>
    {
        /// <summary>
        /// Set once in the constructor from the group key, which is null for parts without a
        /// registration.
        /// </summary>
        public IConsultRegistration Registration { get; private set; }

        public bool IsEditable { get; set; }

        public string MutationInformation { get; set; }

        public PartGrouping(IConsultRegistration registration, IEnumerable<IConsultRegistrationPart> parts)
            : base(parts)
        {
            Registration = registration;
        }
    }
}
