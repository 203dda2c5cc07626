using ZenreNor.Mobile.Modules.Admittance.Models;
using ZenreNor.Mobile.Modules.Admittance.Publics.Builders;
using ZenreNor.Mobile.Modules.Admittance.Publics.Models;
using System;
using System.Collections.Generic;

namespace ZenreNor.Mobile.Modules.Admittance.Builders
{
    /// <summary>
    /// Provides a builder for the <see cref="AdmittanceFilter"/>.
    /// </summary>
    public class AdmittanceFilterBuilder : IAdmittanceFilterBuilder
    {
        private readonly List<Action<AdmittanceFilter>> _builderActions = new List<Action<AdmittanceFilter>>();

        /// <summary>
        /// Builds a new instance of the <see cref="AdmittanceFilter"/>.
        /// </summary>
        /// <returns>The new instance.</returns>
        public IAdmittanceFilter Build()
        {
            AdmittanceFilter result = new AdmittanceFilter();
            // Actions run in the order the With methods were called, each on the same new filter.
            foreach(Action<AdmittanceFilter> action in _builderActions)
            {
                action(result);
            }
            return result;
        }

        /// <summary>
        /// Specifies that the result should contain a filter option for filtering on co practitioners.
        /// </summary>
        /// <returns>The <see cref="AdmittanceFilterBuilder"/>.</returns>
        public IAdmittanceFilterBuilder WithIncludeCoPractitionersFilterOption()
        {
            _builderActions.Add(IncludeCoPractionersFilterOption);
            return this;
        }

        private static void IncludeCoPractionersFilterOption(AdmittanceFilter admittanceFilter)
        {
            // The null checks make repeated With calls harmless; an option is created only once
            // per build.
            if(admittanceFilter.IncludeCoPractitionersFilterOption == null)
            {
                admittanceFilter.IncludeCoPractitionersFilterOption = new FilterOptions.IncludeCoPractitionersFilterOption(admittanceFilter);
            }
        }

        /// <summary>
        /// Specifies that the result should contain a filter option for filtering on physicians.
        /// </summary>
        /// <returns>The <see cref="AdmittanceFilterBuilder"/>.</returns>
        public IAdmittanceFilterBuilder WithPhysicianFilterOption()
        {
            _builderActions.Add(IncludePhysicianFilterOption);
            return this;
        }

        private static void IncludePhysicianFilterOption(AdmittanceFilter admittanceFilter)
        {
            if (admittanceFilter.PhysicianFilterOption == null)
            {
                admittanceFilter.PhysicianFilterOption = new FilterOptions.PhysicianFilterOption(admittanceFilter);
            }
        }

        /// <summary>
        /// Specifies that the result should contain a filter option for filtering on specialisms.
        /// </summary>
        /// <returns>The <see cref="AdmittanceFilterBuilder"/>.</returns>
        public IAdmittanceFilterBuilder WithSpecialismFilterOption()
        {
            _builderActions.Add(IncludeSpecialismFilterOption);
            return this;
        }

        private static void IncludeSpecialismFilterOption(AdmittanceFilter admittanceFilter)
        {
            if (admittanceFilter.SpecialismFilterOption == null)
            {
                admittanceFilter.SpecialismFilterOption = new FilterOptions.SpecialismFilterOption(admittanceFilter);
            }
        }
        
        /// <summary>
        /// Specifies that the result should contain a filter option for filtering on wards.
        /// </summary>
        /// <returns>The <see cref="AdmittanceFilterBuilder"/>.</returns>
        public IAdmittanceFilterBuilder WithWardFilterOption()
        {
            _builderActions.Add(IncludeWardFilterOptions);
            return this;
        }

        /// <summary>
        /// Selecting wards always also adds the ward location option.
        /// </summary>
        private static void IncludeWardFilterOptions(AdmittanceFilter admittanceFilter)
        {
            if (admittanceFilter.WardFilterOption == null)
            {
                admittanceFilter.WardFilterOption = new FilterOptions.WardFilterOption(admittanceFilter);
            }

            if (admittanceFilter.WardLocationFilterOption == null)
            {
                admittanceFilter.WardLocationFilterOption = new FilterOptions.WardLocationFilterOption(admittanceFilter);
            }
        }

        /// <summary>
        /// Specified that the result should contain a filter option for planned admittance.
        /// </summary>
        /// <returns>The <see cref="AdmittanceFilterBuilder"/>.</returns>
        public IAdmittanceFilterBuilder WithPlannedAdmittanceFilterOption()
        {
            _builderActions.Add(IncludePlannedAdmittanceFilterOption);
            return this;
        }

        private static void IncludePlannedAdmittanceFilterOption(AdmittanceFilter admittanceFilter)
        {
            if(admittanceFilter.IncludePlannedAdmittancesFilterOption == null)
            {
                admittanceFilter.IncludePlannedAdmittancesFilterOption = new FilterOptions.IncludePlannedFilterOption(admittanceFilter);
            }
        }
    }
}
