/*
 * Settings of a fluid administration definition: volume defaults and presets, how the
 * administration method is defaulted and whether it is mandatory, how decimals and units are
 * displayed, and the questionnaires linked to it.
 */
using System.Collections.Generic;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Measurements.Publics.Models
{
    /// <summary>
    /// Interface for FluidAdministrationDefinition
    /// </summary>
    public interface IFluidAdministrationDefinition : IObjectModel
    {
        bool PreFillMaterial { get; }

        bool ShowOfferedVolume { get; }

        bool IsLineInfusion { get; }

        double DefaultVolume { get; }

        bool AdministrationMethodIsMandatory { get; }

        IEnumerable<string> VolumePresets { get; }

        /// <summary>
        /// The default administration method is exposed three ways: as an object, as a reference
        /// and as a code.
        /// </summary>
        IAdministrationMethod DefaultAdministrationMethod { get; }

        HiXObjectReference DefaultAdministrationMethodId { get; }

        string DefaultAdministrationMethodCode { get; }

        string Description { get; }

        IDecimalsDisplayDefinition DecimalsDisplayDefinition { get; }

        IObjectModel UnitVolumeDefinition { get; }

        /// <summary>
        /// Same pair of questionnaire members as IQuestionnaireProvider, though this interface does
        /// not implement it.
        /// </summary>
        IEnumerable<IDDRObjectRelation> LinkedQuestionnaires { get; }

        IDDRObjectRelation StandardQuestionnaire { get; }

        bool IsOldPDMSObject { get; }

        IEnumerable<IAdministrationMethod> AvailableMethods { get; }
    }
}
