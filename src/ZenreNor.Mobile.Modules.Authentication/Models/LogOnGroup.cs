/*
 * A log-on group with a name and a description. The values come either from the second constructor
 * or from the display values of the underlying exchange object.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Authentication.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Authentication.Models
{
    internal class LogOnGroup : ObjectModel, ILogOnGroup
    {
        private string _name;
        private string _description;

        public LogOnGroup(ExchangeObject dataSource) : base(dataSource)
        {
        }

        public LogOnGroup(string name, string description)
        {
            Name = name;
            Description = description;
        }

        public string Name
        {
            // A value given to the second constructor wins. Otherwise the field stays null, and
            // the data source's display value is read on every get.
            get => _name ?? this[nameof(Name)].DisplayValue;
            private set => _name = value;
        }

        public string Description
        {
            get => _description ?? this[nameof(Description)].DisplayValue;
            private set => _description = value;
        }
    }
}
