/*
 * Wraps a fluid administration definition exchange object as a model. It exposes the volume
 * settings, the administration method, the decimals display, the volume unit and the linked
 * questionnaires as typed properties read from named fields. CreateField turns selected nested
 * exchange objects into model wrappers, so the properties below can cast their values to those
 * types. DefaultAdministrationMethodId builds on DefaultAdministrationMethod and
 * DefaultAdministrationMethodCode, falling back from one to the other.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Measurements.Publics.Models;
using ZenreNor.Mobile.Modules.Measurements.Publics.Repositories;
using ZenreNor.Mobile.Modules.SystemResources.Publics.Models;
using ZenreNor.Mobile.Modules.SystemResources.Publics.Repositories;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Measurements.Models
{
    [Model("METINGEN_INVFBIN")]
    class FluidAdministrationDefinition : ObjectModel, IFluidAdministrationDefinition, IQuestionnaireProvider
    {

        public FluidAdministrationDefinition(ExchangeObject dataSource) : base(dataSource)
        {
        }
        
        /// <summary>
        /// Overrides the base field factory so that these named fields wrap their nested exchange
        /// objects as model objects. Any other name falls back to the base behaviour.
        /// </summary>
        protected override IObjectModelField CreateField(string name, ExchangeField field)
        {
            switch (name)
            {
                case "WeergaveDecimalenObject":
                    return new ObjectObjectModelField<IDecimalsDisplayDefinition>(name, field,
                                                                    obj => new DecimalsDisplayDefinition(obj), this);
                case "EenheidVolumeObject":
                    // The unit is resolved through ISystemRepository instead of being constructed
                    // here; the as cast turns any model that is not an IUnit into null.
                    return new ObjectObjectModelField<IUnit>(name, field,
                                                 obj => RepositoryService.GetRepository<ISystemRepository>().GetSpecificModelForExchangeObject(obj) as IUnit,
                                                 this);
                case "Questionnaires":
                    return new CollectionObjectModelField<IDDRObjectRelation>(name, field, obj => new DDRObjectRelation(obj), this);
                // nameof yields "StandardQuestionnaire", the same key the StandardQuestionnaire
                // property reads.
                case nameof(StandardQuestionnaire):
                    return new ObjectObjectModelField<IDDRObjectRelation>(name, field, obj => new DDRObjectRelation(obj), this);
                case "ToedieningsMethodeObject":
                    return new ObjectObjectModelField<IAdministrationMethod>(name, field, obj => new AdministrationMethod(obj), this);
                default:
                    return base.CreateField(name, field);

            }
        }

        #region IFluidAdministrationDefinition implementation

        /// <summary>
        /// These direct casts require the field to exist and to hold a value of the cast type.
        /// </summary>
        public bool ShowOfferedVolume => (bool) this["ShowOfferedVolume"].Value;

        public bool IsLineInfusion => (bool) this["Lijninfuus"].Value;

        public double DefaultVolume => (double) this["Volume"].Value;

        public bool AdministrationMethodIsMandatory => (bool) this["InvoerenMethodeVerplicht"].Value;

        /// <summary>
        /// Splits on both ';' and ',' and drops empty entries without trimming, so "100;250,,500"
        /// gives "100", "250", "500", while "100; 250" gives "100" and " 250".
        /// </summary>
        public IEnumerable<string> VolumePresets => (this["VolumeReeks"].Value as string).Split(new[] { ';', ',' }, StringSplitOptions.RemoveEmptyEntries);

        public string DefaultAdministrationMethodCode => this["ToedieningsMethode"]?.Value as string;

        /// <summary>
        /// Prefers the resolved method's ObjectId. Without a resolved method it builds a reference
        /// from the code, and without a code a reference carrying only the type name.
        /// </summary>
        public HiXObjectReference DefaultAdministrationMethodId =>
            DefaultAdministrationMethod != null ? DefaultAdministrationMethod.ObjectId :
            !string.IsNullOrEmpty(DefaultAdministrationMethodCode) ? new HiXObjectReference("METINGEN_TOEDIENM", DefaultAdministrationMethodCode) :
            new HiXObjectReference("METINGEN_TOEDIENM");

        public IAdministrationMethod DefaultAdministrationMethod => this["ToedieningsMethodeObject"].Value as IAdministrationMethod;

        /// <summary>
        /// The description of this fluid administration definition.
        /// </summary>
        public string Description => this["Omschrijving"].DisplayValue;

        public IDecimalsDisplayDefinition DecimalsDisplayDefinition => this["WeergaveDecimalenObject"].Value as IDecimalsDisplayDefinition;

        public IUnit UnitVolumeDefinition => this["EenheidVolumeObject"].Value as IUnit;

        /// <summary>
        /// The explicit interface member returns the same IUnit, typed as IObjectModel.
        /// </summary>
        IObjectModel IFluidAdministrationDefinition.UnitVolumeDefinition => UnitVolumeDefinition;

        public IEnumerable<IDDRObjectRelation> LinkedQuestionnaires => this["Questionnaires"].Value as IEnumerable<IDDRObjectRelation>;

        public IDDRObjectRelation StandardQuestionnaire => this["StandardQuestionnaire"].Value as IDDRObjectRelation;

        /// <summary>
        /// The nullable cast plus ?? false makes a missing field or a null value read as false.
        /// </summary>
        public bool PreFillMaterial => (bool?)this["MateriaalVoorvullen"]?.Value ?? false;
        public bool IsOldPDMSObject => (bool?)this["IsOldPDMSObject"]?.Value ?? false;

        /// <summary>
        /// Returns null when the field is absent. Cast is lazy, so an element that is not an
        /// IAdministrationMethod throws only when the sequence is enumerated.
        /// </summary>
        public IEnumerable<IAdministrationMethod> AvailableMethods =>
            (this["AvailableMethods"]?.Value as System.Collections.IEnumerable)?.Cast<IAdministrationMethod>();

        #endregion IFluidAdministrationDefinition implementation
    }
}
