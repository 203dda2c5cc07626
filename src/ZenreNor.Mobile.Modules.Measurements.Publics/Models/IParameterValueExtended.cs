/*
 * An editable value of one parameter: text, boolean and three float values plus extra info, with
 * its parameter object, display options and validation state. Changes raise DataValueChanged and
 * can be queued in PendingValueChanges. CancelChange restores a field by name.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.PlatformServices.Measurements.Contracts;

namespace ZenreNor.Mobile.Modules.Measurements.Publics.Models
{
    public interface IParameterValueExtended : IObjectModel
    {
        event EventHandler<DataValueChangedArgs> DataValueChanged;

        Queue<FieldValueChanges> PendingValueChanges { get; }

        bool Boolean1 { get; set; }

        double CalcValue { get; }

        string Data1 { get; set; }

        string ExtraInfo { get; set; }

        IObjectModel ExtraInfoObject { get; set; }

        double Float1 { get; set; }

        double Float2 { get; set; }

        double Float3 { get; set; }

        bool IsCalculation { get; }

        string LabelCaption { get; }

        int NumDecimals { get; }

        IParameterObject ParameterObject { get; }

        IParameterDisplayOptions ParameterDisplayOptions { get; }

        string UnitCaption { get; }

        MeasurementParameterValidationLevel ErrorLevel { get; }

        string ErrorMessage { get; }

        void SetExtraInfo(IMeasurementChoiceListItem item);

        /// <summary>
        /// Takes another value plus a validation level and message, of the same kinds as ErrorLevel
        /// and ErrorMessage.
        /// </summary>
        Task Update(IParameterValueExtended parameterValueExtended, MeasurementParameterValidationLevel errorLevel, string errorMessage);

        void CancelChange(string fieldName, object oldValue);
    }
}
