namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
    using System.Diagnostics.CodeAnalysis;
    using System.Net.Http;
    using System.Net.Http.Headers;
    using ZenreNor.PlatformServices.Agenda.Contracts;
    using ZenreNor.PlatformServices.Shared;
    using ZenreNor.PlatformServices.Shared.Protocol;
    using ZenreNor.PlatformServices.Shared.Utilities;

    /// <summary>
    /// Proxy class for ZenreNor.PlatformServices.Agenda.Contracts.IAgendaService
    /// </summary>
    public sealed partial class IAgendaServiceProxy : IAgendaService, IServiceProxy
    {
        /// <see cref="IAgendaService.ModifyCombiAppointment(HiXObjectReference,HiXCollectionReference,HiXObjectReference,ServiceViewOptions)" />
        public ExchangeObjectWithStatus<AgendaStatus> ModifyCombiAppointment([HiXClassId("AGENDA_COMBINAT")] HiXObjectReference combiAppointmentId, [HiXClassId("AGENDA_AFSPRAAKSLOT")] HiXCollectionReference slotIds, [HiXParameter(AllowNull = true)] [HiXClassId("AGENDA_MUTATIEREDEN")] HiXObjectReference appointmentModificationReasonId, ServiceViewOptions options)
        {
            // ActionInfo carries the operation name, the request action URI, the response action
            // URI, the named arguments, the expected result type and the default value. Both URIs
            // are built from the same contract base plus the operation name, and the response URI
            // adds a "Response" suffix. Renaming the method without changing these strings leaves
            // the call labelled with the old operation.
            var actionInfo = new ActionInfo("ModifyCombiAppointment", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/ModifyCombiAppointment", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/ModifyCombiAppointmentResponse", new[] { new ActionParameterInfo("combiAppointmentId", typeof(HiXObjectReference), combiAppointmentId), new ActionParameterInfo("slotIds", typeof(HiXCollectionReference), slotIds), new ActionParameterInfo("appointmentModificationReasonId", typeof(HiXObjectReference), appointmentModificationReasonId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObjectWithStatus<AgendaStatus>), null);
            // All transport goes through the shared _workFunc delegate, and this proxy does no I/O
            // of its own. Any exception the dispatcher throws reaches the caller unchanged,
            // because nothing here catches it.
            var workResult = _workFunc.Invoke(actionInfo);
            // This is a reference cast, so a null from the dispatcher comes back as null, which
            // matches the null default given to ActionInfo. A non-null object of another type
            // throws an InvalidCastException.
            return (ExchangeObjectWithStatus<AgendaStatus>)workResult;
        }

        /// <see cref="IAgendaService.ModifyCombiAppointmentAndNotify(HiXObjectReference,HiXCollectionReference,HiXObjectReference,ServiceViewOptions)" />
        public ExchangeObjectWithStatus<AgendaStatus> ModifyCombiAppointmentAndNotify([HiXClassId("AGENDA_COMBINAT")] HiXObjectReference combiAppointmentId, [HiXClassId("AGENDA_AFSPRAAKSLOT")] HiXCollectionReference slotIds, [HiXParameter(AllowNull = true)] [HiXClassId("AGENDA_MUTATIEREDEN")] HiXObjectReference appointmentModificationReasonId, ServiceViewOptions options)
        {
            // This call is the same as ModifyCombiAppointment except for the operation name and
            // the two action URIs. Keep the parameter list and the result type in step with that
            // method when the contract changes.
            var actionInfo = new ActionInfo("ModifyCombiAppointmentAndNotify", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/ModifyCombiAppointmentAndNotify", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/ModifyCombiAppointmentAndNotifyResponse", new[] { new ActionParameterInfo("combiAppointmentId", typeof(HiXObjectReference), combiAppointmentId), new ActionParameterInfo("slotIds", typeof(HiXCollectionReference), slotIds), new ActionParameterInfo("appointmentModificationReasonId", typeof(HiXObjectReference), appointmentModificationReasonId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObjectWithStatus<AgendaStatus>), null);
            var workResult = _workFunc.Invoke(actionInfo);
            return (ExchangeObjectWithStatus<AgendaStatus>)workResult;
        }

        /// <see cref="IAgendaService.ModifyCombiAppointmentWithRemark(HiXObjectReference,HiXCollectionReference,HiXObjectReference,string,ServiceViewOptions)" />
        public ExchangeObjectWithStatus<AgendaStatus> ModifyCombiAppointmentWithRemark([HiXClassId("AGENDA_COMBINAT")] HiXObjectReference combiAppointmentId, [HiXClassId("AGENDA_AFSPRAAKSLOT")] HiXCollectionReference slotIds, [HiXParameter(AllowNull = true)] [HiXClassId("AGENDA_MUTATIEREDEN")] HiXObjectReference appointmentModificationReasonId, string remark, ServiceViewOptions options)
        {
            // The remark is packed as a plain string between the modification reason and the
            // options. Its position in the array follows the method signature, so a reordered
            // signature needs a reordered array.
            var actionInfo = new ActionInfo("ModifyCombiAppointmentWithRemark", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/ModifyCombiAppointmentWithRemark", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/ModifyCombiAppointmentWithRemarkResponse", new[] { new ActionParameterInfo("combiAppointmentId", typeof(HiXObjectReference), combiAppointmentId), new ActionParameterInfo("slotIds", typeof(HiXCollectionReference), slotIds), new ActionParameterInfo("appointmentModificationReasonId", typeof(HiXObjectReference), appointmentModificationReasonId), new ActionParameterInfo("remark", typeof(string), remark), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObjectWithStatus<AgendaStatus>), null);
            var workResult = _workFunc.Invoke(actionInfo);
            return (ExchangeObjectWithStatus<AgendaStatus>)workResult;
        }

        /// <see cref="IAgendaService.ModifyCombiAppointmentWithRemarkAndNotify(HiXObjectReference,HiXCollectionReference,HiXObjectReference,string,ServiceViewOptions)" />
        public ExchangeObjectWithStatus<AgendaStatus> ModifyCombiAppointmentWithRemarkAndNotify([HiXClassId("AGENDA_COMBINAT")] HiXObjectReference combiAppointmentId, [HiXClassId("AGENDA_AFSPRAAKSLOT")] HiXCollectionReference slotIds, [HiXParameter(AllowNull = true)] [HiXClassId("AGENDA_MUTATIEREDEN")] HiXObjectReference appointmentModificationReasonId, string remark, ServiceViewOptions options)
        {
            // The argument names in this array are string literals that repeat the C# parameter
            // names. A parameter renamed in the signature keeps its old name here unless the
            // literal is edited too.
            var actionInfo = new ActionInfo("ModifyCombiAppointmentWithRemarkAndNotify", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/ModifyCombiAppointmentWithRemarkAndNotify", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/ModifyCombiAppointmentWithRemarkAndNotifyResponse", new[] { new ActionParameterInfo("combiAppointmentId", typeof(HiXObjectReference), combiAppointmentId), new ActionParameterInfo("slotIds", typeof(HiXCollectionReference), slotIds), new ActionParameterInfo("appointmentModificationReasonId", typeof(HiXObjectReference), appointmentModificationReasonId), new ActionParameterInfo("remark", typeof(string), remark), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObjectWithStatus<AgendaStatus>), null);
            var workResult = _workFunc.Invoke(actionInfo);
            return (ExchangeObjectWithStatus<AgendaStatus>)workResult;
        }

        /// <see cref="IAgendaService.GetCombiAppointment(HiXObjectReference,ServiceViewOptions)" />
        public ExchangeObject GetCombiAppointment([HiXClassId("AGENDA_COMBINAT")] HiXObjectReference combiAppointmentId, ServiceViewOptions options)
        {
            // The read call returns a plain ExchangeObject rather than one with an AgendaStatus.
            // The result type passed to ActionInfo therefore has to stay typeof(ExchangeObject) to
            // match the cast below.
            var actionInfo = new ActionInfo("GetCombiAppointment", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetCombiAppointment", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetCombiAppointmentResponse", new[] { new ActionParameterInfo("combiAppointmentId", typeof(HiXObjectReference), combiAppointmentId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObject), null);
            var workResult = _workFunc.Invoke(actionInfo);
            return (ExchangeObject)workResult;
        }

        /// <see cref="IAgendaService.CanPlanAppointmentWithReferral(HiXObjectReference)" />
        public bool CanPlanAppointmentWithReferral([HiXClassId("WEBAGEN_VERWIJS")] HiXObjectReference referralId)
        {
            // The dispatcher must hand back a boxed bool here. Unboxing a null result to bool
            // throws a NullReferenceException, and a boxed value of any other type throws an
            // InvalidCastException. The false passed as the last ActionInfo argument is the
            // default value that goes with the call; this cast does not fall back to it on its
            // own.
            var actionInfo = new ActionInfo("CanPlanAppointmentWithReferral", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/CanPlanAppointmentWithReferral", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/CanPlanAppointmentWithReferralResponse", new[] { new ActionParameterInfo("referralId", typeof(HiXObjectReference), referralId) }, typeof(bool), false);
            var workResult = _workFunc.Invoke(actionInfo);
            // This is an unboxing cast, unlike the reference casts in the methods that return
            // exchange objects. Keep the result type given to ActionInfo as typeof(bool) so that
            // it matches this cast.
            return (bool)workResult;
        }

        /// <see cref="IAgendaService.CanPlanAppointmentWithReferralDefinition(HiXObjectReference,AgendaServicePlanRights)" />
        public bool CanPlanAppointmentWithReferralDefinition([HiXClassId("WEBAGEN_AGVRWVRG")] HiXObjectReference referralDefinitionId, AgendaServicePlanRights planRights)
        {
            // planRights is packed with its declared enum type, so the dispatcher receives it
            // boxed as AgendaServicePlanRights and not as its underlying integer.
            var actionInfo = new ActionInfo("CanPlanAppointmentWithReferralDefinition", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/CanPlanAppointmentWithReferralDefinition", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/CanPlanAppointmentWithReferralDefinitionResponse", new[] { new ActionParameterInfo("referralDefinitionId", typeof(HiXObjectReference), referralDefinitionId), new ActionParameterInfo("planRights", typeof(AgendaServicePlanRights), planRights) }, typeof(bool), false);
            var workResult = _workFunc.Invoke(actionInfo);
            return (bool)workResult;
        }

        /// <see cref="IAgendaService.CanPlanAppointmentForWaitingListItem(HiXObjectReference)" />
        public bool CanPlanAppointmentForWaitingListItem([HiXClassId("AGENDA_COMBINAT")] HiXObjectReference waitingListItemId)
        {
            // The single identifier is the only argument, and the result follows the same bool
            // unboxing rule as the other planning checks.
            var actionInfo = new ActionInfo("CanPlanAppointmentForWaitingListItem", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/CanPlanAppointmentForWaitingListItem", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/CanPlanAppointmentForWaitingListItemResponse", new[] { new ActionParameterInfo("waitingListItemId", typeof(HiXObjectReference), waitingListItemId) }, typeof(bool), false);
            var workResult = _workFunc.Invoke(actionInfo);
            return (bool)workResult;
        }

        /// <see cref="IAgendaService.CanPlanAppointmentForWorkflow(HiXObjectReference,HiXObjectReference)" />
        public bool CanPlanAppointmentForWorkflow([HiXClassId("ORDERCOM_GLOBACT")] HiXObjectReference globalActionId, [HiXClassId("ORDERCOM_ORDER")] HiXObjectReference workflowId)
        {
            // The two identifiers are packed in signature order, global action first and workflow
            // second. They share a type, so swapping them in the array would still compile.
            var actionInfo = new ActionInfo("CanPlanAppointmentForWorkflow", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/CanPlanAppointmentForWorkflow", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/CanPlanAppointmentForWorkflowResponse", new[] { new ActionParameterInfo("globalActionId", typeof(HiXObjectReference), globalActionId), new ActionParameterInfo("workflowId", typeof(HiXObjectReference), workflowId) }, typeof(bool), false);
            var workResult = _workFunc.Invoke(actionInfo);
            return (bool)workResult;
        }

        /// <see cref="IAgendaService.RegisterAppointmentForReferralDefinition(HiXObjectReference,HiXObjectReference,ServiceViewOptions)" />
        public ExchangeObjectWithStatus<AgendaStatus> RegisterAppointmentForReferralDefinition([HiXClassId("AGENDA_AFSPRAAKSLOT")] HiXObjectReference slotId, [HiXClassId("WEBAGEN_AGVRWVRG")] HiXObjectReference referralDefinitionId, ServiceViewOptions options)
        {
            // Registering takes a single slot reference. The modify calls take a slot collection
            // instead.
            var actionInfo = new ActionInfo("RegisterAppointmentForReferralDefinition", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/RegisterAppointmentForReferralDefinition", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/RegisterAppointmentForReferralDefinitionResponse", new[] { new ActionParameterInfo("slotId", typeof(HiXObjectReference), slotId), new ActionParameterInfo("referralDefinitionId", typeof(HiXObjectReference), referralDefinitionId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObjectWithStatus<AgendaStatus>), null);
            var workResult = _workFunc.Invoke(actionInfo);
            return (ExchangeObjectWithStatus<AgendaStatus>)workResult;
        }

        /// <see cref="IAgendaService.RegisterAppointmentForReferralDefinitionAndNotify(HiXObjectReference,HiXObjectReference,ServiceViewOptions)" />
        public ExchangeObjectWithStatus<AgendaStatus> RegisterAppointmentForReferralDefinitionAndNotify([HiXClassId("AGENDA_AFSPRAAKSLOT")] HiXObjectReference slotId, [HiXClassId("WEBAGEN_AGVRWVRG")] HiXObjectReference referralDefinitionId, ServiceViewOptions options)
        {
            // This is the notifying variant of the referral registration. Only the operation name
            // and the URIs differ from the plain call.
            var actionInfo = new ActionInfo("RegisterAppointmentForReferralDefinitionAndNotify", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/RegisterAppointmentForReferralDefinitionAndNotify", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/RegisterAppointmentForReferralDefinitionAndNotifyResponse", new[] { new ActionParameterInfo("slotId", typeof(HiXObjectReference), slotId), new ActionParameterInfo("referralDefinitionId", typeof(HiXObjectReference), referralDefinitionId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObjectWithStatus<AgendaStatus>), null);
            var workResult = _workFunc.Invoke(actionInfo);
            return (ExchangeObjectWithStatus<AgendaStatus>)workResult;
        }

        /// <see cref="IAgendaService.RegisterAppointmentForReferralDefinitionWithRemark(HiXObjectReference,HiXObjectReference,string,ServiceViewOptions)" />
        public ExchangeObjectWithStatus<AgendaStatus> RegisterAppointmentForReferralDefinitionWithRemark([HiXClassId("AGENDA_AFSPRAAKSLOT")] HiXObjectReference slotId, [HiXClassId("WEBAGEN_AGVRWVRG")] HiXObjectReference referralDefinitionId, string remark, ServiceViewOptions options)
        {
            // The remark is passed through exactly as given. No null or empty check happens on
            // this side.
            var actionInfo = new ActionInfo("RegisterAppointmentForReferralDefinitionWithRemark", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/RegisterAppointmentForReferralDefinitionWithRemark", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/RegisterAppointmentForReferralDefinitionWithRemarkResponse", new[] { new ActionParameterInfo("slotId", typeof(HiXObjectReference), slotId), new ActionParameterInfo("referralDefinitionId", typeof(HiXObjectReference), referralDefinitionId), new ActionParameterInfo("remark", typeof(string), remark), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObjectWithStatus<AgendaStatus>), null);
            var workResult = _workFunc.Invoke(actionInfo);
            return (ExchangeObjectWithStatus<AgendaStatus>)workResult;
        }

        /// <see cref="IAgendaService.RegisterAppointmentForReferralDefinitionWithRemarkAndNotify(HiXObjectReference,HiXObjectReference,string,ServiceViewOptions)" />
        public ExchangeObjectWithStatus<AgendaStatus> RegisterAppointmentForReferralDefinitionWithRemarkAndNotify([HiXClassId("AGENDA_AFSPRAAKSLOT")] HiXObjectReference slotId, [HiXClassId("WEBAGEN_AGVRWVRG")] HiXObjectReference referralDefinitionId, string remark, ServiceViewOptions options)
        {
            var actionInfo = new ActionInfo("RegisterAppointmentForReferralDefinitionWithRemarkAndNotify", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/RegisterAppointmentForReferralDefinitionWithRemarkAndNotify", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/RegisterAppointmentForReferralDefinitionWithRemarkAndNotifyResponse", new[] { new ActionParameterInfo("slotId", typeof(HiXObjectReference), slotId), new ActionParameterInfo("referralDefinitionId", typeof(HiXObjectReference), referralDefinitionId), new ActionParameterInfo("remark", typeof(string), remark), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObjectWithStatus<AgendaStatus>), null);
            var workResult = _workFunc.Invoke(actionInfo);
            return (ExchangeObjectWithStatus<AgendaStatus>)workResult;
        }

        /// <see cref="IAgendaService.DeleteAppointment(HiXObjectReference,HiXObjectReference,bool,ServiceViewOptions)" />
        public ExchangeObjectWithStatus<AgendaStatus> DeleteAppointment([HiXClassId("AGENDA_AFSPRAAK")] HiXObjectReference appointmentId, [HiXParameter(AllowNull = true)] [HiXClassId("AGENDA_MUTATIEREDEN")] HiXObjectReference appointmentCancelReasonId, bool deleteQuestionnaireResults, ServiceViewOptions options)
        {
            // appointmentCancelReasonId may be null, as its AllowNull attribute states, and a null
            // is packed into the array as the value as it is. deleteQuestionnaireResults is boxed
            // as a bool.
            var actionInfo = new ActionInfo("DeleteAppointment", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/DeleteAppointment", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/DeleteAppointmentResponse", new[] { new ActionParameterInfo("appointmentId", typeof(HiXObjectReference), appointmentId), new ActionParameterInfo("appointmentCancelReasonId", typeof(HiXObjectReference), appointmentCancelReasonId), new ActionParameterInfo("deleteQuestionnaireResults", typeof(bool), deleteQuestionnaireResults), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObjectWithStatus<AgendaStatus>), null);
            var workResult = _workFunc.Invoke(actionInfo);
            return (ExchangeObjectWithStatus<AgendaStatus>)workResult;
        }
    }
}
