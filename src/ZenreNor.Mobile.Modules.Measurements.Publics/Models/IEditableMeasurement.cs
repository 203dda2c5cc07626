/*
 * A measurement under edit that exposes its parameter templates, its extended parameter values,
 * and a separate date and time. It raises DataValueChanged as well as property change notices.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Measurements.Publics.Models
{
    public interface IEditableMeasurement : IObjectModel, INotifyPropertyChanged
    {
        event EventHandler<DataValueChangedArgs> DataValueChanged;
        
        IEnumerable<IMeasurementParameterTemplate> MeasurementParamTemplates { get; }

        DateTime Date { get; set; }

        DateTime Time { get; set; }

        string TemplateObjectDescription { get; }

        IEnumerable<IParameterValueExtended> AllParameters { get; }

        IObjectModel MeasurementObject { get; }

        bool HasBeenEdited { get; set; }

        /// <summary>
        /// Takes the field name and old value in the same form that DataValueChangedArgs carries
        /// them.
        /// </summary>
        void CancelChange(string fieldName, object oldValue);
    }
}
