using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.SystemResources.Publics;
using ZenreNor.Mobile.Modules.SystemResources.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;
using System;
using System.Diagnostics.CodeAnalysis;

namespace ZenreNor.Mobile.Modules.SystemResources.Models
{
    /// <summary>
    /// The consultation setting data type
    /// </summary>
    [SuppressMessage("StyleCop.CSharp.NamingRules", "SA1304:Non-private readonly fields must begin with upper-case letter", Justification = "By convention")]
    internal class ConsultSetting : ObjectModel, IConsultSetting
    {
        private const string _classId = "CSZISLIB_CONSSET";
        private const string _codeFieldId = "Code";
        private const string _descriptionFieldId = "Omschrijving";
		
        /// <summary>
        /// Exchange class ID of the consultation setting data type
        /// </summary>
        public const string HixClassId = _classId;

        /// <summary>
        /// Initializes a new instance of the <see cref="ConsultSetting" /> class from the provided exchange object.
        /// </summary>
        /// <param name="dataSource">The data source to create the consultation setting from</param>
        /// <exception cref="ArgumentNullException"><paramref name="dataSource" /> is <c>null</c>.</exception>
        public ConsultSetting(ExchangeObject dataSource) : base(dataSource)
        {
        }

        /// <summary>
        /// Gets the code to identify the consultation setting, unique from all other consultation settings.
        /// </summary>
        public string Code => this[_codeFieldId].DisplayValue;

        /// <summary>
        /// Gets a user displayable description of the consultation setting
        /// </summary>
        public string Description => this[_descriptionFieldId].DisplayValue;

        /// <summary>
        /// Gets the string in the format '{omschrijving} ({code})' when the code is not empty or whitespace, or else simply returns the description.
        /// </summary>
        public string LookupDisplayValue => !string.IsNullOrWhiteSpace(Code)
	        ? Description + " (" + Code + ")"
	        : Description;
	}
}
