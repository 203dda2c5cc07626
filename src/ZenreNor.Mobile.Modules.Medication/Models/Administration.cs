/*
 * Wraps one exchange object as a patient's medication administration and exposes its fields as
 * typed properties, each read through the base indexer with ValueAs conversion. Several flags are
 * derived rather than stored. IsPostponed is true only when ToedieningsStatusCode equals "O", and
 * IsInactive is true when AdministrationState is Expired or Future. BarcodeParseResultDescription
 * and AdministrationItem are plain auto-properties that the data source never fills. The
 * CreateField override makes the AdministrationNotes field yield AdministrationNote wrappers
 * instead of raw exchange objects.
 */
using System;
using System.Linq;
using System.Diagnostics.CodeAnalysis;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Medication.Models.Base;
using ZenreNor.Mobile.Modules.Medication.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Medication.Models
{
    /// <summary>Represents a patient's medication administration</summary>
    public class Administration : MedicationBaseObjectModel, IAdministrationModel
    {
        #region Underlying fields
        /// <inheritdoc />
        public string BarcodeParseResultDescription { get; set; } = string.Empty;

        /// <inheritdoc />
        public AdministrationItem AdministrationItem { get; set; } = null;
        #endregion

        #region Public properties
        /// <inheritdoc />
        public bool IsInfusionType => !string.IsNullOrEmpty(this["InfusionInputTypeCode"].ValueAs<string>());

        /// <inheritdoc />
        public bool IsAdministered => this["Toegediend"].ValueAs<bool>();

        /// <inheritdoc />
        public bool IsDoNotAdminister => this["NietToegediend"].ValueAs<bool>();

        /// <inheritdoc />
        public bool IsPostponed => this["ToedieningsStatusCode"].ValueAs<string>() == "O";

        /// <inheritdoc />
        public bool IsInactive => Array.IndexOf(new[] {AdministrationState.Expired, AdministrationState.Future}, this["AdministrationState"].ValueAs<AdministrationState>()) != -1;

        /// <inheritdoc />
        public double Dosage => this["Dosage"].ValueAs<double>();

        /// <inheritdoc />
        public double TotalDosage => this["TotalDosage"].ValueAs<double>();

        /// <inheritdoc />
        public double Volume => this["Volume"].ValueAs<double>();

        /// <inheritdoc />
        public double Rate => this["Rate"].ValueAs<double>();

        /// <inheritdoc />
        public double Amount => this["Amount"].ValueAs<double>();

        /// <inheritdoc />
        public string BatchNumber
        {
            // Reads and writes go through the same named field, so a batch number set here is what
            // later reads return.
            get => this["BatchNumber"].ValueAs<string>();
            set => this["BatchNumber"].SetValue(value);
        }

        /// <inheritdoc />
        public DateTime AdministrationDateTime => this["ToedienDatumTijd"].ValueAs<DateTime>();

        /// <inheritdoc />
        public bool HasAdministrationNotes => AdministrationNotes.Any();

        /// <inheritdoc />
        public System.Collections.Generic.IEnumerable<AdministrationNote> AdministrationNotes
        {
            // HasAdministrationNotes enumerates this same sequence with Any, so it depends on what
            // this field's value converts to.
            get => this["AdministrationNotes"].ValueAs<System.Collections.Generic.IEnumerable<AdministrationNote>>();
            // Assigns the field's Value directly, while BatchNumber writes through SetValue.
            set => this["AdministrationNotes"].Value = value;
        }

        /// <inheritdoc />
        public ObjectModel Prescription => this["MO"].ValueAs<ObjectModel>();

        /// <inheritdoc />
        public System.Collections.Generic.IEnumerable<ObjectModel> PrescriptionNotifications => this["PrescriptionNotifications"].ValueAs<System.Collections.Generic.IEnumerable<ObjectModel>>();
        #endregion

        #region Constructors
        /// <summary>Initializes a new instance of the <see cref="Administration" /> class.</summary>
        /// <param name="dataSource"></param>
        public Administration(ExchangeObject dataSource) : base(dataSource)
        {
        }
        #endregion

        #region Protected methods
        /// <inheritdoc />
        protected override IObjectModelField CreateField(string name, ExchangeField field)
        {
            // Picks the field wrapper by field name, and only AdministrationNotes gets a wrapper
            // of its own.
            switch (name)
            {
                case "AdministrationNotes":
                    // Each element of the collection is wrapped in a new AdministrationNote, and
                    // this administration is passed along with the wrapper.
                    return new CollectionObjectModelField<AdministrationNote>(name, field, obj => new AdministrationNote(obj), this);
                default:
                    // Every other field name keeps the wrapper chosen by
                    // MedicationBaseObjectModel.
                    return base.CreateField(name, field);
            }
        }
        #endregion
    }
}
