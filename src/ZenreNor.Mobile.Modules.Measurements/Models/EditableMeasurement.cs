using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Measurements.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Measurements.Models
{
    /// <summary>
    /// ExchangeObject model representing a measurement with an inputtemplate
    /// </summary>
    [Model("METINGEN_EDITMEAS")]
    public class EditableMeasurement : ObjectModel, IEditableMeasurement
    {
        public event EventHandler<DataValueChangedArgs> DataValueChanged;
        public DateTime? _date;
        public DateTime? _time;
        private void RaiseDataValueChanged(string fieldName, object value, object oldValue)
        {
            DataValueChanged?.Invoke(this, new DataValueChangedArgs
            {
                FieldName = fieldName,
                Value = value,
                OldValue = oldValue,
            });
        }

        public EditableMeasurement(ExchangeObject dataSource) : base(dataSource)
        {
        }

        /// <summary>
        /// Gets or sets a value indicating whether it has been edited.
        /// </summary>
        public bool HasBeenEdited { get; set; }

        /// <summary>
        /// Gets parameters.
        /// </summary>
        public IEnumerable<IMeasurementParameterTemplate> MeasurementParamTemplates => (this["MeasurementParamTemplates"]?.Value as IEnumerable)?.Cast<IMeasurementParameterTemplate>();

        /// <summary>
        /// Gets or sets Date.
        /// </summary>
        public DateTime Date
        {
            get => _date ?? (_date = this["Date"]?.Value as DateTime?) ?? DateTime.Today;

            set
            {
                // Only a change is sent, as a parameter value's (a two-way picker sets the value that it shows when it opens).
                if (Date == value)
                {
                    return;
                }

                var oldvalue = Date;
                _date = value;
                RaisePropertyChanged(nameof(Date));
                RaiseDataValueChanged(nameof(Date), Date, oldvalue);
            }
        }

        /// <summary>
        /// Called when a change to the parameter is cancelled.
        /// </summary>
        /// <param name="fieldName">The value that was changed.</param>
        /// <param name="oldValue">The original value.</param>
        public void CancelChange(string fieldName, object oldValue)
        {
            switch (fieldName)
            {
                case nameof(Date):
                    _date = (DateTime)oldValue;
                    RaisePropertyChanged(nameof(Date));
                    break;
                case nameof(Time):
                    _time = (DateTime)oldValue;
                    RaisePropertyChanged(nameof(Time));
                    break;
            }
        }

        /// <summary>
        /// Gets or sets Time.
        /// </summary>
        public DateTime Time
        {
            get => _time ?? (_time = this["Time"]?.Value as DateTime?) ?? DateTime.Now;

            set
            {
                // Only a changed time of day is sent (a time picker's value comes back on the base date of time fields).
                if (Time.TimeOfDay == value.TimeOfDay)
                {
                    return;
                }

                var oldValue = Time;
                _time = value;
                RaisePropertyChanged(nameof(Time));
                RaiseDataValueChanged(nameof(Time), Time, oldValue);
            }
        }

        /// <summary>
        /// Gets TemplateObjectDescription etc.
        /// </summary>
        public string TemplateObjectDescription => this["TemplateObjectOmschrijving"].Value == null ? null : this["TemplateObjectOmschrijving"].DisplayValue;

        /// <summary>
        /// Gets all the parameter values from the parameter templates
        /// </summary>
        public IEnumerable<IParameterValueExtended> AllParameters => (MeasurementParamTemplates ?? Enumerable.Empty<IMeasurementParameterTemplate>()).SelectMany(t => t.ParameterValuesExtended);

        /// <summary>
        /// Gets measurement object for use in smartDDR
        /// </summary>
        public IObjectModel MeasurementObject => this["MeasurementObject"]?.Value as IObjectModel;
    }
}
