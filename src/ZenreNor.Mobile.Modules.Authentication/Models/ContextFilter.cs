/*
 * Wraps an exchange object from the server as a context filter, exposing each filter dimension in
 * two forms: a collection and a single object. Both forms use the same class id, and the
 * collection form looks it up with a "_COLL" suffix added. The typed properties all go through the
 * two lookup methods, which read the indexer of the underlying object model.
 */
using System.Collections.Generic;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Authentication.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Authentication.Models
{
    internal class ContextFilter : ObjectModel, IContextFilter
    {
        public ContextFilter(ExchangeObject dataSource) : base(dataSource)
        {
        }

        public IEnumerable<IObjectModel> Physicians => GetCollection("CSZISLIB_ARTS");

        public IObjectModel Physician => GetObject("CSZISLIB_ARTS");

        public IEnumerable<IObjectModel> Departments => GetCollection("CSZISLIB_AANVAFD");

        public IObjectModel Department => GetObject("CSZISLIB_AANVAFD");

        public IEnumerable<IObjectModel> Locations => GetCollection("CSZISLIB_LOCCODE");

        public IObjectModel Location => GetObject("CSZISLIB_LOCCODE");

        public IEnumerable<IObjectModel> Specialisms => GetCollection("CSZISLIB_SPEC");

        public IObjectModel Specialism => GetObject("CSZISLIB_SPEC");

        public IEnumerable<IObjectModel> Subdossiers => GetCollection("DOSSIER_SUBDOSS");

        public IObjectModel Subdossier => GetObject("DOSSIER_SUBDOSS");

        public IEnumerable<IObjectModel> GetCollection(string classID)
        {
            // Example: Locations looks up "CSZISLIB_LOCCODE_COLL". The value is cast directly, so
            // a null value comes back as null, while a value of another type throws
            // InvalidCastException.
            return (IEnumerable<IObjectModel>)this[classID + "_COLL"].Value;
        }

        public IObjectModel GetObject(string classID)
        {
            return (IObjectModel)this[classID].Value;
        }
    }
}
