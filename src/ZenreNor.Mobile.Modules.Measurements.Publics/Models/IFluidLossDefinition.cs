using System.Collections.Generic;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Measurements.Publics.Models
{
    /// <summary>
    /// Interface for FluidLossDefinition
    /// </summary>
    public interface IFluidLossDefinition : IObjectModel
    {
        /// <summary>
        /// Description for this fluid loss
        /// </summary>
        string Description { get; }

        /// <summary>
        /// True if this object is a cumulative object
        /// </summary>
        bool Cumulative { get; }

        /// <summary>
        /// The default volume for this loss template
        /// </summary>
        double DefaultVolume { get; }

        /// <summary>
        /// True if this object has a registration end time
        /// </summary>
        bool WithEndTime { get; }

        /// <summary>
        /// True if continuous administration is possible
        /// </summary>
        bool Continuous { get; }

        /// <summary>
        /// True when the loss is registered without any value input.
        /// </summary>
        bool NoInput { get; }

        /// <summary>
        /// True when a position is mandatory when registering a loss
        /// </summary>
        bool PositionIsMandatory { get; }

        /// <summary>
        /// True when the material must be prefilled
        /// </summary>
        bool PreFillMaterial { get; }

        /// <summary>
        /// The default position for this loss
        /// </summary>
        IAdministrationMethod DefaultPositionObject { get; }

        /// <summary>
        /// The reference for the default position
        /// </summary>
        HiXObjectReference DefaultPositionObjectId { get; }

        /// <summary>
        /// The unit object used for volume values of this loss.
        /// </summary>
        IObjectModel UnitVolumeDefinition { get; }

        /// <summary>
        /// Decimals to show for volumes of this loss.
        /// </summary>
        IDecimalsDisplayDefinition DecimalsDisplayDefinition { get; }

        /// <summary>
        /// A reference to the default questionnaire, since this is only know in the MDM module we have no object for it
        /// </summary>
        HiXObjectReference DefaultQuestionnaireId { get; }

        /// <summary>
        /// Questionnaires that can be used in combination with this loss
        /// </summary>
        IEnumerable<IDDRObjectRelation> LinkedQuestionnaires { get; }

        /// <summary>
        /// References to all the lined questionnaires, since formtypes are only known in the MDM module
        /// </summary>
        HiXCollectionReference LinkedQuestionnaireIds { get; }

        /// <summary>
        /// All the administration methods you can choose when registering a loss
        /// </summary>
        IEnumerable<IAdministrationMethod> AvailableAdministrationMethods { get; }
    }
}
