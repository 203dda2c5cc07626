using System;
using System.Diagnostics.CodeAnalysis;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Modules.Medication.Models.Base;
using ZenreNor.Mobile.Modules.Medication.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Medication.Models
{
    /// <summary>Represents a Hix administration note.</summary>
    public class AdministrationNote : ObjectModel, IAdministrationNoteModel
    {
        #region Constructors
        /// <summary>Initializes a new instance of the <see cref="AdministrationNote" /> class.</summary>
        /// <param name="dataSource"></param>
        public AdministrationNote(ExchangeObject dataSource) : base(dataSource)
        {
        }
        #endregion

        #region Public properties
        /// <inheritdoc />
        public string Note => this["Note"].DisplayValue;

        /// <inheritdoc />
        public DateTime DateTime => this["DateTime"].ValueAs<DateTime>();

        /// <inheritdoc />
        public string User => this["User"].DisplayValue;
        #endregion
    }
}
