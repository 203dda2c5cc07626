/*
 * Represents a category of problem registrations that can serve directly as an IGrouping, keyed by
 * the Description field. Enumerating the category runs over the Registrations field, which is cast
 * lazily and cached.
 */
namespace ZenreNor.Mobile.Modules.Nursing.Models
{   
    using System.Collections.Generic;
    using System.Linq;
    using Core.Data;
    using PlatformServices.Shared.Protocol;
    using Publics.Models;

    [Model("VPK_PROBREGCAT")]
    public class NursingProblemRegistrationCategory : ObjectModel, INursingProblemRegistrationCategory, IGrouping<string, IProblemRegistration>
    {
        /// <summary>
        /// Because this field is public, assigning it directly replaces the cached sequence and
        /// bypasses the Registrations field lookup.
        /// </summary>
        public IEnumerable<IProblemRegistration> _problemRegistrations;

        public NursingProblemRegistrationCategory(ExchangeObject dataSource) : base(dataSource)
        {
        }

        public string Key =>(string) this["Description"].Value;

        public IEnumerable<IProblemRegistration> ProblemRegistrations
        {
            get
            {
                if (_problemRegistrations == null)
                {
                    // The as-cast yields null when the field holds another type, and Cast then
                    // throws ArgumentNullException.
                    var fieldValue = this["Registrations"].Value as IEnumerable<ObjectModel>;

                    _problemRegistrations = fieldValue.Cast<IProblemRegistration>();
                }
                return _problemRegistrations;
            }
        }

        public IEnumerator<IProblemRegistration> GetEnumerator()
        {   
            return ProblemRegistrations.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
