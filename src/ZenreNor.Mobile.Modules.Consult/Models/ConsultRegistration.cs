/*
 * Models a consult registration, either final (CONSULT_REGISTRATION) or draft (CONSULT_REG_DFT),
 * by reading named fields of its exchange object. Related objects are cast straight from field
 * values on each read. The part and context collections are instead converted on first read,
 * cached, and replaceable through their setters. Draft status follows from the class id of the
 * reference, and two settable flags hold state that no field of the data source supplies.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Tools;
using ZenreNor.Mobile.Modules.Consult.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;
using System;
using System.Collections.Generic;

namespace ZenreNor.Mobile.Modules.Consult.Models
{
    [Model("CONSULT_REGISTRATION")]
    [Model("CONSULT_REG_DFT")]
    public class ConsultRegistration : ObjectModel, IConsultRegistration
    {
        /// <summary>
        /// Caches for the converted collections; null means not yet read, so assigning null through
        /// a setter makes the next read convert the field again.
        /// </summary>
        private IEnumerable<IConsultRegistrationPart> _effectiveParts;
        private IEnumerable<ConsultRegistrationContext> _contextObjects;

        /// <summary>
        /// Each related-object property casts to ObjectModel, so a null field gives null and a
        /// value of another type throws.
        /// </summary>
        public IObjectModel ConsultType => (ObjectModel)this["ConsultType"].Value;

        public IObjectModel Indication  => (ObjectModel)this["Indication"].Value;

        public IObjectModel DBC => (ObjectModel)this["DBC"].Value;

        public IObjectModel Specialism => (ObjectModel)this["Specialism"].Value;

        public IObjectModel Location => (ObjectModel)this["Location"].Value;

        public IObjectModel Practitioner => (ObjectModel)this["Practitioner"].Value;

        /// <summary>
        /// Date and Time return null when the underlying field is null, as the properties are
        /// nullable.
        /// </summary>
        public DateTime? Date => (DateTime?)this["Date"].Value;

        /// <summary>
        /// Only the time of day of the stored DateTime is kept, so its date part is dropped; a null
        /// field gives null.
        /// </summary>
        public TimeSpan? Time => ((DateTime?)this["Time"].Value)?.TimeOfDay;

        public IEnumerable<IConsultRegistrationPart> EffectiveParts
        {
            get
            {
                if (_effectiveParts == null)
                {
                    // Each element of the EffectiveParts field is converted to
                    // IConsultRegistrationPart once, and the same sequence is returned on later
                    // reads.
                    _effectiveParts = this["EffectiveParts"].ObjectModelFieldValueToCollection<IConsultRegistrationPart>();
                }

                return _effectiveParts;
            }
            set { _effectiveParts = value; }
        }

        public string MutationInformation
        {
            get
            {
                string mutationInformation = (string)this["MutationInformation"].Value;
                // Falls back to PractitionerListName when MutationInformation is null or empty;
                // that fallback may itself be null.
                return !String.IsNullOrEmpty(mutationInformation) ? mutationInformation : (string)this["PractitionerListName"].Value;
            }
        }

        public IEnumerable<ConsultRegistrationContext> ContextObjects
        {
            get
            {
                if (_contextObjects == null)
                {
                    // Reads the field named ContextObjecten and converts it on first access into
                    // ConsultRegistrationContext items, which are then cached.
                    _contextObjects = this["ContextObjecten"].ObjectModelFieldValueToCollection<ConsultRegistrationContext>();
                }

                return _contextObjects;
            }
            set { _contextObjects = value; }
        }

        /// <summary>
        /// string.Equals compares ordinally and case-sensitively, so only the exact draft class id
        /// gives true, and a CONSULT_REGISTRATION reference gives false.
        /// </summary>
        public bool IsDraftRegistration => ObjectId.ClassId.Equals("CONSULT_REG_DFT");        

        /// <summary>
        /// Plain settable flags that no field of the data source backs; they start false on each
        /// new instance.
        /// </summary>
        public bool IsEditing { get; set; }
        public bool IsSubDossierAvailable { get; set; }

        public ConsultRegistration(ExchangeObject dataSource) : base(dataSource)
        {
        }
    }
}
