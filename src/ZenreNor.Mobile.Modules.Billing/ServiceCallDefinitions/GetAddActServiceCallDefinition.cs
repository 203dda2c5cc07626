/*
 * Registers one act for a patient on the billing service, built from a single selected template
 * item. The item's code, number, date, applicant, executor and location become references and
 * values. The class id of the patient's object id decides which AddAct operation is called, so the
 * act can be tied to an admission, appointment, surgery schedule or emergency registration. Every
 * operation it may call is declared in the attributes, and the data access mode is Append.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Cache;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Modules.Billing.Publics.Models;
using ZenreNor.PlatformServices.Billing.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Billing.ServiceCallDefinitions
{
    [RequiresHasOperation(typeof(IBillingServiceAsync), nameof(IBillingServiceAsync.AddActAsync))]
    [RequiresHasOperation(typeof(IBillingServiceAsync), nameof(IBillingServiceAsync.AddActForAdmittancePeriodAsync))]
    [RequiresHasOperation(typeof(IBillingServiceAsync), nameof(IBillingServiceAsync.AddActForAppointmentAsync))]
    [RequiresHasOperation(typeof(IBillingServiceAsync), nameof(IBillingServiceAsync.AddActForSurgeryScheduleAsync))]
    [RequiresHasOperation(typeof(IBillingServiceAsync), nameof(IBillingServiceAsync.AddActForEmergencyRegistrationAsync))]
    internal class GetAddActServiceCallDefinition : HasServiceCallDefinition<IBillingServiceAsync, ExchangeObjectWithStatus<PostObjectStatus>>, ISupportsCache
    {
        public const string BillingAmbTemplate = "BillingAmbTemplate";
        private const string BillingAmbTemplateV2 = "BillingAmbTemplateV2";

        /// <summary>
        /// Patient and TemplateItem are set once by the constructor and read on each call;
        /// TemplateItem supplies every act field.
        /// </summary>
        private IPatientInfo Patient { get; }
        private ITemplateItem TemplateItem { get; }

        public GetAddActServiceCallDefinition(IPatientInfo patient, ITemplateItem templateItem)
        {
            Patient = patient;
            TemplateItem = templateItem;
        }

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Organization;

        protected override ServiceCallDefinitionDataAccessMode DataAccessMode => ServiceCallDefinitionDataAccessMode.Append;

        protected override async Task<ExchangeObjectWithStatus<PostObjectStatus>> ExecuteCallAsync(
            ServiceCallContext context)
        {
            // The V2 template name is passed ahead of the older one, and the returned name feeds
            // the view options.
            var template = await VersionChecker.DataTemplateVersionerAsync(BillingAmbTemplateV2, BillingAmbTemplate);

            var viewOptions = CreateViewOptions(context, template, $"{ApplicationInfo.ApplicationViewFolder}BillingAmb");
            // Each HiXObjectReference pairs a class id with a code taken from the template item.
            var acteObjectRefrenence = new HiXObjectReference("AMBULANT_VERRSITM", TemplateItem.Code);
            var performerObjectRefrenence = new HiXObjectReference("CSZISLIB_ARTS", TemplateItem.ApplicantCode);
            var requestingObjectRefrenence = new HiXObjectReference("CSZISLIB_ARTS", TemplateItem.ExecutorCode);
            //In order to made this function call prosecc the admittance infomation 
            string patientIdClassId = Patient.ObjectId?.ClassId;
            // A null location code becomes an empty string, so the reference always gets a
            // non-null code.
            var locationRefrenence = new HiXObjectReference("CSZISLIB_LOCCODE", string.IsNullOrEmpty(TemplateItem.LocationCode) ? "" : TemplateItem.LocationCode);
            // A null ObjectId yields a null class id, which falls to the default branch, as does
            // any class id not listed.
            switch (patientIdClassId)
            {

                case "OPNAME_OPNMUT":
                    return await GetService(context).AddActForAdmittancePeriodAsync(acteObjectRefrenence, TemplateItem.Number, TemplateItem.Date, performerObjectRefrenence, requestingObjectRefrenence, locationRefrenence, Patient.ObjectId, viewOptions);
                case "AGENDA_AFSPRAAKSLOT":
                    return await GetService(context).AddActForAppointmentAsync(acteObjectRefrenence, TemplateItem.Number, TemplateItem.Date, performerObjectRefrenence, requestingObjectRefrenence, locationRefrenence, Patient.ObjectId, viewOptions);
                case "OK_OKINFO":
                    return await GetService(context).AddActForSurgeryScheduleAsync(acteObjectRefrenence, TemplateItem.Number, TemplateItem.Date, performerObjectRefrenence, requestingObjectRefrenence, locationRefrenence, Patient.ObjectId, viewOptions);
                case "SEH_SEHREG":
                    return await GetService(context).AddActForEmergencyRegistrationAsync(acteObjectRefrenence, TemplateItem.Number, TemplateItem.Date, performerObjectRefrenence, requestingObjectRefrenence, locationRefrenence, Patient.ObjectId, viewOptions);
                default:
                    // The plain AddActAsync takes no location and no patient object reference;
                    // only the context-specific operations carry them.
                    return await GetService(context).AddActAsync(acteObjectRefrenence, TemplateItem.Number, TemplateItem.Date, performerObjectRefrenence, requestingObjectRefrenence, viewOptions);
            }
        }

        IEnumerable<CacheInput> ISupportsCache.Inputs => null;
    }
}
