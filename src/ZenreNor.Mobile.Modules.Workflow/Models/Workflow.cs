/*
 * Presents a workflow order exchange object as typed, read-only properties, each read from a field
 * keyed by its stored name. Every accessor applies ?. to the indexer result, so a null field entry
 * gives null rather than an exception. Object and string fields are read with as, giving null on a
 * type mismatch, while date fields are unboxed to DateTime?. The two time fields hold DateTime
 * values that one helper reduces to a TimeSpan, and GetFieldValue sends those names through the
 * same helper so reads by name match the typed properties.
 */
using System;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Modules.Workflow.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Workflow.Models
{
    /// <summary>
    /// Represents a workflow
    /// </summary>
    public class Workflow : ObjectModel, IWorkflow
    {
        public IObjectModel RequestingDoctor => this["Aanvrager"]?.Value as IObjectModel;

        public IObjectModel RequestingDepartment => this["AanvragendeAfdeling"]?.Value as IObjectModel;

        public IObjectModel DeviantOrganizationToCharge => this["AfwijkendeTBI"]?.Value as IObjectModel;

        public string ContactNumber => this["Contactnummer"]?.Value as string;

        public IObjectModel DBC => this["DBC"]?.Value as IObjectModel;

        /// <summary>
        /// Unboxing to DateTime? gives null for a null value but throws InvalidCastException when
        /// the field holds an object that is not a DateTime.
        /// </summary>
        public DateTime? EndDate => (DateTime?)this["Einddatum"]?.Value;

        public DateTime? EndDateTime => (DateTime?)this["EinddatumTijd"]?.Value;

        public TimeSpan? EndTime => ConvertDateTimeFieldValueToTimeSpan("Eindtijd");

        public string PreferredDuration => this["GewensteDuur"]?.Value as string;

        public IObjectModel Indication => this["Indicatie"]?.Value as IObjectModel;

        /// <summary>
        /// Returned as a raw object with no cast, so callers must check its type themselves.
        /// </summary>
        public object DoctorCCs => this["ArtsCCs"]?.Value;

        public IObjectModel Location => this["Locatie"]?.Value as IObjectModel;

        /// <summary>
        /// Unlike the IObjectModel properties this one casts to IRole, so a value that does not
        /// implement IRole reads as null.
        /// </summary>
        public IRole OnBehalfOfRole => this["NamensRol"]?.Value as IRole;

        public string Description => this["Omschrijving"]?.Value as string;

        public IRecipient Recipient => this["Ontvanger"]?.Value as IRecipient;

        public string Comment => this["Opmerking"]?.Value as string;

        public IPriority Priority => this["Prioriteit"]?.Value as IPriority;

        public string ReportNumber => this["Rapportagenummer"]?.Value as string;

        public string SignalNumber => this["Seinnummer"]?.Value as string;

        public IObjectModel Setting => this["Setting"]?.Value as IObjectModel;

        public DateTime? StartDate => (DateTime?)this["StartDatum"]?.Value;

        public DateTime? StartDateTime => (DateTime?)this["StartDatumTijd"]?.Value;
        public TimeSpan? StartTime => ConvertDateTimeFieldValueToTimeSpan("StartTijd");

        public IRecurrencePatternDefinition RecurrencePattern => this["Terugkeerpatroon"]?.Value as IRecurrencePatternDefinition;

        public IObjectModel SettingLinkedObject => this["SettingLinkedObject"]?.Value as IObjectModel;

        public Workflow(ExchangeObject dataSource) : base(dataSource)
        {
        }

        /// <summary>
        /// Gets the field value based on a field name
        /// </summary>
        /// <param name="fieldName">name of the field</param>
        /// <returns>value of the field given</returns>
        public object GetFieldValue(string fieldName)
        {
            // Only these two names are converted: a stored DateTime with clock time 14:30 comes
            // back as the TimeSpan 14:30:00.
            if (fieldName == "StartTijd" || fieldName == "Eindtijd")
            {
                return ConvertDateTimeFieldValueToTimeSpan(fieldName);
            }
            else
            {
                return this[fieldName]?.Value;
            }
        }

        private TimeSpan? ConvertDateTimeFieldValueToTimeSpan(string fieldName)
        {
            // The same unboxing rule applies here, so a non-DateTime value in the field throws
            // instead of yielding null.
            var dateTimeValue = (DateTime?)this[fieldName]?.Value;
            if (dateTimeValue.HasValue)
            {
                return dateTimeValue.Value.TimeOfDay;
            }
            return null;
        }
    }
}
