/*
 * Presents an RP_PLANOBJECT exchange object as a plan object, as patient info and as a
 * template-versioned model. Every property reads a named field through the ObjectModel indexer and
 * casts it with as, so a missing field or a value of another type gives null instead of an
 * exception. Patient identity comes from the linked treatment moment first and from the object's
 * own field second.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Modules.Agenda.Publics.Models;
using ZenreNor.Mobile.Modules.ResourcePlanning.Constants;
using ZenreNor.Mobile.Modules.MDC.Publics.Models;
using ZenreNor.Mobile.Modules.Patient.Publics.PatientModels;
using ZenreNor.Mobile.Modules.ResourcePlanning.Publics.Interfaces;
using ZenreNor.Mobile.Modules.ResourcePlanning.Publics.Models;
using ZenreNor.Mobile.Modules.SystemResources.Models;
using ZenreNor.Mobile.Modules.SystemResources.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;
using System;

namespace ZenreNor.Mobile.Modules.ResourcePlanning.Models
{
    [Model("RP_PLANOBJECT")]
    public class PlanObject : ObjectModel, IPlanObject, IPatientInfo, ISupportsDataTemplateVersioning
    {
        /// <summary>
        /// AllTemplates is the same versioned template list the plan-object service call resolves
        /// its template from, and CurrentTemplate reports which template this instance was loaded
        /// with.
        /// </summary>
        public string[] AllTemplates => DataTemplates.PlanObjectTemplatesVersioning;

        public string CurrentTemplate => DataTemplate;

        public PlanObject(ExchangeObject dataSource) : base(dataSource)
        {
        }

        public string LinkedObjectClassId => this[nameof(LinkedObjectClassId)].Value as string;

        /// <summary>
        /// The value is cast to IAppointment but returned as IObjectModel, so a linked object that
        /// is not an appointment reads as null.
        /// </summary>
        public IObjectModel LinkedAppointment => this["LinkedObject_AGENDA_AFSPRAAK"].Value as IAppointment;

        public IMdcRegistration LinkedMDC => this["LinkedObject_MDC_REGISTRATION"].Value as IMdcRegistration;

        public IObjectModel LinkedSurgicalProcedure => this["LinkedObject_OK_OKINFO"].Value as IObjectModel;

        public string PatientNumber
        {
            get
            {
                // A null or empty TreatmentMoment.PatientId falls through to the object's own
                // PatientNumber field; for example, an empty string there still returns the own
                // field's value. Id returns this same result.
                var patientNumber = this["TreatmentMoment.PatientId"].Value as string;
                if (string.IsNullOrEmpty(patientNumber))
                    patientNumber = this[nameof(PatientNumber)].Value as string;
                return patientNumber;
            }
            set => throw new System.NotSupportedException();
        }
        public string PhoneNumber1 { get => throw new System.NotSupportedException(); }
        public string PhoneNumber2 { get => throw new System.NotSupportedException(); }
        public string Id { get => PatientNumber; }
    }
}
