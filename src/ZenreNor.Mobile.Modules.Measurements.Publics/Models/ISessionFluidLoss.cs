/*
 * A fluid loss registered in a session, with its template, definition, answer sets, action and
 * administration method. It exposes virtual and total volumes and flags for continuous,
 * cumulative, end time, closed and end-of-chain state. It also holds a calculation weight with its
 * parameter, and inserted material.
 */
using System;
using System.Collections.Generic;
using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Measurements.Publics.Models
{
    public interface ISessionFluidLoss : IObjectModel
    {
        string Description { get; }

        IFluidLossTemplate FluidLossTemplate { get; }

        IFluidLossDefinition FluidLossDefinition { get; }

        IEnumerable<IObjectModel> AnswerSets { get; }

        IObjectModel FirstAnswerSet { get; }

        string FirstAnswerSetQuestionnaireDescriptionOrName { get; }

        IActionObject Action { get; }

        IAdministrationMethod AdministrationMethod { get; }

        string AdministrationMethodObjectDescription { get; }

        double VirtualVolume { get; }

        double VirtualTotalVolume { get; }

        bool IsContinuous { get; }

        /// <summary>
        /// Cumulative state is described by three members: this flag, CumulativeOwner and
        /// IsLastCumulative.
        /// </summary>
        bool IsCumulative { get; }

        string CumulativeOwner { get; }

        bool IsLastCumulative { get; }

        DateTime EndDateTime { get; }

        bool IsWithEndTime { get; }

        bool IsClosed { get; }

        bool IsEndOfChain { get; }

        bool UseDosageWeight { get; }

        string Remark { get; }

        double CalculationWeight { get; }

        bool IsInsertedMaterialAvailable { get; }

        IParameterObject CalculationWeightParameter { get; }

        IMeasurementSessionInsertedMaterial InsertedMaterial { get; }
    }
}
