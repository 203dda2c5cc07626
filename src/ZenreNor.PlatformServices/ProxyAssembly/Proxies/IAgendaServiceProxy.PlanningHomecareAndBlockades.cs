/*
 * Implements IAgendaService on the client side by turning each interface call into a description
 * of that call and handing it to one shared delegate. Every method builds an ActionInfo from six
 * things: the operation name, a request action URI, a reply action URI, one ActionParameterInfo
 * (name, declared type, value) per argument in signature order, the expected result type, and that
 * type's default. It passes the ActionInfo to _workFunc and casts the returned object to the
 * method's return type. No method inspects, validates or changes its arguments, and the methods
 * keep no state of their own beyond the delegate, so they can be called in any order. Whatever the
 * delegate does with the description decides the outcome, and any exception it throws reaches the
 * caller.
 */
namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
    using System;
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
            // Every method below uses this pattern. The reply action URI is always the request URI
            // with "Response" appended, so the one ending in /ModifyCombiAppointment pairs with
            // the one ending in /ModifyCombiAppointmentResponse. The entries follow declaration
            // order, and each name string matches its parameter name. Renaming a parameter without
            // its string, reordering entries, or mistyping either URI changes what the delegate
            // receives, and the compiler cannot catch it. The last two arguments give the expected
            // type and its default, here null for a reference result.
            var actionInfo = new ActionInfo("ModifyCombiAppointment", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/ModifyCombiAppointment", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/ModifyCombiAppointmentResponse", new[] { new ActionParameterInfo("combiAppointmentId", typeof(HiXObjectReference), combiAppointmentId), new ActionParameterInfo("slotIds", typeof(HiXCollectionReference), slotIds), new ActionParameterInfo("appointmentModificationReasonId", typeof(HiXObjectReference), appointmentModificationReasonId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObjectWithStatus<AgendaStatus>), null);
            // _workFunc is invoked as a delegate. Calling .Invoke here is the same call as the
            // direct this._workFunc(actionInfo) form used from AddAppointment on, so the two
            // styles in this class behave the same. No try/catch surrounds the call, so any
            // exception from the delegate propagates straight to the caller.
            var workResult = _workFunc.Invoke(actionInfo);
            // This is a reference cast. A null from the delegate stays null, so callers must
            // handle a null status object. An object of any other runtime type makes the cast
            // throw InvalidCastException, so the delegate must produce exactly
            // ExchangeObjectWithStatus<AgendaStatus> or a subtype.
            return (ExchangeObjectWithStatus<AgendaStatus>)workResult;
        }

        /// <see cref="IAgendaService.ModifyCombiAppointmentAndNotify(HiXObjectReference,HiXCollectionReference,HiXObjectReference,ServiceViewOptions)" />
        public ExchangeObjectWithStatus<AgendaStatus> ModifyCombiAppointmentAndNotify([HiXClassId("AGENDA_COMBINAT")] HiXObjectReference combiAppointmentId, [HiXClassId("AGENDA_AFSPRAAKSLOT")] HiXCollectionReference slotIds, [HiXParameter(AllowNull = true)] [HiXClassId("AGENDA_MUTATIEREDEN")] HiXObjectReference appointmentModificationReasonId, ServiceViewOptions options)
        {
            // Same four entries, result type and default as ModifyCombiAppointment. Only the
            // operation name and the two action URIs differ, so the choice between the plain call
            // and the AndNotify call rests entirely on which name and URIs reach _workFunc. Keep
            // the name string and both URIs in step when editing any one of them.
            var actionInfo = new ActionInfo("ModifyCombiAppointmentAndNotify", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/ModifyCombiAppointmentAndNotify", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/ModifyCombiAppointmentAndNotifyResponse", new[] { new ActionParameterInfo("combiAppointmentId", typeof(HiXObjectReference), combiAppointmentId), new ActionParameterInfo("slotIds", typeof(HiXCollectionReference), slotIds), new ActionParameterInfo("appointmentModificationReasonId", typeof(HiXObjectReference), appointmentModificationReasonId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObjectWithStatus<AgendaStatus>), null);
            // The delegate receives only the description built above. The proxy adds no
            // notification step of its own, so the AndNotify behaviour exists only as the
            // operation name carried in actionInfo.
            var workResult = _workFunc.Invoke(actionInfo);
            // The cast is identical to the plain variant: null passes through, and a mismatched
            // type throws InvalidCastException.
            return (ExchangeObjectWithStatus<AgendaStatus>)workResult;
        }

        /// <see cref="IAgendaService.ModifyCombiAppointmentWithRemark(HiXObjectReference,HiXCollectionReference,HiXObjectReference,string,ServiceViewOptions)" />
        public ExchangeObjectWithStatus<AgendaStatus> ModifyCombiAppointmentWithRemark([HiXClassId("AGENDA_COMBINAT")] HiXObjectReference combiAppointmentId, [HiXClassId("AGENDA_AFSPRAAKSLOT")] HiXCollectionReference slotIds, [HiXParameter(AllowNull = true)] [HiXClassId("AGENDA_MUTATIEREDEN")] HiXObjectReference appointmentModificationReasonId, string remark, ServiceViewOptions options)
        {
            // Adds remark as a fifth entry, typed string, between the modification reason and
            // options. The proxy forwards a null, empty or whitespace remark exactly as given,
            // with no trimming and no length check. So with remark = "" the delegate sees an entry
            // named remark whose value is an empty string, not a missing entry.
            var actionInfo = new ActionInfo("ModifyCombiAppointmentWithRemark", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/ModifyCombiAppointmentWithRemark", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/ModifyCombiAppointmentWithRemarkResponse", new[] { new ActionParameterInfo("combiAppointmentId", typeof(HiXObjectReference), combiAppointmentId), new ActionParameterInfo("slotIds", typeof(HiXCollectionReference), slotIds), new ActionParameterInfo("appointmentModificationReasonId", typeof(HiXObjectReference), appointmentModificationReasonId), new ActionParameterInfo("remark", typeof(string), remark), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObjectWithStatus<AgendaStatus>), null);
            var workResult = _workFunc.Invoke(actionInfo);
            // The result and cast match the other combi modify calls. The remark has no effect on
            // the expected type.
            return (ExchangeObjectWithStatus<AgendaStatus>)workResult;
        }

        /// <see cref="IAgendaService.ModifyCombiAppointmentWithRemarkAndNotify(HiXObjectReference,HiXCollectionReference,HiXObjectReference,string,ServiceViewOptions)" />
        public ExchangeObjectWithStatus<AgendaStatus> ModifyCombiAppointmentWithRemarkAndNotify([HiXClassId("AGENDA_COMBINAT")] HiXObjectReference combiAppointmentId, [HiXClassId("AGENDA_AFSPRAAKSLOT")] HiXCollectionReference slotIds, [HiXParameter(AllowNull = true)] [HiXClassId("AGENDA_MUTATIEREDEN")] HiXObjectReference appointmentModificationReasonId, string remark, ServiceViewOptions options)
        {
            // This call combines both variations: the five entries of
            // ModifyCombiAppointmentWithRemark under the WithRemarkAndNotify operation name. The
            // reason entry is added even when its value is null, because the proxy never leaves
            // out an entry. The array length is therefore always five for this call, whatever the
            // arguments.
            var actionInfo = new ActionInfo("ModifyCombiAppointmentWithRemarkAndNotify", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/ModifyCombiAppointmentWithRemarkAndNotify", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/ModifyCombiAppointmentWithRemarkAndNotifyResponse", new[] { new ActionParameterInfo("combiAppointmentId", typeof(HiXObjectReference), combiAppointmentId), new ActionParameterInfo("slotIds", typeof(HiXCollectionReference), slotIds), new ActionParameterInfo("appointmentModificationReasonId", typeof(HiXObjectReference), appointmentModificationReasonId), new ActionParameterInfo("remark", typeof(string), remark), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObjectWithStatus<AgendaStatus>), null);
            var workResult = _workFunc.Invoke(actionInfo);
            // Cast as in the other three combi modify calls; a null result comes back as null.
            return (ExchangeObjectWithStatus<AgendaStatus>)workResult;
        }

        /// <see cref="IAgendaService.GetCombiAppointment(HiXObjectReference,ServiceViewOptions)" />
        public ExchangeObject GetCombiAppointment([HiXClassId("AGENDA_COMBINAT")] HiXObjectReference combiAppointmentId, ServiceViewOptions options)
        {
            // A read of one combi appointment, with two entries: the reference and options. The
            // expected type is the plain ExchangeObject, not the status-wrapped type the modify
            // calls return, and its default is null. Changing the declared type here without
            // changing the cast below would make every call throw.
            var actionInfo = new ActionInfo("GetCombiAppointment", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetCombiAppointment", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetCombiAppointmentResponse", new[] { new ActionParameterInfo("combiAppointmentId", typeof(HiXObjectReference), combiAppointmentId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObject), null);
            var workResult = _workFunc.Invoke(actionInfo);
            // A null reply from the delegate reaches the caller as a null ExchangeObject, with no
            // exception raised.
            return (ExchangeObject)workResult;
        }

        /// <see cref="IAgendaService.CanPlanAppointmentWithReferral(HiXObjectReference)" />
        public bool CanPlanAppointmentWithReferral([HiXClassId("WEBAGEN_VERWIJS")] HiXObjectReference referralId)
        {
            // Boolean queries pass typeof(bool) and false as the expected type and default. The
            // single entry is the referral reference, which is forwarded even when it is null,
            // because the proxy does no null check on any argument.
            var actionInfo = new ActionInfo("CanPlanAppointmentWithReferral", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/CanPlanAppointmentWithReferral", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/CanPlanAppointmentWithReferralResponse", new[] { new ActionParameterInfo("referralId", typeof(HiXObjectReference), referralId) }, typeof(bool), false);
            var workResult = _workFunc.Invoke(actionInfo);
            // This is an unboxing cast, so the delegate must return a boxed bool. A null reply
            // makes it throw NullReferenceException instead of yielding false, and a boxed value
            // of any other type throws InvalidCastException. The false default in actionInfo does
            // not take part in this cast.
            return (bool)workResult;
        }

        /// <see cref="IAgendaService.CanPlanAppointmentWithReferralDefinition(HiXObjectReference,AgendaServicePlanRights)" />
        public bool CanPlanAppointmentWithReferralDefinition([HiXClassId("WEBAGEN_AGVRWVRG")] HiXObjectReference referralDefinitionId, AgendaServicePlanRights planRights)
        {
            // Two entries, the referral definition reference and planRights, in that order.
            // planRights is stored with its declared type AgendaServicePlanRights and passed as
            // given; the proxy reads nothing from it.
            var actionInfo = new ActionInfo("CanPlanAppointmentWithReferralDefinition", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/CanPlanAppointmentWithReferralDefinition", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/CanPlanAppointmentWithReferralDefinitionResponse", new[] { new ActionParameterInfo("referralDefinitionId", typeof(HiXObjectReference), referralDefinitionId), new ActionParameterInfo("planRights", typeof(AgendaServicePlanRights), planRights) }, typeof(bool), false);
            var workResult = _workFunc.Invoke(actionInfo);
            // This is the same unboxing cast as CanPlanAppointmentWithReferral: the delegate must
            // return a boxed bool, or the cast throws.
            return (bool)workResult;
        }

        /// <see cref="IAgendaService.CanPlanAppointmentForWaitingListItem(HiXObjectReference)" />
        public bool CanPlanAppointmentForWaitingListItem([HiXClassId("AGENDA_COMBINAT")] HiXObjectReference waitingListItemId)
        {
            // The waiting-list item reference carries the same class id attribute as the combi
            // appointment parameters. The proxy sends it under the name waitingListItemId, which
            // is the only thing that tells the delegate which argument this is.
            var actionInfo = new ActionInfo("CanPlanAppointmentForWaitingListItem", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/CanPlanAppointmentForWaitingListItem", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/CanPlanAppointmentForWaitingListItemResponse", new[] { new ActionParameterInfo("waitingListItemId", typeof(HiXObjectReference), waitingListItemId) }, typeof(bool), false);
            var workResult = _workFunc.Invoke(actionInfo);
            // The reply must be a boxed bool; null or any other type makes this cast throw.
            return (bool)workResult;
        }

        /// <see cref="IAgendaService.CanPlanAppointmentForWorkflow(HiXObjectReference,HiXObjectReference)" />
        public bool CanPlanAppointmentForWorkflow([HiXClassId("ORDERCOM_GLOBACT")] HiXObjectReference globalActionId, [HiXClassId("ORDERCOM_ORDER")] HiXObjectReference workflowId)
        {
            // Two references, with the global action first and the workflow second, and the
            // entries follow that order. Swapping the arguments at a call site therefore swaps the
            // values the delegate sees under each name, because both are declared as
            // HiXObjectReference and the compiler cannot tell them apart.
            var actionInfo = new ActionInfo("CanPlanAppointmentForWorkflow", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/CanPlanAppointmentForWorkflow", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/CanPlanAppointmentForWorkflowResponse", new[] { new ActionParameterInfo("globalActionId", typeof(HiXObjectReference), globalActionId), new ActionParameterInfo("workflowId", typeof(HiXObjectReference), workflowId) }, typeof(bool), false);
            var workResult = _workFunc.Invoke(actionInfo);
            // The same boolean unboxing cast applies, so the delegate must answer with a boxed
            // bool.
            return (bool)workResult;
        }

        /// <see cref="IAgendaService.RegisterAppointmentForReferralDefinition(HiXObjectReference,HiXObjectReference,ServiceViewOptions)" />
        public ExchangeObjectWithStatus<AgendaStatus> RegisterAppointmentForReferralDefinition([HiXClassId("AGENDA_AFSPRAAKSLOT")] HiXObjectReference slotId, [HiXClassId("WEBAGEN_AGVRWVRG")] HiXObjectReference referralDefinitionId, ServiceViewOptions options)
        {
            // Registration through a referral definition takes one slot reference, not a
            // collection, then the definition reference and options: three entries and a
            // status-wrapped result. The slot comes first here, while the combi registrations
            // further down put the definition first.
            var actionInfo = new ActionInfo("RegisterAppointmentForReferralDefinition", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/RegisterAppointmentForReferralDefinition", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/RegisterAppointmentForReferralDefinitionResponse", new[] { new ActionParameterInfo("slotId", typeof(HiXObjectReference), slotId), new ActionParameterInfo("referralDefinitionId", typeof(HiXObjectReference), referralDefinitionId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObjectWithStatus<AgendaStatus>), null);
            var workResult = _workFunc.Invoke(actionInfo);
            // The result is the status-wrapped object, cast by reference, so a null reply is
            // returned as null.
            return (ExchangeObjectWithStatus<AgendaStatus>)workResult;
        }

        /// <see cref="IAgendaService.RegisterAppointmentForReferralDefinitionAndNotify(HiXObjectReference,HiXObjectReference,ServiceViewOptions)" />
        public ExchangeObjectWithStatus<AgendaStatus> RegisterAppointmentForReferralDefinitionAndNotify([HiXClassId("AGENDA_AFSPRAAKSLOT")] HiXObjectReference slotId, [HiXClassId("WEBAGEN_AGVRWVRG")] HiXObjectReference referralDefinitionId, ServiceViewOptions options)
        {
            // This is the AndNotify twin of the call above, with identical entries, order and
            // result type; only the operation name and both URIs change.
            var actionInfo = new ActionInfo("RegisterAppointmentForReferralDefinitionAndNotify", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/RegisterAppointmentForReferralDefinitionAndNotify", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/RegisterAppointmentForReferralDefinitionAndNotifyResponse", new[] { new ActionParameterInfo("slotId", typeof(HiXObjectReference), slotId), new ActionParameterInfo("referralDefinitionId", typeof(HiXObjectReference), referralDefinitionId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObjectWithStatus<AgendaStatus>), null);
            var workResult = _workFunc.Invoke(actionInfo);
            // Cast as in RegisterAppointmentForReferralDefinition.
            return (ExchangeObjectWithStatus<AgendaStatus>)workResult;
        }

        /// <see cref="IAgendaService.RegisterAppointmentForReferralDefinitionWithRemark(HiXObjectReference,HiXObjectReference,string,ServiceViewOptions)" />
        public ExchangeObjectWithStatus<AgendaStatus> RegisterAppointmentForReferralDefinitionWithRemark([HiXClassId("AGENDA_AFSPRAAKSLOT")] HiXObjectReference slotId, [HiXClassId("WEBAGEN_AGVRWVRG")] HiXObjectReference referralDefinitionId, string remark, ServiceViewOptions options)
        {
            // Inserts remark as the third entry, after the two references and before options, for
            // four entries in all. The remark is forwarded untouched, null included.
            var actionInfo = new ActionInfo("RegisterAppointmentForReferralDefinitionWithRemark", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/RegisterAppointmentForReferralDefinitionWithRemark", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/RegisterAppointmentForReferralDefinitionWithRemarkResponse", new[] { new ActionParameterInfo("slotId", typeof(HiXObjectReference), slotId), new ActionParameterInfo("referralDefinitionId", typeof(HiXObjectReference), referralDefinitionId), new ActionParameterInfo("remark", typeof(string), remark), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObjectWithStatus<AgendaStatus>), null);
            var workResult = _workFunc.Invoke(actionInfo);
            // The status-wrapped result is cast exactly as in the plain registration call.
            return (ExchangeObjectWithStatus<AgendaStatus>)workResult;
        }

        /// <see cref="IAgendaService.RegisterAppointmentForReferralDefinitionWithRemarkAndNotify(HiXObjectReference,HiXObjectReference,string,ServiceViewOptions)" />
        public ExchangeObjectWithStatus<AgendaStatus> RegisterAppointmentForReferralDefinitionWithRemarkAndNotify([HiXClassId("AGENDA_AFSPRAAKSLOT")] HiXObjectReference slotId, [HiXClassId("WEBAGEN_AGVRWVRG")] HiXObjectReference referralDefinitionId, string remark, ServiceViewOptions options)
        {
            // Uses the four entries of the WithRemark call and sends them under the
            // WithRemarkAndNotify operation name. It is the last of the four registration variants
            // that differ only in the remark entry and the name.
            var actionInfo = new ActionInfo("RegisterAppointmentForReferralDefinitionWithRemarkAndNotify", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/RegisterAppointmentForReferralDefinitionWithRemarkAndNotify", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/RegisterAppointmentForReferralDefinitionWithRemarkAndNotifyResponse", new[] { new ActionParameterInfo("slotId", typeof(HiXObjectReference), slotId), new ActionParameterInfo("referralDefinitionId", typeof(HiXObjectReference), referralDefinitionId), new ActionParameterInfo("remark", typeof(string), remark), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObjectWithStatus<AgendaStatus>), null);
            var workResult = _workFunc.Invoke(actionInfo);
            // A null reply passes through; a reply of the wrong type throws InvalidCastException.
            return (ExchangeObjectWithStatus<AgendaStatus>)workResult;
        }

        /// <see cref="IAgendaService.DeleteAppointment(HiXObjectReference,HiXObjectReference,bool,ServiceViewOptions)" />
        public ExchangeObjectWithStatus<AgendaStatus> DeleteAppointment([HiXClassId("AGENDA_AFSPRAAK")] HiXObjectReference appointmentId, [HiXParameter(AllowNull = true)] [HiXClassId("AGENDA_MUTATIEREDEN")] HiXObjectReference appointmentCancelReasonId, bool deleteQuestionnaireResults, ServiceViewOptions options)
        {
            // Four entries: the appointment, an optional cancel reason, the
            // deleteQuestionnaireResults flag and options. The flag is boxed as a bool, so false
            // is sent as an explicit value and never left out. For example, a call with (id, null,
            // false, opts) produces entries holding id, null, false and opts.
            var actionInfo = new ActionInfo("DeleteAppointment", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/DeleteAppointment", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/DeleteAppointmentResponse", new[] { new ActionParameterInfo("appointmentId", typeof(HiXObjectReference), appointmentId), new ActionParameterInfo("appointmentCancelReasonId", typeof(HiXObjectReference), appointmentCancelReasonId), new ActionParameterInfo("deleteQuestionnaireResults", typeof(bool), deleteQuestionnaireResults), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObjectWithStatus<AgendaStatus>), null);
            var workResult = _workFunc.Invoke(actionInfo);
            // The result is the status-wrapped object, where CancelAppointment further down
            // returns a bare bool. Callers switching between the two calls get a different result
            // shape.
            return (ExchangeObjectWithStatus<AgendaStatus>)workResult;
        }

        /// <summary>
        /// Sends the AddAppointment operation of IAgendaService.
        /// </summary>
        public ExchangeObject AddAppointment([HiXClassId("AGENDA_AGENDA")] HiXObjectReference agendaId, [HiXClassId("AGENDA_SUBAGEND")] HiXObjectReference subagendaId, [HiXClassId("CSZISLIB_ARTS")] HiXObjectReference requestingPhysicianId, [HiXClassId("AGENDA_AFSPCODE")] HiXObjectReference appointmentCodeId, [HiXClassId("CSZISLIB_LOCATION")] HiXObjectReference locationId, DateTime startDateTime, DateTime endDateTime, string description, string memo, ServiceViewOptions options)
        {
            // This is the widest create call, with ten entries in parameter order: agenda,
            // subagenda, requesting physician, appointment code, location, start, end,
            // description, memo and options. The proxy does not check that endDateTime follows
            // startDateTime, and it does not convert DateTime.Kind, so both times go out exactly
            // as passed. The explicit new ActionParameterInfo[] array used from here on has the
            // same type as the new[] form used earlier.
            var actionInfo = new ActionInfo("AddAppointment", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/AddAppointment", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/AddAppointmentResponse", new ActionParameterInfo[] { new ActionParameterInfo("agendaId", typeof(HiXObjectReference), agendaId), new ActionParameterInfo("subagendaId", typeof(HiXObjectReference), subagendaId), new ActionParameterInfo("requestingPhysicianId", typeof(HiXObjectReference), requestingPhysicianId), new ActionParameterInfo("appointmentCodeId", typeof(HiXObjectReference), appointmentCodeId), new ActionParameterInfo("locationId", typeof(HiXObjectReference), locationId), new ActionParameterInfo("startDateTime", typeof(DateTime), startDateTime), new ActionParameterInfo("endDateTime", typeof(DateTime), endDateTime), new ActionParameterInfo("description", typeof(string), description), new ActionParameterInfo("memo", typeof(string), memo), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObject), null);
            // The delegate is called and its result cast in one expression. This behaves the same
            // as the Invoke-then-cast steps of the first methods; a null reply is returned as
            // null.
            return (ExchangeObject)this._workFunc(actionInfo);
        }

        /// <summary>
        /// Sends the AddAppointmentForWaitingListItem operation of IAgendaService.
        /// </summary>
        public ExchangeObjectWithStatus<AgendaStatus> AddAppointmentForWaitingListItem([HiXClassId("AGENDA_COMBINAT")] HiXObjectReference waitingListItemId, [HiXClassId("AGENDA_AFSPRAAKSLOT")] HiXObjectReference slotId, ServiceViewOptions options)
        {
            // Three entries: the waiting-list item, the single slot and options. A single slot
            // reference is sent here, whereas the combi variant further down sends a collection of
            // slots.
            var actionInfo = new ActionInfo("AddAppointmentForWaitingListItem", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/AddAppointmentForWaitingListItem", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/AddAppointmentForWaitingListItemResponse", new ActionParameterInfo[] { new ActionParameterInfo("waitingListItemId", typeof(HiXObjectReference), waitingListItemId), new ActionParameterInfo("slotId", typeof(HiXObjectReference), slotId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObjectWithStatus<AgendaStatus>), null);
            // The status-wrapped result is cast by reference, so null passes through and a wrong
            // type throws.
            return (ExchangeObjectWithStatus<AgendaStatus>)this._workFunc(actionInfo);
        }

        /// <summary>
        /// Sends the AddAppointmentForWaitingListItemAndNotify operation of IAgendaService.
        /// </summary>
        public ExchangeObjectWithStatus<AgendaStatus> AddAppointmentForWaitingListItemAndNotify([HiXClassId("AGENDA_COMBINAT")] HiXObjectReference waitingListItemId, [HiXClassId("AGENDA_AFSPRAAKSLOT")] HiXObjectReference slotId, ServiceViewOptions options)
        {
            // This is the AndNotify form of the waiting-list add, with the same three entries and
            // result type.
            var actionInfo = new ActionInfo("AddAppointmentForWaitingListItemAndNotify", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/AddAppointmentForWaitingListItemAndNotify", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/AddAppointmentForWaitingListItemAndNotifyResponse", new ActionParameterInfo[] { new ActionParameterInfo("waitingListItemId", typeof(HiXObjectReference), waitingListItemId), new ActionParameterInfo("slotId", typeof(HiXObjectReference), slotId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObjectWithStatus<AgendaStatus>), null);
            // Cast as in AddAppointmentForWaitingListItem.
            return (ExchangeObjectWithStatus<AgendaStatus>)this._workFunc(actionInfo);
        }

        /// <summary>
        /// Sends the AddBlockade operation of IAgendaService.
        /// </summary>
        public ExchangeObject AddBlockade([HiXClassId("CSZISLIB_ARTS")] HiXObjectReference executerId, [HiXClassId("AGENDA_MUTATIEREDEN")] HiXObjectReference mutationReasonId, DateTime startDateTime, DateTime endDateTime, string memo, ServiceViewOptions options)
        {
            // Creating a blockade sends six entries: executer, mutation reason, start, end, memo
            // and options. Unlike the reason parameters on the modify and delete calls,
            // mutationReasonId has no AllowNull marker, yet the proxy still forwards a null value
            // unchanged, since it checks nothing. The times are not compared with each other here.
            var actionInfo = new ActionInfo("AddBlockade", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/AddBlockade", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/AddBlockadeResponse", new ActionParameterInfo[] { new ActionParameterInfo("executerId", typeof(HiXObjectReference), executerId), new ActionParameterInfo("mutationReasonId", typeof(HiXObjectReference), mutationReasonId), new ActionParameterInfo("startDateTime", typeof(DateTime), startDateTime), new ActionParameterInfo("endDateTime", typeof(DateTime), endDateTime), new ActionParameterInfo("memo", typeof(string), memo), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObject), null);
            // The result is a plain ExchangeObject, not the status-wrapped type, so the blockade
            // calls and the appointment registrations return different shapes.
            return (ExchangeObject)this._workFunc(actionInfo);
        }

        /// <summary>
        /// Sends the AddCombiAppointmentForWaitingListItem operation of IAgendaService.
        /// </summary>
        public ExchangeObjectWithStatus<AgendaStatus> AddCombiAppointmentForWaitingListItem([HiXClassId("AGENDA_COMBINAT")] HiXObjectReference waitingListItemId, [HiXClassId("AGENDA_AFSPRAAKSLOT")] HiXCollectionReference slotIds, ServiceViewOptions options)
        {
            // This is the combi form of the waiting-list add. The slot argument is a
            // HiXCollectionReference named slotIds, so several slots travel in a single entry,
            // which still makes three entries in all.
            var actionInfo = new ActionInfo("AddCombiAppointmentForWaitingListItem", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/AddCombiAppointmentForWaitingListItem", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/AddCombiAppointmentForWaitingListItemResponse", new ActionParameterInfo[] { new ActionParameterInfo("waitingListItemId", typeof(HiXObjectReference), waitingListItemId), new ActionParameterInfo("slotIds", typeof(HiXCollectionReference), slotIds), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObjectWithStatus<AgendaStatus>), null);
            // The status-wrapped result is cast exactly as in the single-slot waiting-list add.
            return (ExchangeObjectWithStatus<AgendaStatus>)this._workFunc(actionInfo);
        }

        /// <summary>
        /// Sends the AddCombiAppointmentForWaitingListItemAndNotify operation of IAgendaService.
        /// </summary>
        public ExchangeObjectWithStatus<AgendaStatus> AddCombiAppointmentForWaitingListItemAndNotify([HiXClassId("AGENDA_COMBINAT")] HiXObjectReference waitingListItemId, [HiXClassId("AGENDA_AFSPRAAKSLOT")] HiXCollectionReference slotIds, ServiceViewOptions options)
        {
            // This is the AndNotify form of the combi waiting-list add; its entries, their order
            // and the result type are identical.
            var actionInfo = new ActionInfo("AddCombiAppointmentForWaitingListItemAndNotify", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/AddCombiAppointmentForWaitingListItemAndNotify", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/AddCombiAppointmentForWaitingListItemAndNotifyResponse", new ActionParameterInfo[] { new ActionParameterInfo("waitingListItemId", typeof(HiXObjectReference), waitingListItemId), new ActionParameterInfo("slotIds", typeof(HiXCollectionReference), slotIds), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObjectWithStatus<AgendaStatus>), null);
            // A null reply is returned as null.
            return (ExchangeObjectWithStatus<AgendaStatus>)this._workFunc(actionInfo);
        }

        /// <summary>
        /// Sends the AuthorizeAppointment operation of IAgendaService.
        /// </summary>
        public ExchangeObject AuthorizeAppointment([HiXClassId("AGENDA_AFSPRAAK")] HiXObjectReference appointmentId, [HiXClassId("AGENDA_AFSPCODE")] HiXObjectReference appointmentCodeId, [HiXClassId("CSZISLIB_ARTS")] HiXObjectReference requestingPhysicianId, ServiceViewOptions options)
        {
            // Four entries: the appointment, the appointment code, the requesting physician and
            // options. The code comes before the physician here, while AddAppointment puts the
            // physician first, so entries cannot be copied between the two calls without
            // reordering.
            var actionInfo = new ActionInfo("AuthorizeAppointment", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/AuthorizeAppointment", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/AuthorizeAppointmentResponse", new ActionParameterInfo[] { new ActionParameterInfo("appointmentId", typeof(HiXObjectReference), appointmentId), new ActionParameterInfo("appointmentCodeId", typeof(HiXObjectReference), appointmentCodeId), new ActionParameterInfo("requestingPhysicianId", typeof(HiXObjectReference), requestingPhysicianId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObject), null);
            // A reference cast to ExchangeObject, under which null passes through.
            return (ExchangeObject)this._workFunc(actionInfo);
        }

        /// <summary>
        /// Sends the CanAuthorizeAppointment operation of IAgendaService.
        /// </summary>
        public bool CanAuthorizeAppointment([HiXClassId("AGENDA_AFSPRAAK")] HiXObjectReference appointmentId)
        {
            // A single-entry boolean check with false as the declared default. The cast below
            // still needs a real boxed bool from the delegate.
            var actionInfo = new ActionInfo("CanAuthorizeAppointment", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/CanAuthorizeAppointment", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/CanAuthorizeAppointmentResponse", new ActionParameterInfo[] { new ActionParameterInfo("appointmentId", typeof(HiXObjectReference), appointmentId) }, typeof(bool), false);
            // Unboxing cast: a null reply throws NullReferenceException, and a non-bool reply
            // throws InvalidCastException.
            return (bool)this._workFunc(actionInfo);
        }

        /// <summary>
        /// Sends the CanCancelAppointment operation of IAgendaService.
        /// </summary>
        public bool CanCancelAppointment([HiXClassId("AGENDA_AFSPRAAK")] HiXObjectReference appointmentId)
        {
            // This query has the same shape as CanAuthorizeAppointment, one appointment entry and
            // a bool result, differing only in the operation name and URIs.
            var actionInfo = new ActionInfo("CanCancelAppointment", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/CanCancelAppointment", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/CanCancelAppointmentResponse", new ActionParameterInfo[] { new ActionParameterInfo("appointmentId", typeof(HiXObjectReference), appointmentId) }, typeof(bool), false);
            // The reply must be a boxed bool for this cast to succeed.
            return (bool)this._workFunc(actionInfo);
        }

        /// <summary>
        /// Sends the CanEditAppointment operation of IAgendaService.
        /// </summary>
        public bool CanEditAppointment([HiXClassId("AGENDA_AFSPRAAK")] HiXObjectReference appointmentId)
        {
            // One appointment entry, typeof(bool) and false; the description matches the other
            // Can* queries apart from the name.
            var actionInfo = new ActionInfo("CanEditAppointment", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/CanEditAppointment", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/CanEditAppointmentResponse", new ActionParameterInfo[] { new ActionParameterInfo("appointmentId", typeof(HiXObjectReference), appointmentId) }, typeof(bool), false);
            // The same unboxing rule applies: the reply must be a boxed bool, or the cast throws.
            return (bool)this._workFunc(actionInfo);
        }

        /// <summary>
        /// Sends the CanTakeOnAppointment operation of IAgendaService.
        /// </summary>
        public bool CanTakeOnAppointment([HiXClassId("AGENDA_AFSPRAAK")] HiXObjectReference appointmentId)
        {
            // A single appointment entry and a bool result. TakeOnAppointment further down sends
            // the same single entry but expects no result.
            var actionInfo = new ActionInfo("CanTakeOnAppointment", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/CanTakeOnAppointment", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/CanTakeOnAppointmentResponse", new ActionParameterInfo[] { new ActionParameterInfo("appointmentId", typeof(HiXObjectReference), appointmentId) }, typeof(bool), false);
            // The reply must be a boxed bool; null makes the cast throw.
            return (bool)this._workFunc(actionInfo);
        }

        /// <summary>
        /// Sends the CancelAppointment operation of IAgendaService.
        /// </summary>
        public bool CancelAppointment([HiXClassId("AGENDA_AFSPRAAK")] HiXObjectReference appointmentId, [HiXClassId("AGENDA_MUTATIEREDEN")][HiXParameter(AllowNull = true)] HiXObjectReference appointmentCancelReasonId)
        {
            // CancelAppointment answers with a bool rather than the status-wrapped object of
            // DeleteAppointment, and it sends no options entry. Its two entries are the
            // appointment and the optional cancel reason, in that order.
            var actionInfo = new ActionInfo("CancelAppointment", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/CancelAppointment", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/CancelAppointmentResponse", new ActionParameterInfo[] { new ActionParameterInfo("appointmentId", typeof(HiXObjectReference), appointmentId), new ActionParameterInfo("appointmentCancelReasonId", typeof(HiXObjectReference), appointmentCancelReasonId) }, typeof(bool), false);
            // The reply must be a boxed bool, so a null reply throws here instead of counting as
            // false.
            return (bool)this._workFunc(actionInfo);
        }

        /// <summary>
        /// Sends the CheckinVideoConsult operation of IAgendaService.
        /// </summary>
        public ExchangeObjectWithStatus<AgendaStatus> CheckinVideoConsult([HiXClassId("AGENDA_AFSPRAAK")] HiXObjectReference appointmentId, bool present, ServiceViewOptions options)
        {
            // present is boxed as a bool entry between the appointment and options, so both true
            // and false are sent explicitly, for three entries in all.
            var actionInfo = new ActionInfo("CheckinVideoConsult", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/CheckinVideoConsult", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/CheckinVideoConsultResponse", new ActionParameterInfo[] { new ActionParameterInfo("appointmentId", typeof(HiXObjectReference), appointmentId), new ActionParameterInfo("present", typeof(bool), present), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObjectWithStatus<AgendaStatus>), null);
            // The status-wrapped result is cast by reference.
            return (ExchangeObjectWithStatus<AgendaStatus>)this._workFunc(actionInfo);
        }

        /// <summary>
        /// Sends the CreateEmptyReferralAndPost operation of IAgendaService.
        /// </summary>
        public ExchangeObject CreateEmptyReferralAndPost([HiXClassId("WEBAGEN_AGVRWVRG")] HiXObjectReference referralDefinitionId, ServiceViewOptions options)
        {
            // Two entries, the referral definition and options. The proxy creates nothing itself;
            // it only names the CreateEmptyReferralAndPost operation and hands the description to
            // the delegate.
            var actionInfo = new ActionInfo("CreateEmptyReferralAndPost", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/CreateEmptyReferralAndPost", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/CreateEmptyReferralAndPostResponse", new ActionParameterInfo[] { new ActionParameterInfo("referralDefinitionId", typeof(HiXObjectReference), referralDefinitionId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObject), null);
            // Whatever object the delegate builds comes back cast to ExchangeObject, and null is
            // allowed through.
            return (ExchangeObject)this._workFunc(actionInfo);
        }

        /// <summary>
        /// Sends the DeleteAppointmentAndNotify operation of IAgendaService.
        /// </summary>
        public ExchangeObjectWithStatus<AgendaStatus> DeleteAppointmentAndNotify([HiXClassId("AGENDA_AFSPRAAK")] HiXObjectReference appointmentId, [HiXParameter(AllowNull = true)][HiXClassId("AGENDA_MUTATIEREDEN")] HiXObjectReference appointmentCancelReasonId, bool deleteQuestionnaireResults, ServiceViewOptions options)
        {
            // This is the notify twin of DeleteAppointment, with the same four entries, including
            // the deleteQuestionnaireResults flag sent explicitly even when false.
            var actionInfo = new ActionInfo("DeleteAppointmentAndNotify", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/DeleteAppointmentAndNotify", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/DeleteAppointmentAndNotifyResponse", new ActionParameterInfo[] { new ActionParameterInfo("appointmentId", typeof(HiXObjectReference), appointmentId), new ActionParameterInfo("appointmentCancelReasonId", typeof(HiXObjectReference), appointmentCancelReasonId), new ActionParameterInfo("deleteQuestionnaireResults", typeof(bool), deleteQuestionnaireResults), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObjectWithStatus<AgendaStatus>), null);
            // Cast as in DeleteAppointment.
            return (ExchangeObjectWithStatus<AgendaStatus>)this._workFunc(actionInfo);
        }

        /// <summary>
        /// Sends the DeleteBlockade operation of IAgendaService.
        /// </summary>
        public bool DeleteBlockade([HiXClassId("AGENDA_AFSPRAAK")] HiXObjectReference appointmentId)
        {
            // Deleting a blockade identifies it through an entry named appointmentId, carrying the
            // same class id attribute as the appointment parameters elsewhere. There is one entry,
            // a bool result and a false default.
            var actionInfo = new ActionInfo("DeleteBlockade", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/DeleteBlockade", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/DeleteBlockadeResponse", new ActionParameterInfo[] { new ActionParameterInfo("appointmentId", typeof(HiXObjectReference), appointmentId) }, typeof(bool), false);
            // The reply must be a boxed bool, or the cast throws.
            return (bool)this._workFunc(actionInfo);
        }

        /// <summary>
        /// Sends the DeleteCombiAppointment operation of IAgendaService.
        /// </summary>
        public ExchangeObjectWithStatus<AgendaStatus> DeleteCombiAppointment([HiXClassId("AGENDA_COMBINAT")] HiXObjectReference combiAppointmentId, [HiXParameter(AllowNull = true)][HiXClassId("AGENDA_MUTATIEREDEN")] HiXObjectReference appointmentCancelReasonId, bool deleteQuestionnaireResults, ServiceViewOptions options)
        {
            // The combi delete mirrors the four entries of DeleteAppointment, but the first entry
            // is named combiAppointmentId. The delegate therefore distinguishes the two calls both
            // by operation name and by that entry name.
            var actionInfo = new ActionInfo("DeleteCombiAppointment", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/DeleteCombiAppointment", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/DeleteCombiAppointmentResponse", new ActionParameterInfo[] { new ActionParameterInfo("combiAppointmentId", typeof(HiXObjectReference), combiAppointmentId), new ActionParameterInfo("appointmentCancelReasonId", typeof(HiXObjectReference), appointmentCancelReasonId), new ActionParameterInfo("deleteQuestionnaireResults", typeof(bool), deleteQuestionnaireResults), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObjectWithStatus<AgendaStatus>), null);
            // The status-wrapped result is cast by reference, so a null reply is returned as null.
            return (ExchangeObjectWithStatus<AgendaStatus>)this._workFunc(actionInfo);
        }

        /// <summary>
        /// Sends the DeleteCombiAppointmentAndNotify operation of IAgendaService.
        /// </summary>
        public ExchangeObjectWithStatus<AgendaStatus> DeleteCombiAppointmentAndNotify([HiXClassId("AGENDA_COMBINAT")] HiXObjectReference combiAppointmentId, [HiXParameter(AllowNull = true)][HiXClassId("AGENDA_MUTATIEREDEN")] HiXObjectReference appointmentCancelReasonId, bool deleteQuestionnaireResults, ServiceViewOptions options)
        {
            // This is the AndNotify form of the combi delete, with four entries in the same order
            // as DeleteCombiAppointment.
            var actionInfo = new ActionInfo("DeleteCombiAppointmentAndNotify", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/DeleteCombiAppointmentAndNotify", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/DeleteCombiAppointmentAndNotifyResponse", new ActionParameterInfo[] { new ActionParameterInfo("combiAppointmentId", typeof(HiXObjectReference), combiAppointmentId), new ActionParameterInfo("appointmentCancelReasonId", typeof(HiXObjectReference), appointmentCancelReasonId), new ActionParameterInfo("deleteQuestionnaireResults", typeof(bool), deleteQuestionnaireResults), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObjectWithStatus<AgendaStatus>), null);
            // Cast as in DeleteCombiAppointment.
            return (ExchangeObjectWithStatus<AgendaStatus>)this._workFunc(actionInfo);
        }

        /// <summary>
        /// Sends the EditBlockade operation of IAgendaService.
        /// </summary>
        public bool EditBlockade([HiXClassId("AGENDA_AFSPRAAK")] HiXObjectReference appointmentId, [HiXClassId("AGENDA_MUTATIEREDEN")] HiXObjectReference mutationReasonId, DateTime startDateTime, DateTime endDateTime, string memo)
        {
            // Editing a blockade sends five entries and no options entry, and expects a bool,
            // while AddBlockade sends six entries and expects an ExchangeObject. Code moving from
            // one call to the other must adjust both the arguments and the handling of the result.
            var actionInfo = new ActionInfo("EditBlockade", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/EditBlockade", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/EditBlockadeResponse", new ActionParameterInfo[] { new ActionParameterInfo("appointmentId", typeof(HiXObjectReference), appointmentId), new ActionParameterInfo("mutationReasonId", typeof(HiXObjectReference), mutationReasonId), new ActionParameterInfo("startDateTime", typeof(DateTime), startDateTime), new ActionParameterInfo("endDateTime", typeof(DateTime), endDateTime), new ActionParameterInfo("memo", typeof(string), memo) }, typeof(bool), false);
            // The reply must be a boxed bool; null or another type makes this cast throw.
            return (bool)this._workFunc(actionInfo);
        }

        /// <summary>
        /// Sends the GetAppointmentCodeLookupFromAppointment operation of IAgendaService.
        /// </summary>
        public ExchangeCollection GetAppointmentCodeLookupFromAppointment([HiXClassId("AGENDA_AFSPRAAK")] HiXObjectReference appointmentId, ServiceQueryOptions options)
        {
            // The lookup calls take ServiceQueryOptions instead of ServiceViewOptions, and the
            // options entry records that declared type, so the delegate can tell which kind it
            // received. There are two entries, the appointment and options.
            var actionInfo = new ActionInfo("GetAppointmentCodeLookupFromAppointment", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetAppointmentCodeLookupFromAppointment", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetAppointmentCodeLookupFromAppointmentResponse", new ActionParameterInfo[] { new ActionParameterInfo("appointmentId", typeof(HiXObjectReference), appointmentId), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeCollection), null);
            // Collection results declare ExchangeCollection with a null default. A null reply
            // comes back as null, not as an empty collection.
            return (ExchangeCollection)this._workFunc(actionInfo);
        }

        /// <summary>
        /// Sends the GetAppointmentCodesForAgenda operation of IAgendaService.
        /// </summary>
        public ExchangeCollection GetAppointmentCodesForAgenda([HiXClassId("AGENDA_AGENDA")] HiXObjectReference agendaId, ServiceQueryOptions options)
        {
            // Two entries, the agenda reference and query options.
            var actionInfo = new ActionInfo("GetAppointmentCodesForAgenda", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetAppointmentCodesForAgenda", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetAppointmentCodesForAgendaResponse", new ActionParameterInfo[] { new ActionParameterInfo("agendaId", typeof(HiXObjectReference), agendaId), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeCollection), null);
            // A null reply is returned as null, so callers that iterate the result need their own
            // empty check.
            return (ExchangeCollection)this._workFunc(actionInfo);
        }

        /// <summary>
        /// Sends the GetAppointmentCodesForSubagenda operation of IAgendaService.
        /// </summary>
        public ExchangeCollection GetAppointmentCodesForSubagenda([HiXClassId("AGENDA_SUBAGEND")] HiXObjectReference subagendaId, ServiceQueryOptions options)
        {
            // This has the same shape as GetAppointmentCodesForAgenda but keys on a subagenda
            // reference, under the name subagendaId.
            var actionInfo = new ActionInfo("GetAppointmentCodesForSubagenda", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetAppointmentCodesForSubagenda", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetAppointmentCodesForSubagendaResponse", new ActionParameterInfo[] { new ActionParameterInfo("subagendaId", typeof(HiXObjectReference), subagendaId), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeCollection), null);
            // A reference cast to ExchangeCollection.
            return (ExchangeCollection)this._workFunc(actionInfo);
        }

        /// <summary>
        /// Sends the GetAppointmentMutationReasonsOfTypeForAgenda operation of IAgendaService.
        /// </summary>
        public ExchangeCollection GetAppointmentMutationReasonsOfTypeForAgenda([HiXClassId("AGENDA_AGENDA")] HiXObjectReference agendaId, AppointmentMutationReasonType filterType, ServiceQueryOptions options)
        {
            // filterType is an AppointmentMutationReasonType value placed between the agenda and
            // options, for three entries, and the proxy forwards it without checking its value.
            var actionInfo = new ActionInfo("GetAppointmentMutationReasonsOfTypeForAgenda", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetAppointmentMutationReasonsOfTypeForAgenda", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetAppointmentMutationReasonsOfTypeForAgendaResponse", new ActionParameterInfo[] { new ActionParameterInfo("agendaId", typeof(HiXObjectReference), agendaId), new ActionParameterInfo("filterType", typeof(AppointmentMutationReasonType), filterType), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeCollection), null);
            // Collection cast, under which null passes through.
            return (ExchangeCollection)this._workFunc(actionInfo);
        }

        /// <summary>
        /// Sends the GetAppointmentMutationReasonsOfTypeForExecuter operation of IAgendaService.
        /// </summary>
        public ExchangeCollection GetAppointmentMutationReasonsOfTypeForExecuter(AppointmentMutationReasonType filterType, ServiceQueryOptions options)
        {
            // The description names no executer; it holds only filterType and options, so the
            // delegate receives exactly two entries.
            var actionInfo = new ActionInfo("GetAppointmentMutationReasonsOfTypeForExecuter", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetAppointmentMutationReasonsOfTypeForExecuter", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetAppointmentMutationReasonsOfTypeForExecuterResponse", new ActionParameterInfo[] { new ActionParameterInfo("filterType", typeof(AppointmentMutationReasonType), filterType), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeCollection), null);
            // Collection cast, as in the agenda variant above.
            return (ExchangeCollection)this._workFunc(actionInfo);
        }

        /// <summary>
        /// Sends the GetConsultationSlots operation of IAgendaService.
        /// </summary>
        public ExchangeCollection GetConsultationSlots([HiXClassId("AGENDA_SUBAGEND")] HiXObjectReference subAgendaId, DateTime date, bool showAppointments, bool showFreeSpaces, bool splitBlockade, ServiceQueryOptions options)
        {
            // Six entries: subagenda, date, then the flags showAppointments, showFreeSpaces and
            // splitBlockade in that order, then options. The flags are positional bools, so a call
            // with (id, d, true, false, true, o) sends showAppointments = true, showFreeSpaces =
            // false and splitBlockade = true. Swapped flags at a call site would compile silently.
            var actionInfo = new ActionInfo("GetConsultationSlots", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetConsultationSlots", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetConsultationSlotsResponse", new ActionParameterInfo[] { new ActionParameterInfo("subAgendaId", typeof(HiXObjectReference), subAgendaId), new ActionParameterInfo("date", typeof(DateTime), date), new ActionParameterInfo("showAppointments", typeof(bool), showAppointments), new ActionParameterInfo("showFreeSpaces", typeof(bool), showFreeSpaces), new ActionParameterInfo("splitBlockade", typeof(bool), splitBlockade), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeCollection), null);
            // Collection cast, under which a null reply stays null.
            return (ExchangeCollection)this._workFunc(actionInfo);
        }

        /// <summary>
        /// Sends the GetConsultationSlotsWithoutChildAppointments operation of IAgendaService.
        /// </summary>
        public ExchangeCollection GetConsultationSlotsWithoutChildAppointments([HiXClassId("AGENDA_SUBAGEND")] HiXObjectReference subAgendaId, DateTime date, ServiceQueryOptions options)
        {
            // Only three entries (subagenda, date and options); this variant sends no display
            // flags.
            var actionInfo = new ActionInfo("GetConsultationSlotsWithoutChildAppointments", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetConsultationSlotsWithoutChildAppointments", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetConsultationSlotsWithoutChildAppointmentsResponse", new ActionParameterInfo[] { new ActionParameterInfo("subAgendaId", typeof(HiXObjectReference), subAgendaId), new ActionParameterInfo("date", typeof(DateTime), date), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeCollection), null);
            // Collection cast, as in GetConsultationSlots.
            return (ExchangeCollection)this._workFunc(actionInfo);
        }

        /// <summary>
        /// Sends the GetDBCLookupFromAppointment operation of IAgendaService.
        /// </summary>
        public ExchangeCollection GetDBCLookupFromAppointment([HiXClassId("AGENDA_AFSPRAAK")] HiXObjectReference appointmentId, ServiceQueryOptions options)
        {
            // Two entries, the appointment and query options, with the same shape as the other
            // lookups that start from an appointment.
            var actionInfo = new ActionInfo("GetDBCLookupFromAppointment", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetDBCLookupFromAppointment", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetDBCLookupFromAppointmentResponse", new ActionParameterInfo[] { new ActionParameterInfo("appointmentId", typeof(HiXObjectReference), appointmentId), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeCollection), null);
            // A null reply is returned as null.
            return (ExchangeCollection)this._workFunc(actionInfo);
        }

        /// <summary>
        /// Sends the GetFirstAppointmentStartDateTime operation of IAgendaService.
        /// </summary>
        public DateTime GetFirstAppointmentStartDateTime([HiXClassId("AGENDA_AFSPRAAK")] HiXObjectReference appointmentId)
        {
            // A DateTime query, whose expected type is typeof(DateTime) and whose default is
            // default(DateTime), that is DateTime.MinValue. There is one appointment entry.
            var actionInfo = new ActionInfo("GetFirstAppointmentStartDateTime", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetFirstAppointmentStartDateTime", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetFirstAppointmentStartDateTimeResponse", new ActionParameterInfo[] { new ActionParameterInfo("appointmentId", typeof(HiXObjectReference), appointmentId) }, typeof(DateTime), default(DateTime));
            // Unboxing cast: the delegate must return a boxed DateTime. A null reply throws
            // NullReferenceException rather than producing DateTime.MinValue.
            return (DateTime)this._workFunc(actionInfo);
        }

        /// <summary>
        /// Sends the GetFreeTimeSlotsForSubagenda operation of IAgendaService.
        /// </summary>
        public ExchangeCollection GetFreeTimeSlotsForSubagenda([HiXClassId("AGENDA_SUBAGEND")] HiXCollectionReference subagendaIds, [HiXClassId("AGENDA_AFSPCODE")][HiXParameter(AllowNull = true)] HiXObjectReference appointmentCodeId, [HiXClassId("CSZISLIB_LOCATION")][HiXParameter(AllowNull = true)] HiXObjectReference locationId, DateTime searchDateStart, DateTime searchDateEnd, ServiceQueryOptions options)
        {
            // Six entries: a collection of subagendas, then the appointment code and location as
            // single references that may be null, then the search start, search end and options.
            // The proxy does not compare searchDateStart with searchDateEnd.
            var actionInfo = new ActionInfo("GetFreeTimeSlotsForSubagenda", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetFreeTimeSlotsForSubagenda", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetFreeTimeSlotsForSubagendaResponse", new ActionParameterInfo[] { new ActionParameterInfo("subagendaIds", typeof(HiXCollectionReference), subagendaIds), new ActionParameterInfo("appointmentCodeId", typeof(HiXObjectReference), appointmentCodeId), new ActionParameterInfo("locationId", typeof(HiXObjectReference), locationId), new ActionParameterInfo("searchDateStart", typeof(DateTime), searchDateStart), new ActionParameterInfo("searchDateEnd", typeof(DateTime), searchDateEnd), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeCollection), null);
            // Collection cast.
            return (ExchangeCollection)this._workFunc(actionInfo);
        }

        /// <summary>
        /// Sends the GetHomecareActivitiesForExecuterAndDate operation of IAgendaService.
        /// </summary>
        public ExchangeCollection GetHomecareActivitiesForExecuterAndDate([HiXClassId("CSZISLIB_ARTS")] HiXObjectReference physicianId, DateTime date, ServiceQueryOptions options)
        {
            // The executer is passed under the name physicianId with the physician class id. There
            // are three entries, the physician, the date and options, and the date is sent exactly
            // as given, time part included.
            var actionInfo = new ActionInfo("GetHomecareActivitiesForExecuterAndDate", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetHomecareActivitiesForExecuterAndDate", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetHomecareActivitiesForExecuterAndDateResponse", new ActionParameterInfo[] { new ActionParameterInfo("physicianId", typeof(HiXObjectReference), physicianId), new ActionParameterInfo("date", typeof(DateTime), date), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeCollection), null);
            // A null reply is returned as null.
            return (ExchangeCollection)this._workFunc(actionInfo);
        }

        /// <summary>
        /// Sends the GetHomecareActivitiesOverviewsForAgendaAndDate operation of IAgendaService.
        /// </summary>
        public ExchangeCollection GetHomecareActivitiesOverviewsForAgendaAndDate([HiXClassId("AGENDA_AGENDA")] HiXObjectReference agendaId, DateTime date, ServiceQueryOptions options)
        {
            // Three entries, the agenda, the date and query options, with the same shape as the
            // executer variant but keyed on an agenda.
            var actionInfo = new ActionInfo("GetHomecareActivitiesOverviewsForAgendaAndDate", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetHomecareActivitiesOverviewsForAgendaAndDate", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetHomecareActivitiesOverviewsForAgendaAndDateResponse", new ActionParameterInfo[] { new ActionParameterInfo("agendaId", typeof(HiXObjectReference), agendaId), new ActionParameterInfo("date", typeof(DateTime), date), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeCollection), null);
            // Collection cast, under which null passes through.
            return (ExchangeCollection)this._workFunc(actionInfo);
        }

        /// <summary>
        /// Sends the GetHomecareActivityDetailsForExecutorAndDateRange operation of IAgendaService.
        /// </summary>
        public ExchangeCollection GetHomecareActivityDetailsForExecutorAndDateRange([HiXClassId("CSZISLIB_ARTS")] HiXObjectReference physicianId, DateTime startDate, DateTime endDate, ServiceViewOptions options)
        {
            // This call takes ServiceViewOptions although it returns a collection, unlike the
            // neighbouring homecare queries that take ServiceQueryOptions. The options entry
            // records ServiceViewOptions accordingly, after the physician, start date and end
            // date.
            var actionInfo = new ActionInfo("GetHomecareActivityDetailsForExecutorAndDateRange", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetHomecareActivityDetailsForExecutorAndDateRange", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetHomecareActivityDetailsForExecutorAndDateRangeResponse", new ActionParameterInfo[] { new ActionParameterInfo("physicianId", typeof(HiXObjectReference), physicianId), new ActionParameterInfo("startDate", typeof(DateTime), startDate), new ActionParameterInfo("endDate", typeof(DateTime), endDate), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeCollection), null);
            // Collection cast.
            return (ExchangeCollection)this._workFunc(actionInfo);
        }

        /// <summary>
        /// Sends the GetLocationsForSubagenda operation of IAgendaService.
        /// </summary>
        public ExchangeCollection GetLocationsForSubagenda([HiXClassId("AGENDA_SUBAGEND")] HiXObjectReference subagendaId, ServiceQueryOptions options)
        {
            // Two entries, the subagenda and query options.
            var actionInfo = new ActionInfo("GetLocationsForSubagenda", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetLocationsForSubagenda", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetLocationsForSubagendaResponse", new ActionParameterInfo[] { new ActionParameterInfo("subagendaId", typeof(HiXObjectReference), subagendaId), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeCollection), null);
            // A null reply is returned as null.
            return (ExchangeCollection)this._workFunc(actionInfo);
        }

        /// <summary>
        /// Sends the GetMyAppointmentHistoryAgendas operation of IAgendaService.
        /// </summary>
        public ExchangeCollection GetMyAppointmentHistoryAgendas(ServiceQueryOptions options)
        {
            // Only the options entry is sent; the description carries no user reference of any
            // kind, just the operation name.
            var actionInfo = new ActionInfo("GetMyAppointmentHistoryAgendas", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetMyAppointmentHistoryAgendas", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetMyAppointmentHistoryAgendasResponse", new ActionParameterInfo[] { new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeCollection), null);
            // Collection cast.
            return (ExchangeCollection)this._workFunc(actionInfo);
        }

        /// <summary>
        /// Sends the GetMyConsultationSlotsForDate operation of IAgendaService.
        /// </summary>
        public ExchangeCollection GetMyConsultationSlotsForDate(DateTime date, bool showAppointments, bool showFreeSpaces, bool splitBlockade, ServiceQueryOptions options)
        {
            // Same flag order as GetConsultationSlots but with no subagenda entry: date,
            // showAppointments, showFreeSpaces, splitBlockade and options, five entries in all.
            var actionInfo = new ActionInfo("GetMyConsultationSlotsForDate", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetMyConsultationSlotsForDate", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetMyConsultationSlotsForDateResponse", new ActionParameterInfo[] { new ActionParameterInfo("date", typeof(DateTime), date), new ActionParameterInfo("showAppointments", typeof(bool), showAppointments), new ActionParameterInfo("showFreeSpaces", typeof(bool), showFreeSpaces), new ActionParameterInfo("splitBlockade", typeof(bool), splitBlockade), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeCollection), null);
            // Collection cast, under which null passes through.
            return (ExchangeCollection)this._workFunc(actionInfo);
        }

        /// <summary>
        /// Sends the GetMyHomecareActivitiesForDate operation of IAgendaService.
        /// </summary>
        public ExchangeCollection GetMyHomecareActivitiesForDate(DateTime date, ServiceQueryOptions options)
        {
            // Two entries, the date and query options.
            var actionInfo = new ActionInfo("GetMyHomecareActivitiesForDate", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetMyHomecareActivitiesForDate", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetMyHomecareActivitiesForDateResponse", new ActionParameterInfo[] { new ActionParameterInfo("date", typeof(DateTime), date), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeCollection), null);
            // Collection cast.
            return (ExchangeCollection)this._workFunc(actionInfo);
        }

        /// <summary>
        /// Sends the GetMyHomecareActivitiesOverviewsForRange operation of IAgendaService.
        /// </summary>
        public ExchangeCollection GetMyHomecareActivitiesOverviewsForRange(DateTime startDate, DateTime endDate, ServiceQueryOptions options)
        {
            // Three entries, start date, end date and options; the proxy does not check that the
            // range is ordered.
            var actionInfo = new ActionInfo("GetMyHomecareActivitiesOverviewsForRange", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetMyHomecareActivitiesOverviewsForRange", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetMyHomecareActivitiesOverviewsForRangeResponse", new ActionParameterInfo[] { new ActionParameterInfo("startDate", typeof(DateTime), startDate), new ActionParameterInfo("endDate", typeof(DateTime), endDate), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeCollection), null);
            // A null reply is returned as null.
            return (ExchangeCollection)this._workFunc(actionInfo);
        }

        /// <summary>
        /// Sends the GetMyHomecareActivityDetailsForDateRange operation of IAgendaService.
        /// </summary>
        public ExchangeCollection GetMyHomecareActivityDetailsForDateRange(DateTime startDate, DateTime endDate, ServiceViewOptions options)
        {
            // Uses ServiceViewOptions, like the executor-and-date-range variant, with the start
            // date and end date ahead of it.
            var actionInfo = new ActionInfo("GetMyHomecareActivityDetailsForDateRange", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetMyHomecareActivityDetailsForDateRange", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetMyHomecareActivityDetailsForDateRangeResponse", new ActionParameterInfo[] { new ActionParameterInfo("startDate", typeof(DateTime), startDate), new ActionParameterInfo("endDate", typeof(DateTime), endDate), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeCollection), null);
            // Collection cast.
            return (ExchangeCollection)this._workFunc(actionInfo);
        }

        /// <summary>
        /// Sends the GetMyHomecareAppointmentsForDateTimeRange operation of IAgendaService.
        /// </summary>
        public ExchangeCollection GetMyHomecareAppointmentsForDateTimeRange(DateTime startDateTime, DateTime endDateTime, ServiceQueryOptions options)
        {
            // The start and end are full DateTime values sent as passed, ahead of the query
            // options; there are three entries.
            var actionInfo = new ActionInfo("GetMyHomecareAppointmentsForDateTimeRange", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetMyHomecareAppointmentsForDateTimeRange", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetMyHomecareAppointmentsForDateTimeRangeResponse", new ActionParameterInfo[] { new ActionParameterInfo("startDateTime", typeof(DateTime), startDateTime), new ActionParameterInfo("endDateTime", typeof(DateTime), endDateTime), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeCollection), null);
            // Collection cast, under which null passes through.
            return (ExchangeCollection)this._workFunc(actionInfo);
        }

        /// <summary>
        /// Sends the GetNextDateWithConsulationSlots operation of IAgendaService.
        /// </summary>
        public DateTime GetNextDateWithConsulationSlots([HiXClassId("AGENDA_SUBAGEND")] HiXObjectReference subAgendaId, DateTime currentDate, bool showAppointments, bool showFreeSpaces)
        {
            // Four entries and no options. The two bools travel in the order showAppointments,
            // then showFreeSpaces, after the subagenda and currentDate.
            var actionInfo = new ActionInfo("GetNextDateWithConsulationSlots", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetNextDateWithConsulationSlots", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetNextDateWithConsulationSlotsResponse", new ActionParameterInfo[] { new ActionParameterInfo("subAgendaId", typeof(HiXObjectReference), subAgendaId), new ActionParameterInfo("currentDate", typeof(DateTime), currentDate), new ActionParameterInfo("showAppointments", typeof(bool), showAppointments), new ActionParameterInfo("showFreeSpaces", typeof(bool), showFreeSpaces) }, typeof(DateTime), default(DateTime));
            // The reply must be a boxed DateTime; a null reply throws instead of yielding
            // DateTime.MinValue.
            return (DateTime)this._workFunc(actionInfo);
        }

        /// <summary>
        /// Sends the GetNextDateWithConsulationSlotsForAgenda operation of IAgendaService.
        /// </summary>
        public DateTime GetNextDateWithConsulationSlotsForAgenda([HiXClassId("AGENDA_AGENDA")] HiXObjectReference agendaId, DateTime fromDate, SearchArgument searchArgument)
        {
            // searchArgument is packed with its declared SearchArgument type as the third entry,
            // after the agenda and fromDate.
            var actionInfo = new ActionInfo("GetNextDateWithConsulationSlotsForAgenda", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetNextDateWithConsulationSlotsForAgenda", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetNextDateWithConsulationSlotsForAgendaResponse", new ActionParameterInfo[] { new ActionParameterInfo("agendaId", typeof(HiXObjectReference), agendaId), new ActionParameterInfo("fromDate", typeof(DateTime), fromDate), new ActionParameterInfo("searchArgument", typeof(SearchArgument), searchArgument) }, typeof(DateTime), default(DateTime));
            // This is the same DateTime unboxing rule as the subagenda variant.
            return (DateTime)this._workFunc(actionInfo);
        }

        /// <summary>
        /// Sends the GetPatientAppointmentsForAgendas operation of IAgendaService.
        /// </summary>
        public ExchangeCollection GetPatientAppointmentsForAgendas([HiXClassId("AGENDA_AGENDA")][HiXParameter(AllowNull = true)] HiXCollectionReference agendaIds, bool showFutureAppointments, bool showHistoricalAppointments, ServiceQueryOptions options)
        {
            // agendaIds may be null according to its attribute. The two flags follow it,
            // showFutureAppointments before showHistoricalAppointments, and then options.
            var actionInfo = new ActionInfo("GetPatientAppointmentsForAgendas", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetPatientAppointmentsForAgendas", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetPatientAppointmentsForAgendasResponse", new ActionParameterInfo[] { new ActionParameterInfo("agendaIds", typeof(HiXCollectionReference), agendaIds), new ActionParameterInfo("showFutureAppointments", typeof(bool), showFutureAppointments), new ActionParameterInfo("showHistoricalAppointments", typeof(bool), showHistoricalAppointments), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeCollection), null);
            // Collection cast.
            return (ExchangeCollection)this._workFunc(actionInfo);
        }

        /// <summary>
        /// Sends the GetPatientAppointmentsForAuthorization operation of IAgendaService.
        /// </summary>
        public ExchangeCollection GetPatientAppointmentsForAuthorization([HiXClassId("AGENDA_AFSPRAAK")] HiXObjectReference appointmentId, ServiceQueryOptions options)
        {
            // Two entries, the appointment and query options.
            var actionInfo = new ActionInfo("GetPatientAppointmentsForAuthorization", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetPatientAppointmentsForAuthorization", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetPatientAppointmentsForAuthorizationResponse", new ActionParameterInfo[] { new ActionParameterInfo("appointmentId", typeof(HiXObjectReference), appointmentId), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeCollection), null);
            // A null reply is returned as null.
            return (ExchangeCollection)this._workFunc(actionInfo);
        }

        /// <summary>
        /// Sends the GetPatientWaitingListAppointmentsForAgendas operation of IAgendaService.
        /// </summary>
        public ExchangeCollection GetPatientWaitingListAppointmentsForAgendas([HiXClassId("AGENDA_AGENDA")][HiXParameter(AllowNull = true)] HiXCollectionReference agendaIds, ServiceQueryOptions options)
        {
            // Two entries, the agenda collection (which may be null) and options; there are no
            // future or history flags here.
            var actionInfo = new ActionInfo("GetPatientWaitingListAppointmentsForAgendas", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetPatientWaitingListAppointmentsForAgendas", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetPatientWaitingListAppointmentsForAgendasResponse", new ActionParameterInfo[] { new ActionParameterInfo("agendaIds", typeof(HiXCollectionReference), agendaIds), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeCollection), null);
            // Collection cast.
            return (ExchangeCollection)this._workFunc(actionInfo);
        }

        /// <summary>
        /// Sends the GetPlanDefinitionFromWorkflow operation of IAgendaService.
        /// </summary>
        public ExchangeObject GetPlanDefinitionFromWorkflow([HiXClassId("ORDERCOM_ORDER")] HiXObjectReference workflowId, ServiceViewOptions options)
        {
            // Two entries, the workflow reference and view options, and the expected type is a
            // single ExchangeObject.
            var actionInfo = new ActionInfo("GetPlanDefinitionFromWorkflow", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetPlanDefinitionFromWorkflow", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetPlanDefinitionFromWorkflowResponse", new ActionParameterInfo[] { new ActionParameterInfo("workflowId", typeof(HiXObjectReference), workflowId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObject), null);
            // A reference cast, under which null passes through.
            return (ExchangeObject)this._workFunc(actionInfo);
        }

        /// <summary>
        /// Sends the GetPreviousDateWithConsulationSlots operation of IAgendaService.
        /// </summary>
        public DateTime GetPreviousDateWithConsulationSlots([HiXClassId("AGENDA_SUBAGEND")] HiXObjectReference subAgendaId, DateTime currentDate, bool showAppointments, bool showFreeSpaces)
        {
            // This mirrors GetNextDateWithConsulationSlots with only the operation name and URIs
            // changed; the entry order and the DateTime default are identical.
            var actionInfo = new ActionInfo("GetPreviousDateWithConsulationSlots", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetPreviousDateWithConsulationSlots", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetPreviousDateWithConsulationSlotsResponse", new ActionParameterInfo[] { new ActionParameterInfo("subAgendaId", typeof(HiXObjectReference), subAgendaId), new ActionParameterInfo("currentDate", typeof(DateTime), currentDate), new ActionParameterInfo("showAppointments", typeof(bool), showAppointments), new ActionParameterInfo("showFreeSpaces", typeof(bool), showFreeSpaces) }, typeof(DateTime), default(DateTime));
            // The reply must be a boxed DateTime, or the cast throws.
            return (DateTime)this._workFunc(actionInfo);
        }

        /// <summary>
        /// Sends the GetPreviousDateWithConsulationSlotsForAgenda operation of IAgendaService.
        /// </summary>
        public DateTime GetPreviousDateWithConsulationSlotsForAgenda([HiXClassId("AGENDA_AGENDA")] HiXObjectReference agendaId, DateTime fromDate, SearchArgument searchArgument)
        {
            // This mirrors GetNextDateWithConsulationSlotsForAgenda: the agenda, fromDate and
            // searchArgument in the same order.
            var actionInfo = new ActionInfo("GetPreviousDateWithConsulationSlotsForAgenda", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetPreviousDateWithConsulationSlotsForAgenda", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetPreviousDateWithConsulationSlotsForAgendaResponse", new ActionParameterInfo[] { new ActionParameterInfo("agendaId", typeof(HiXObjectReference), agendaId), new ActionParameterInfo("fromDate", typeof(DateTime), fromDate), new ActionParameterInfo("searchArgument", typeof(SearchArgument), searchArgument) }, typeof(DateTime), default(DateTime));
            // The same DateTime unboxing rule applies.
            return (DateTime)this._workFunc(actionInfo);
        }

        /// <summary>
        /// Sends the GetReferral operation of IAgendaService.
        /// </summary>
        public ExchangeObject GetReferral([HiXClassId("WEBAGEN_VERWIJS")] HiXObjectReference referralId, ServiceViewOptions options)
        {
            // Two entries, the referral and view options.
            var actionInfo = new ActionInfo("GetReferral", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetReferral", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetReferralResponse", new ActionParameterInfo[] { new ActionParameterInfo("referralId", typeof(HiXObjectReference), referralId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObject), null);
            // A null reply is returned as null.
            return (ExchangeObject)this._workFunc(actionInfo);
        }

        /// <summary>
        /// Sends the GetReferralCategoriesForCaregiver operation of IAgendaService.
        /// </summary>
        public ExchangeCollection GetReferralCategoriesForCaregiver(bool? plannable, ServiceQueryOptions options)
        {
            // plannable is a bool?. Boxing a null bool? gives a null object, while true or false
            // box as a plain bool, so the delegate sees null, true or false in an entry declared
            // as typeof(bool?).
            var actionInfo = new ActionInfo("GetReferralCategoriesForCaregiver", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetReferralCategoriesForCaregiver", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetReferralCategoriesForCaregiverResponse", new ActionParameterInfo[] { new ActionParameterInfo("plannable", typeof(bool?), plannable), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeCollection), null);
            // Collection cast.
            return (ExchangeCollection)this._workFunc(actionInfo);
        }

        /// <summary>
        /// Sends the GetReferralCategoriesForPatient operation of IAgendaService.
        /// </summary>
        public ExchangeCollection GetReferralCategoriesForPatient(bool? plannable, ServiceQueryOptions options)
        {
            // This is the patient counterpart with the same two entries; plannable is boxed under
            // the same bool? rules.
            var actionInfo = new ActionInfo("GetReferralCategoriesForPatient", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetReferralCategoriesForPatient", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetReferralCategoriesForPatientResponse", new ActionParameterInfo[] { new ActionParameterInfo("plannable", typeof(bool?), plannable), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeCollection), null);
            // Collection cast, under which null passes through.
            return (ExchangeCollection)this._workFunc(actionInfo);
        }

        /// <summary>
        /// Sends the GetRequestingPhysicianLookupFromAppointment operation of IAgendaService.
        /// </summary>
        public ExchangeCollection GetRequestingPhysicianLookupFromAppointment([HiXClassId("AGENDA_AFSPRAAK")] HiXObjectReference appointmentId, ServiceQueryOptions options)
        {
            // Two entries, the appointment and query options.
            var actionInfo = new ActionInfo("GetRequestingPhysicianLookupFromAppointment", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetRequestingPhysicianLookupFromAppointment", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetRequestingPhysicianLookupFromAppointmentResponse", new ActionParameterInfo[] { new ActionParameterInfo("appointmentId", typeof(HiXObjectReference), appointmentId), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeCollection), null);
            // Collection cast.
            return (ExchangeCollection)this._workFunc(actionInfo);
        }

        /// <summary>
        /// Sends the GetResourcesForAuthorization operation of IAgendaService.
        /// </summary>
        public ExchangeCollection GetResourcesForAuthorization([HiXClassId("AGENDA_AFSPRAAK")] HiXObjectReference appointmentId, ServiceQueryOptions options)
        {
            // Two entries, the appointment and query options, matching
            // GetPatientAppointmentsForAuthorization in shape.
            var actionInfo = new ActionInfo("GetResourcesForAuthorization", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetResourcesForAuthorization", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetResourcesForAuthorizationResponse", new ActionParameterInfo[] { new ActionParameterInfo("appointmentId", typeof(HiXObjectReference), appointmentId), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeCollection), null);
            // A null reply is returned as null.
            return (ExchangeCollection)this._workFunc(actionInfo);
        }

        /// <summary>
        /// Sends the GetSlotCollection operation of IAgendaService.
        /// </summary>
        public ExchangeCollection GetSlotCollection([HiXClassId("AGENDA_AFSPRAAKSLOT")] HiXCollectionReference slotIds, ServiceViewOptions options)
        {
            // slotIds is a collection sent in a single entry, followed by view options.
            var actionInfo = new ActionInfo("GetSlotCollection", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetSlotCollection", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetSlotCollectionResponse", new ActionParameterInfo[] { new ActionParameterInfo("slotIds", typeof(HiXCollectionReference), slotIds), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeCollection), null);
            // Collection cast.
            return (ExchangeCollection)this._workFunc(actionInfo);
        }

        /// <summary>
        /// Sends the IsAppointmentCancelReasonRequired operation of IAgendaService.
        /// </summary>
        public bool IsAppointmentCancelReasonRequired([HiXClassId("AGENDA_AFSPRAAK")] HiXObjectReference appointmentId)
        {
            // One appointment entry, with typeof(bool) and false.
            var actionInfo = new ActionInfo("IsAppointmentCancelReasonRequired", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/IsAppointmentCancelReasonRequired", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/IsAppointmentCancelReasonRequiredResponse", new ActionParameterInfo[] { new ActionParameterInfo("appointmentId", typeof(HiXObjectReference), appointmentId) }, typeof(bool), false);
            // The reply must be a boxed bool; a null reply throws.
            return (bool)this._workFunc(actionInfo);
        }

        /// <summary>
        /// Sends the IsAppointmentModificationReasonRequired operation of IAgendaService.
        /// </summary>
        public bool IsAppointmentModificationReasonRequired([HiXClassId("AGENDA_AFSPRAAK")] HiXObjectReference appointmentId)
        {
            // This has the same shape as IsAppointmentCancelReasonRequired and differs only in the
            // operation name and URIs.
            var actionInfo = new ActionInfo("IsAppointmentModificationReasonRequired", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/IsAppointmentModificationReasonRequired", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/IsAppointmentModificationReasonRequiredResponse", new ActionParameterInfo[] { new ActionParameterInfo("appointmentId", typeof(HiXObjectReference), appointmentId) }, typeof(bool), false);
            // Unboxing cast to bool.
            return (bool)this._workFunc(actionInfo);
        }

        /// <summary>
        /// Sends the IsCancelAppointmentAllowed operation of IAgendaService.
        /// </summary>
        public bool IsCancelAppointmentAllowed([HiXClassId("AGENDA_AFSPRAAK")] HiXObjectReference appointmentId)
        {
            // One appointment entry and a bool result; only the operation name separates this
            // query from CanCancelAppointment in what the delegate receives.
            var actionInfo = new ActionInfo("IsCancelAppointmentAllowed", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/IsCancelAppointmentAllowed", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/IsCancelAppointmentAllowedResponse", new ActionParameterInfo[] { new ActionParameterInfo("appointmentId", typeof(HiXObjectReference), appointmentId) }, typeof(bool), false);
            // The reply must be a boxed bool.
            return (bool)this._workFunc(actionInfo);
        }

        /// <summary>
        /// Sends the IsCancellationReasonSettingEnabled operation of IAgendaService.
        /// </summary>
        public bool IsCancellationReasonSettingEnabled([HiXClassId("AGENDA_AFSPRAAK")] HiXObjectReference appointmentId)
        {
            // One appointment entry, with typeof(bool) and false.
            var actionInfo = new ActionInfo("IsCancellationReasonSettingEnabled", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/IsCancellationReasonSettingEnabled", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/IsCancellationReasonSettingEnabledResponse", new ActionParameterInfo[] { new ActionParameterInfo("appointmentId", typeof(HiXObjectReference), appointmentId) }, typeof(bool), false);
            // Unboxing cast to bool.
            return (bool)this._workFunc(actionInfo);
        }

        /// <summary>
        /// Sends the IsCombiAppointmentCancelReasonRequired operation of IAgendaService.
        /// </summary>
        public bool IsCombiAppointmentCancelReasonRequired([HiXClassId("AGENDA_COMBINAT")] HiXObjectReference combiAppointmentId)
        {
            // The combi counterpart of IsAppointmentCancelReasonRequired, with its single entry
            // named combiAppointmentId.
            var actionInfo = new ActionInfo("IsCombiAppointmentCancelReasonRequired", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/IsCombiAppointmentCancelReasonRequired", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/IsCombiAppointmentCancelReasonRequiredResponse", new ActionParameterInfo[] { new ActionParameterInfo("combiAppointmentId", typeof(HiXObjectReference), combiAppointmentId) }, typeof(bool), false);
            // The reply must be a boxed bool.
            return (bool)this._workFunc(actionInfo);
        }

        /// <summary>
        /// Sends the IsCombiAppointmentModificationReasonRequired operation of IAgendaService.
        /// </summary>
        public bool IsCombiAppointmentModificationReasonRequired([HiXClassId("AGENDA_COMBINAT")] HiXObjectReference combiAppointmentId)
        {
            // The combi counterpart of IsAppointmentModificationReasonRequired, with one
            // combiAppointmentId entry.
            var actionInfo = new ActionInfo("IsCombiAppointmentModificationReasonRequired", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/IsCombiAppointmentModificationReasonRequired", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/IsCombiAppointmentModificationReasonRequiredResponse", new ActionParameterInfo[] { new ActionParameterInfo("combiAppointmentId", typeof(HiXObjectReference), combiAppointmentId) }, typeof(bool), false);
            // Unboxing cast to bool.
            return (bool)this._workFunc(actionInfo);
        }

        /// <summary>
        /// Sends the IsCreateAppointmentSettingEnabled operation of IAgendaService.
        /// </summary>
        public bool IsCreateAppointmentSettingEnabled()
        {
            // There are no arguments, so the parameter array is empty but not null; the delegate
            // always receives an array, here of length zero.
            var actionInfo = new ActionInfo("IsCreateAppointmentSettingEnabled", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/IsCreateAppointmentSettingEnabled", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/IsCreateAppointmentSettingEnabledResponse", new ActionParameterInfo[] {  }, typeof(bool), false);
            // The reply must be a boxed bool even though nothing was sent.
            return (bool)this._workFunc(actionInfo);
        }

        /// <summary>
        /// Sends the IsHomecareActivitySettingEnabled operation of IAgendaService.
        /// </summary>
        public bool IsHomecareActivitySettingEnabled()
        {
            // An empty entry array, as in IsCreateAppointmentSettingEnabled.
            var actionInfo = new ActionInfo("IsHomecareActivitySettingEnabled", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/IsHomecareActivitySettingEnabled", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/IsHomecareActivitySettingEnabledResponse", new ActionParameterInfo[] {  }, typeof(bool), false);
            // Unboxing cast to bool.
            return (bool)this._workFunc(actionInfo);
        }

        /// <summary>
        /// Sends the IsMobileMutateBlockadeSettingEnabledForUser operation of IAgendaService.
        /// </summary>
        public bool IsMobileMutateBlockadeSettingEnabledForUser()
        {
            // An empty entry array, so the delegate receives nothing identifying a user in the
            // description itself.
            var actionInfo = new ActionInfo("IsMobileMutateBlockadeSettingEnabledForUser", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/IsMobileMutateBlockadeSettingEnabledForUser", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/IsMobileMutateBlockadeSettingEnabledForUserResponse", new ActionParameterInfo[] {  }, typeof(bool), false);
            // The reply must be a boxed bool.
            return (bool)this._workFunc(actionInfo);
        }

        /// <summary>
        /// Sends the IsUpdateAppointmentAllowed operation of IAgendaService.
        /// </summary>
        public bool IsUpdateAppointmentAllowed([HiXClassId("AGENDA_AFSPRAAK")] HiXObjectReference appointmentId)
        {
            // One appointment entry and a bool result.
            var actionInfo = new ActionInfo("IsUpdateAppointmentAllowed", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/IsUpdateAppointmentAllowed", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/IsUpdateAppointmentAllowedResponse", new ActionParameterInfo[] { new ActionParameterInfo("appointmentId", typeof(HiXObjectReference), appointmentId) }, typeof(bool), false);
            // Unboxing cast to bool.
            return (bool)this._workFunc(actionInfo);
        }

        /// <summary>
        /// Sends the MarkAppointmentAsCheckedIn operation of IAgendaService.
        /// </summary>
        public ExchangeObject MarkAppointmentAsCheckedIn([HiXClassId("AGENDA_AFSPRAAK")] HiXObjectReference appointmentId, DateTime dateTime, ServiceViewOptions options)
        {
            // dateTime is forwarded unchanged; the proxy does not substitute the current time, so
            // the caller supplies the moment. There are three entries.
            var actionInfo = new ActionInfo("MarkAppointmentAsCheckedIn", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/MarkAppointmentAsCheckedIn", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/MarkAppointmentAsCheckedInResponse", new ActionParameterInfo[] { new ActionParameterInfo("appointmentId", typeof(HiXObjectReference), appointmentId), new ActionParameterInfo("dateTime", typeof(DateTime), dateTime), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObject), null);
            // A reference cast to ExchangeObject.
            return (ExchangeObject)this._workFunc(actionInfo);
        }

        /// <summary>
        /// Sends the MarkAppointmentAsCheckedOut operation of IAgendaService.
        /// </summary>
        public ExchangeObject MarkAppointmentAsCheckedOut([HiXClassId("AGENDA_AFSPRAAK")] HiXObjectReference appointmentId, DateTime dateTime, ServiceViewOptions options)
        {
            // This has the same three-entry shape as MarkAppointmentAsCheckedIn: the appointment,
            // dateTime and options.
            var actionInfo = new ActionInfo("MarkAppointmentAsCheckedOut", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/MarkAppointmentAsCheckedOut", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/MarkAppointmentAsCheckedOutResponse", new ActionParameterInfo[] { new ActionParameterInfo("appointmentId", typeof(HiXObjectReference), appointmentId), new ActionParameterInfo("dateTime", typeof(DateTime), dateTime), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObject), null);
            // A null reply is returned as null.
            return (ExchangeObject)this._workFunc(actionInfo);
        }

        /// <summary>
        /// Sends the MarkAppointmentAsComplete operation of IAgendaService.
        /// </summary>
        public ExchangeObject MarkAppointmentAsComplete([HiXClassId("AGENDA_AFSPRAAK")] HiXObjectReference appointmentId, DateTime dateTime, ServiceViewOptions options)
        {
            // Three entries, with dateTime passed exactly as given.
            var actionInfo = new ActionInfo("MarkAppointmentAsComplete", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/MarkAppointmentAsComplete", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/MarkAppointmentAsCompleteResponse", new ActionParameterInfo[] { new ActionParameterInfo("appointmentId", typeof(HiXObjectReference), appointmentId), new ActionParameterInfo("dateTime", typeof(DateTime), dateTime), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObject), null);
            // A reference cast.
            return (ExchangeObject)this._workFunc(actionInfo);
        }

        /// <summary>
        /// Sends the MarkAppointmentAsNotComplete operation of IAgendaService.
        /// </summary>
        public ExchangeObject MarkAppointmentAsNotComplete([HiXClassId("AGENDA_AFSPRAAK")] HiXObjectReference appointmentId, ServiceViewOptions options)
        {
            // Only two entries, the appointment and options; no date is sent, unlike the
            // checked-in, checked-out and complete calls.
            var actionInfo = new ActionInfo("MarkAppointmentAsNotComplete", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/MarkAppointmentAsNotComplete", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/MarkAppointmentAsNotCompleteResponse", new ActionParameterInfo[] { new ActionParameterInfo("appointmentId", typeof(HiXObjectReference), appointmentId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObject), null);
            // A reference cast, under which null passes through.
            return (ExchangeObject)this._workFunc(actionInfo);
        }

        /// <summary>
        /// Sends the MarkAppointmentAsNotCompleteWithReason operation of IAgendaService.
        /// </summary>
        public ExchangeObject MarkAppointmentAsNotCompleteWithReason([HiXClassId("AGENDA_AFSPRAAK")] HiXObjectReference appointmentId, [HiXClassId("AGENDA_MUTATIEREDEN")] HiXObjectReference cancelReasonId, ServiceViewOptions options)
        {
            // cancelReasonId carries no AllowNull marker here, unlike the cancel reasons on the
            // delete calls. There are three entries in all.
            var actionInfo = new ActionInfo("MarkAppointmentAsNotCompleteWithReason", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/MarkAppointmentAsNotCompleteWithReason", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/MarkAppointmentAsNotCompleteWithReasonResponse", new ActionParameterInfo[] { new ActionParameterInfo("appointmentId", typeof(HiXObjectReference), appointmentId), new ActionParameterInfo("cancelReasonId", typeof(HiXObjectReference), cancelReasonId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObject), null);
            // A reference cast.
            return (ExchangeObject)this._workFunc(actionInfo);
        }

        /// <summary>
        /// Sends the MarkAppointmentAsNotPresent operation of IAgendaService.
        /// </summary>
        public ExchangeObject MarkAppointmentAsNotPresent([HiXClassId("AGENDA_AFSPRAAK")] HiXObjectReference appointmentId, ServiceViewOptions options)
        {
            // Two entries, the appointment and options, with no date.
            var actionInfo = new ActionInfo("MarkAppointmentAsNotPresent", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/MarkAppointmentAsNotPresent", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/MarkAppointmentAsNotPresentResponse", new ActionParameterInfo[] { new ActionParameterInfo("appointmentId", typeof(HiXObjectReference), appointmentId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObject), null);
            // A null reply is returned as null.
            return (ExchangeObject)this._workFunc(actionInfo);
        }

        /// <summary>
        /// Sends the ModifyAppointment operation of IAgendaService.
        /// </summary>
        public ExchangeObjectWithStatus<AgendaStatus> ModifyAppointment([HiXClassId("AGENDA_AFSPRAAK")] HiXObjectReference appointmentId, [HiXClassId("AGENDA_AFSPRAAKSLOT")] HiXObjectReference slotId, [HiXParameter(AllowNull = true)][HiXClassId("AGENDA_MUTATIEREDEN")] HiXObjectReference appointmentModificationReasonId, ServiceViewOptions options)
        {
            // A single-appointment modify, where slotId is one reference while
            // ModifyCombiAppointment takes a collection. There are four entries, with the optional
            // modification reason third.
            var actionInfo = new ActionInfo("ModifyAppointment", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/ModifyAppointment", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/ModifyAppointmentResponse", new ActionParameterInfo[] { new ActionParameterInfo("appointmentId", typeof(HiXObjectReference), appointmentId), new ActionParameterInfo("slotId", typeof(HiXObjectReference), slotId), new ActionParameterInfo("appointmentModificationReasonId", typeof(HiXObjectReference), appointmentModificationReasonId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObjectWithStatus<AgendaStatus>), null);
            // The status-wrapped result is cast by reference.
            return (ExchangeObjectWithStatus<AgendaStatus>)this._workFunc(actionInfo);
        }

        /// <summary>
        /// Sends the ModifyAppointmentAndNotify operation of IAgendaService.
        /// </summary>
        public ExchangeObjectWithStatus<AgendaStatus> ModifyAppointmentAndNotify([HiXClassId("AGENDA_AFSPRAAK")] HiXObjectReference appointmentId, [HiXClassId("AGENDA_AFSPRAAKSLOT")] HiXObjectReference slotId, [HiXParameter(AllowNull = true)][HiXClassId("AGENDA_MUTATIEREDEN")] HiXObjectReference appointmentModificationReasonId, ServiceViewOptions options)
        {
            // The AndNotify form, with the same four entries.
            var actionInfo = new ActionInfo("ModifyAppointmentAndNotify", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/ModifyAppointmentAndNotify", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/ModifyAppointmentAndNotifyResponse", new ActionParameterInfo[] { new ActionParameterInfo("appointmentId", typeof(HiXObjectReference), appointmentId), new ActionParameterInfo("slotId", typeof(HiXObjectReference), slotId), new ActionParameterInfo("appointmentModificationReasonId", typeof(HiXObjectReference), appointmentModificationReasonId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObjectWithStatus<AgendaStatus>), null);
            // Cast as in ModifyAppointment.
            return (ExchangeObjectWithStatus<AgendaStatus>)this._workFunc(actionInfo);
        }

        /// <summary>
        /// Sends the ModifyAppointmentWithRemark operation of IAgendaService.
        /// </summary>
        public ExchangeObjectWithStatus<AgendaStatus> ModifyAppointmentWithRemark([HiXClassId("AGENDA_AFSPRAAK")] HiXObjectReference appointmentId, [HiXClassId("AGENDA_AFSPRAAKSLOT")] HiXObjectReference slotId, [HiXParameter(AllowNull = true)][HiXClassId("AGENDA_MUTATIEREDEN")] HiXObjectReference appointmentModificationReasonId, string remark, ServiceViewOptions options)
        {
            // Adds remark as the fourth entry, before options, for five entries in all; the remark
            // is forwarded untouched.
            var actionInfo = new ActionInfo("ModifyAppointmentWithRemark", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/ModifyAppointmentWithRemark", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/ModifyAppointmentWithRemarkResponse", new ActionParameterInfo[] { new ActionParameterInfo("appointmentId", typeof(HiXObjectReference), appointmentId), new ActionParameterInfo("slotId", typeof(HiXObjectReference), slotId), new ActionParameterInfo("appointmentModificationReasonId", typeof(HiXObjectReference), appointmentModificationReasonId), new ActionParameterInfo("remark", typeof(string), remark), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObjectWithStatus<AgendaStatus>), null);
            // The status-wrapped result is cast by reference.
            return (ExchangeObjectWithStatus<AgendaStatus>)this._workFunc(actionInfo);
        }

        /// <summary>
        /// Sends the ModifyAppointmentWithRemarkAndNotify operation of IAgendaService.
        /// </summary>
        public ExchangeObjectWithStatus<AgendaStatus> ModifyAppointmentWithRemarkAndNotify([HiXClassId("AGENDA_AFSPRAAK")] HiXObjectReference appointmentId, [HiXClassId("AGENDA_AFSPRAAKSLOT")] HiXObjectReference slotId, [HiXParameter(AllowNull = true)][HiXClassId("AGENDA_MUTATIEREDEN")] HiXObjectReference appointmentModificationReasonId, string remark, ServiceViewOptions options)
        {
            // Uses the five entries of ModifyAppointmentWithRemark under the WithRemarkAndNotify
            // name.
            var actionInfo = new ActionInfo("ModifyAppointmentWithRemarkAndNotify", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/ModifyAppointmentWithRemarkAndNotify", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/ModifyAppointmentWithRemarkAndNotifyResponse", new ActionParameterInfo[] { new ActionParameterInfo("appointmentId", typeof(HiXObjectReference), appointmentId), new ActionParameterInfo("slotId", typeof(HiXObjectReference), slotId), new ActionParameterInfo("appointmentModificationReasonId", typeof(HiXObjectReference), appointmentModificationReasonId), new ActionParameterInfo("remark", typeof(string), remark), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObjectWithStatus<AgendaStatus>), null);
            // A null reply is returned as null.
            return (ExchangeObjectWithStatus<AgendaStatus>)this._workFunc(actionInfo);
        }

        /// <summary>
        /// Sends the RegisterAppointmentForReferral operation of IAgendaService.
        /// </summary>
        public ExchangeObjectWithStatus<AgendaStatus> RegisterAppointmentForReferral([HiXClassId("AGENDA_AFSPRAAKSLOT")] HiXObjectReference slotIds, [HiXClassId("WEBAGEN_VERWIJS")] HiXObjectReference referralId, bool copyReferralText, ServiceViewOptions options)
        {
            // slotIds here is typed HiXObjectReference, and its entry records that type, so a
            // single slot reference is sent under the plural name. copyReferralText follows the
            // referral as a boxed bool, for four entries.
            var actionInfo = new ActionInfo("RegisterAppointmentForReferral", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/RegisterAppointmentForReferral", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/RegisterAppointmentForReferralResponse", new ActionParameterInfo[] { new ActionParameterInfo("slotIds", typeof(HiXObjectReference), slotIds), new ActionParameterInfo("referralId", typeof(HiXObjectReference), referralId), new ActionParameterInfo("copyReferralText", typeof(bool), copyReferralText), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObjectWithStatus<AgendaStatus>), null);
            // The status-wrapped result is cast by reference.
            return (ExchangeObjectWithStatus<AgendaStatus>)this._workFunc(actionInfo);
        }

        /// <summary>
        /// Sends the RegisterAppointmentForReferralAndNotify operation of IAgendaService.
        /// </summary>
        public ExchangeObjectWithStatus<AgendaStatus> RegisterAppointmentForReferralAndNotify([HiXClassId("AGENDA_AFSPRAAKSLOT")] HiXObjectReference slotIds, [HiXClassId("WEBAGEN_VERWIJS")] HiXObjectReference referralId, bool copyReferralText, ServiceViewOptions options)
        {
            // The AndNotify form, with the same four entries, including copyReferralText.
            var actionInfo = new ActionInfo("RegisterAppointmentForReferralAndNotify", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/RegisterAppointmentForReferralAndNotify", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/RegisterAppointmentForReferralAndNotifyResponse", new ActionParameterInfo[] { new ActionParameterInfo("slotIds", typeof(HiXObjectReference), slotIds), new ActionParameterInfo("referralId", typeof(HiXObjectReference), referralId), new ActionParameterInfo("copyReferralText", typeof(bool), copyReferralText), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObjectWithStatus<AgendaStatus>), null);
            // Cast as in RegisterAppointmentForReferral.
            return (ExchangeObjectWithStatus<AgendaStatus>)this._workFunc(actionInfo);
        }

        /// <summary>
        /// Sends the RegisterAppointmentForWorkflow operation of IAgendaService.
        /// </summary>
        public ExchangeObjectWithStatus<AgendaStatus> RegisterAppointmentForWorkflow([HiXClassId("ORDERCOM_ORDER")] HiXObjectReference workflowId, [HiXClassId("AGENDA_AFSPRAAKSLOT")] HiXObjectReference slotId, ServiceViewOptions options)
        {
            // The workflow comes first and the slot second, the reverse of
            // RegisterAppointmentForReferralDefinition where the slot leads; each entry order
            // follows its own signature.
            var actionInfo = new ActionInfo("RegisterAppointmentForWorkflow", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/RegisterAppointmentForWorkflow", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/RegisterAppointmentForWorkflowResponse", new ActionParameterInfo[] { new ActionParameterInfo("workflowId", typeof(HiXObjectReference), workflowId), new ActionParameterInfo("slotId", typeof(HiXObjectReference), slotId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObjectWithStatus<AgendaStatus>), null);
            // The status-wrapped result is cast by reference.
            return (ExchangeObjectWithStatus<AgendaStatus>)this._workFunc(actionInfo);
        }

        /// <summary>
        /// Sends the RegisterAppointmentForWorkflowAndNotify operation of IAgendaService.
        /// </summary>
        public ExchangeObjectWithStatus<AgendaStatus> RegisterAppointmentForWorkflowAndNotify([HiXClassId("ORDERCOM_ORDER")] HiXObjectReference workflowId, [HiXClassId("AGENDA_AFSPRAAKSLOT")] HiXObjectReference slotId, ServiceViewOptions options)
        {
            // The AndNotify form, with the same three entries, workflow first.
            var actionInfo = new ActionInfo("RegisterAppointmentForWorkflowAndNotify", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/RegisterAppointmentForWorkflowAndNotify", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/RegisterAppointmentForWorkflowAndNotifyResponse", new ActionParameterInfo[] { new ActionParameterInfo("workflowId", typeof(HiXObjectReference), workflowId), new ActionParameterInfo("slotId", typeof(HiXObjectReference), slotId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObjectWithStatus<AgendaStatus>), null);
            // A null reply is returned as null.
            return (ExchangeObjectWithStatus<AgendaStatus>)this._workFunc(actionInfo);
        }

        /// <summary>
        /// Sends the RegisterCombiAppointmentForReferral operation of IAgendaService.
        /// </summary>
        public ExchangeObjectWithStatus<AgendaStatus> RegisterCombiAppointmentForReferral([HiXClassId("AGENDA_AFSPRAAKSLOT")] HiXCollectionReference slotIds, [HiXClassId("WEBAGEN_VERWIJS")] HiXObjectReference referralId, ServiceViewOptions options)
        {
            // The slot collection comes first and the referral second, with no copyReferralText
            // entry, unlike the single-slot referral registration.
            var actionInfo = new ActionInfo("RegisterCombiAppointmentForReferral", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/RegisterCombiAppointmentForReferral", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/RegisterCombiAppointmentForReferralResponse", new ActionParameterInfo[] { new ActionParameterInfo("slotIds", typeof(HiXCollectionReference), slotIds), new ActionParameterInfo("referralId", typeof(HiXObjectReference), referralId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObjectWithStatus<AgendaStatus>), null);
            // The status-wrapped result is cast by reference.
            return (ExchangeObjectWithStatus<AgendaStatus>)this._workFunc(actionInfo);
        }

        /// <summary>
        /// Sends the RegisterCombiAppointmentForReferralAndNotify operation of IAgendaService.
        /// </summary>
        public ExchangeObjectWithStatus<AgendaStatus> RegisterCombiAppointmentForReferralAndNotify([HiXClassId("AGENDA_AFSPRAAKSLOT")] HiXCollectionReference slotIds, [HiXClassId("WEBAGEN_VERWIJS")] HiXObjectReference referralId, ServiceViewOptions options)
        {
            // The AndNotify form of the combi referral registration, with the same three entries.
            var actionInfo = new ActionInfo("RegisterCombiAppointmentForReferralAndNotify", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/RegisterCombiAppointmentForReferralAndNotify", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/RegisterCombiAppointmentForReferralAndNotifyResponse", new ActionParameterInfo[] { new ActionParameterInfo("slotIds", typeof(HiXCollectionReference), slotIds), new ActionParameterInfo("referralId", typeof(HiXObjectReference), referralId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObjectWithStatus<AgendaStatus>), null);
            // Cast as in RegisterCombiAppointmentForReferral.
            return (ExchangeObjectWithStatus<AgendaStatus>)this._workFunc(actionInfo);
        }

        /// <summary>
        /// Sends the RegisterCombiAppointmentForReferralDefinition operation of IAgendaService.
        /// </summary>
        public ExchangeObjectWithStatus<AgendaStatus> RegisterCombiAppointmentForReferralDefinition([HiXClassId("WEBAGEN_AGVRWVRG")] HiXObjectReference referralDefinitionId, [HiXClassId("AGENDA_AFSPRAAKSLOT")] HiXCollectionReference slotIds, ServiceViewOptions options)
        {
            // The definition comes first and the slot collection second, the reverse of the
            // single-slot RegisterAppointmentForReferralDefinition where the slot leads.
            var actionInfo = new ActionInfo("RegisterCombiAppointmentForReferralDefinition", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/RegisterCombiAppointmentForReferralDefinition", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/RegisterCombiAppointmentForReferralDefinitionResponse", new ActionParameterInfo[] { new ActionParameterInfo("referralDefinitionId", typeof(HiXObjectReference), referralDefinitionId), new ActionParameterInfo("slotIds", typeof(HiXCollectionReference), slotIds), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObjectWithStatus<AgendaStatus>), null);
            // The status-wrapped result is cast by reference.
            return (ExchangeObjectWithStatus<AgendaStatus>)this._workFunc(actionInfo);
        }

        /// <summary>
        /// Sends the RegisterCombiAppointmentForReferralDefinitionAndNotify operation of IAgendaService.
        /// </summary>
        public ExchangeObjectWithStatus<AgendaStatus> RegisterCombiAppointmentForReferralDefinitionAndNotify([HiXClassId("WEBAGEN_AGVRWVRG")] HiXObjectReference referralDefinitionId, [HiXClassId("AGENDA_AFSPRAAKSLOT")] HiXCollectionReference slotIds, ServiceViewOptions options)
        {
            // The AndNotify form, with the same three entries, definition first.
            var actionInfo = new ActionInfo("RegisterCombiAppointmentForReferralDefinitionAndNotify", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/RegisterCombiAppointmentForReferralDefinitionAndNotify", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/RegisterCombiAppointmentForReferralDefinitionAndNotifyResponse", new ActionParameterInfo[] { new ActionParameterInfo("referralDefinitionId", typeof(HiXObjectReference), referralDefinitionId), new ActionParameterInfo("slotIds", typeof(HiXCollectionReference), slotIds), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObjectWithStatus<AgendaStatus>), null);
            // A null reply is returned as null.
            return (ExchangeObjectWithStatus<AgendaStatus>)this._workFunc(actionInfo);
        }

        /// <summary>
        /// Sends the RegisterCombiAppointmentForReferralDefinitionWithRemark operation of IAgendaService.
        /// </summary>
        public ExchangeObjectWithStatus<AgendaStatus> RegisterCombiAppointmentForReferralDefinitionWithRemark([HiXClassId("WEBAGEN_AGVRWVRG")] HiXObjectReference referralDefinitionId, [HiXClassId("AGENDA_AFSPRAAKSLOT")] HiXCollectionReference slotIds, string remark, ServiceViewOptions options)
        {
            // remark is the third entry, after the definition and the slot collection, for four
            // entries in all.
            var actionInfo = new ActionInfo("RegisterCombiAppointmentForReferralDefinitionWithRemark", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/RegisterCombiAppointmentForReferralDefinitionWithRemark", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/RegisterCombiAppointmentForReferralDefinitionWithRemarkResponse", new ActionParameterInfo[] { new ActionParameterInfo("referralDefinitionId", typeof(HiXObjectReference), referralDefinitionId), new ActionParameterInfo("slotIds", typeof(HiXCollectionReference), slotIds), new ActionParameterInfo("remark", typeof(string), remark), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObjectWithStatus<AgendaStatus>), null);
            // The status-wrapped result is cast by reference.
            return (ExchangeObjectWithStatus<AgendaStatus>)this._workFunc(actionInfo);
        }

        /// <summary>
        /// Sends the RegisterCombiAppointmentForReferralDefinitionWithRemarkAndNotify operation of IAgendaService.
        /// </summary>
        public ExchangeObjectWithStatus<AgendaStatus> RegisterCombiAppointmentForReferralDefinitionWithRemarkAndNotify([HiXClassId("WEBAGEN_AGVRWVRG")] HiXObjectReference referralDefinitionId, [HiXClassId("AGENDA_AFSPRAAKSLOT")] HiXCollectionReference slotIds, string remark, ServiceViewOptions options)
        {
            // The four entries of the WithRemark call, sent under the WithRemarkAndNotify name.
            var actionInfo = new ActionInfo("RegisterCombiAppointmentForReferralDefinitionWithRemarkAndNotify", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/RegisterCombiAppointmentForReferralDefinitionWithRemarkAndNotify", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/RegisterCombiAppointmentForReferralDefinitionWithRemarkAndNotifyResponse", new ActionParameterInfo[] { new ActionParameterInfo("referralDefinitionId", typeof(HiXObjectReference), referralDefinitionId), new ActionParameterInfo("slotIds", typeof(HiXCollectionReference), slotIds), new ActionParameterInfo("remark", typeof(string), remark), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObjectWithStatus<AgendaStatus>), null);
            // Cast as in the other combi definition registrations.
            return (ExchangeObjectWithStatus<AgendaStatus>)this._workFunc(actionInfo);
        }

        /// <summary>
        /// Sends the SearchFreeAppointmentSlots operation of IAgendaService.
        /// </summary>
        public ExchangeCollection SearchFreeAppointmentSlots([HiXClassId("WEBAGEN_AGVRWVRG")] HiXObjectReference referralDefinitionId, DateTime startDate, DateTime endDate, DateTime beginTime, DateTime endTime, int minimumNumberOfSlots, WeekDay days, [HiXClassId("AGENDA_SUBAGEND")][HiXParameter(AllowNull = true)] HiXObjectReference preferredSubAgendaId, [HiXClassId("AGENDA_AGENLOC")][HiXParameter(AllowNull = true)] HiXObjectReference preferredLocationId, ServiceViewOptions options)
        {
            // Ten entries. The start and end dates and the begin and end times are four separate
            // DateTime values, all sent as passed. minimumNumberOfSlots is boxed as an int with no
            // range check, so zero or negative values reach the delegate too. days is a WeekDay
            // value, and both preferred references may be null. preferredLocationId carries a
            // different class id attribute from the locationId parameters of other calls.
            var actionInfo = new ActionInfo("SearchFreeAppointmentSlots", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/SearchFreeAppointmentSlots", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/SearchFreeAppointmentSlotsResponse", new ActionParameterInfo[] { new ActionParameterInfo("referralDefinitionId", typeof(HiXObjectReference), referralDefinitionId), new ActionParameterInfo("startDate", typeof(DateTime), startDate), new ActionParameterInfo("endDate", typeof(DateTime), endDate), new ActionParameterInfo("beginTime", typeof(DateTime), beginTime), new ActionParameterInfo("endTime", typeof(DateTime), endTime), new ActionParameterInfo("minimumNumberOfSlots", typeof(int), minimumNumberOfSlots), new ActionParameterInfo("days", typeof(WeekDay), days), new ActionParameterInfo("preferredSubAgendaId", typeof(HiXObjectReference), preferredSubAgendaId), new ActionParameterInfo("preferredLocationId", typeof(HiXObjectReference), preferredLocationId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeCollection), null);
            // A collection cast, under which null passes through.
            return (ExchangeCollection)this._workFunc(actionInfo);
        }

        /// <summary>
        /// Sends the SearchFreeAppointmentSlotsMinimalSettings operation of IAgendaService.
        /// </summary>
        public ExchangeCollection SearchFreeAppointmentSlotsMinimalSettings([HiXClassId("WEBAGEN_AGVRWVRG")] HiXObjectReference referralDefinitionId, int minimumSearchDays, int minimumSlotCount, ServiceViewOptions options)
        {
            // Two ints, minimumSearchDays and minimumSlotCount, follow the definition; neither is
            // checked here, so any int is forwarded. There are four entries.
            var actionInfo = new ActionInfo("SearchFreeAppointmentSlotsMinimalSettings", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/SearchFreeAppointmentSlotsMinimalSettings", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/SearchFreeAppointmentSlotsMinimalSettingsResponse", new ActionParameterInfo[] { new ActionParameterInfo("referralDefinitionId", typeof(HiXObjectReference), referralDefinitionId), new ActionParameterInfo("minimumSearchDays", typeof(int), minimumSearchDays), new ActionParameterInfo("minimumSlotCount", typeof(int), minimumSlotCount), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeCollection), null);
            // Collection cast.
            return (ExchangeCollection)this._workFunc(actionInfo);
        }

        /// <summary>
        /// Sends the SearchFreeSlotsWithAppointment operation of IAgendaService.
        /// </summary>
        public ExchangeCollection SearchFreeSlotsWithAppointment([HiXClassId("AGENDA_AFSPRAAK")] HiXObjectReference appointmentId, DateTime startDate, DateTime endDate, DateTime beginTime, DateTime endTime, int minimumNumberOfSlots, WeekDay days, ServiceViewOptions options)
        {
            // Eight entries, with the same date, time, count and days pattern as
            // SearchFreeAppointmentSlots but keyed on an appointment and with no preferred
            // subagenda or location.
            var actionInfo = new ActionInfo("SearchFreeSlotsWithAppointment", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/SearchFreeSlotsWithAppointment", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/SearchFreeSlotsWithAppointmentResponse", new ActionParameterInfo[] { new ActionParameterInfo("appointmentId", typeof(HiXObjectReference), appointmentId), new ActionParameterInfo("startDate", typeof(DateTime), startDate), new ActionParameterInfo("endDate", typeof(DateTime), endDate), new ActionParameterInfo("beginTime", typeof(DateTime), beginTime), new ActionParameterInfo("endTime", typeof(DateTime), endTime), new ActionParameterInfo("minimumNumberOfSlots", typeof(int), minimumNumberOfSlots), new ActionParameterInfo("days", typeof(WeekDay), days), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeCollection), null);
            // Collection cast.
            return (ExchangeCollection)this._workFunc(actionInfo);
        }

        /// <summary>
        /// Sends the SearchFreeSlotsWithWaitingListItem operation of IAgendaService.
        /// </summary>
        public ExchangeCollection SearchFreeSlotsWithWaitingListItem([HiXClassId("AGENDA_COMBINAT")] HiXObjectReference waitingListItem, DateTime startDate, DateTime endDate, DateTime beginTime, DateTime endTime, int minimumNumberOfSlots, WeekDay days, ServiceViewOptions options)
        {
            // The first entry is named waitingListItem, without the Id suffix used elsewhere; the
            // name string must match that parameter. There are eight entries.
            var actionInfo = new ActionInfo("SearchFreeSlotsWithWaitingListItem", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/SearchFreeSlotsWithWaitingListItem", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/SearchFreeSlotsWithWaitingListItemResponse", new ActionParameterInfo[] { new ActionParameterInfo("waitingListItem", typeof(HiXObjectReference), waitingListItem), new ActionParameterInfo("startDate", typeof(DateTime), startDate), new ActionParameterInfo("endDate", typeof(DateTime), endDate), new ActionParameterInfo("beginTime", typeof(DateTime), beginTime), new ActionParameterInfo("endTime", typeof(DateTime), endTime), new ActionParameterInfo("minimumNumberOfSlots", typeof(int), minimumNumberOfSlots), new ActionParameterInfo("days", typeof(WeekDay), days), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeCollection), null);
            // A null reply is returned as null.
            return (ExchangeCollection)this._workFunc(actionInfo);
        }

        /// <summary>
        /// Sends the SearchFreeSlotsWithWorkflow operation of IAgendaService.
        /// </summary>
        public ExchangeCollection SearchFreeSlotsWithWorkflow([HiXClassId("ORDERCOM_GLOBACT")] HiXObjectReference globalActionId, [HiXClassId("ORDERCOM_ORDER")] HiXObjectReference workflowId, DateTime startDate, DateTime endDate, DateTime beginTime, DateTime endTime, int minimumNumberOfSlots, WeekDay days, ServiceViewOptions options)
        {
            // Nine entries: the global action and workflow references come first, then the same
            // search window, count and days as the other slot searches.
            var actionInfo = new ActionInfo("SearchFreeSlotsWithWorkflow", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/SearchFreeSlotsWithWorkflow", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/SearchFreeSlotsWithWorkflowResponse", new ActionParameterInfo[] { new ActionParameterInfo("globalActionId", typeof(HiXObjectReference), globalActionId), new ActionParameterInfo("workflowId", typeof(HiXObjectReference), workflowId), new ActionParameterInfo("startDate", typeof(DateTime), startDate), new ActionParameterInfo("endDate", typeof(DateTime), endDate), new ActionParameterInfo("beginTime", typeof(DateTime), beginTime), new ActionParameterInfo("endTime", typeof(DateTime), endTime), new ActionParameterInfo("minimumNumberOfSlots", typeof(int), minimumNumberOfSlots), new ActionParameterInfo("days", typeof(WeekDay), days), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeCollection), null);
            // Collection cast.
            return (ExchangeCollection)this._workFunc(actionInfo);
        }

        /// <summary>
        /// Sends the SetPatientAuthorizationValues operation of IAgendaService.
        /// </summary>
        public ExchangeObject SetPatientAuthorizationValues([HiXClassId("AGENDA_AFSPRAAK")] HiXObjectReference patientAppointmentId, [HiXClassId("EPISODE_DBCPER")] HiXObjectReference dbcId, [HiXClassId("CSZISLIB_ARTS")] HiXObjectReference requestingPhysicianId, [HiXClassId("AGENDA_MUTATIEREDEN")][HiXParameter(AllowNull = true)] HiXObjectReference notPresentReasonId, ServiceViewOptions options)
        {
            // Five entries. Only notPresentReasonId is marked as allowing null, while the
            // appointment, DBC and requesting physician references carry no such marker. The proxy
            // forwards every value unchanged either way.
            var actionInfo = new ActionInfo("SetPatientAuthorizationValues", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/SetPatientAuthorizationValues", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/SetPatientAuthorizationValuesResponse", new ActionParameterInfo[] { new ActionParameterInfo("patientAppointmentId", typeof(HiXObjectReference), patientAppointmentId), new ActionParameterInfo("dbcId", typeof(HiXObjectReference), dbcId), new ActionParameterInfo("requestingPhysicianId", typeof(HiXObjectReference), requestingPhysicianId), new ActionParameterInfo("notPresentReasonId", typeof(HiXObjectReference), notPresentReasonId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObject), null);
            // A reference cast to ExchangeObject.
            return (ExchangeObject)this._workFunc(actionInfo);
        }

        /// <summary>
        /// Sends the SetResourceAuthorizationValues operation of IAgendaService.
        /// </summary>
        public ExchangeObject SetResourceAuthorizationValues([HiXClassId("AGENDA_AFSPRAAK")] HiXObjectReference resourceAppointmentId, int directTimeInMinutes, bool directTimeRegistered, ServiceViewOptions options)
        {
            // directTimeInMinutes is an int sent without a range check, followed by
            // directTimeRegistered as a boxed bool, for four entries.
            var actionInfo = new ActionInfo("SetResourceAuthorizationValues", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/SetResourceAuthorizationValues", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/SetResourceAuthorizationValuesResponse", new ActionParameterInfo[] { new ActionParameterInfo("resourceAppointmentId", typeof(HiXObjectReference), resourceAppointmentId), new ActionParameterInfo("directTimeInMinutes", typeof(int), directTimeInMinutes), new ActionParameterInfo("directTimeRegistered", typeof(bool), directTimeRegistered), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObject), null);
            // A null reply is returned as null.
            return (ExchangeObject)this._workFunc(actionInfo);
        }

        /// <summary>
        /// Sends the TakeOnAppointment operation of IAgendaService.
        /// </summary>
        public void TakeOnAppointment([HiXClassId("AGENDA_AFSPRAAK")] HiXObjectReference appointmentId)
        {
            // typeof(void) with a null default marks this as a call with no result, and there is
            // one appointment entry.
            var actionInfo = new ActionInfo("TakeOnAppointment", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/TakeOnAppointment", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/TakeOnAppointmentResponse", new ActionParameterInfo[] { new ActionParameterInfo("appointmentId", typeof(HiXObjectReference), appointmentId) }, typeof(void), null);
            // The delegate's return value is ignored, but any exception it throws still reaches
            // the caller, since nothing here catches it.
            this._workFunc(actionInfo);
        }

        /// <summary>
        /// Sends the UpdateAppointment operation of IAgendaService.
        /// </summary>
        public ExchangeObject UpdateAppointment([HiXClassId("AGENDA_AFSPRAAK")] HiXObjectReference appointmentId, [HiXClassId("AGENDA_AGENDA")] HiXObjectReference agendaId, [HiXClassId("AGENDA_SUBAGEND")] HiXObjectReference subagendaId, [HiXClassId("AGENDA_AFSPCODE")] HiXObjectReference appointmentCodeId, [HiXClassId("CSZISLIB_LOCATION")] HiXObjectReference locationId, [HiXClassId("CSZISLIB_ARTS")] HiXObjectReference requestingPhysicianId, DateTime startDateTime, DateTime endDateTime, string description, string memo, [HiXClassId("AGENDA_MUTATIEREDEN")][HiXParameter(AllowNull = true)] HiXObjectReference movementReasonId, ServiceViewOptions options)
        {
            // Twelve entries, the largest description in the class. The order differs from
            // AddAppointment, because here the location precedes the requesting physician, so keep
            // these entries in step with this signature rather than copying them from
            // AddAppointment. movementReasonId may be null and sits just before options.
            var actionInfo = new ActionInfo("UpdateAppointment", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/UpdateAppointment", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/UpdateAppointmentResponse", new ActionParameterInfo[] { new ActionParameterInfo("appointmentId", typeof(HiXObjectReference), appointmentId), new ActionParameterInfo("agendaId", typeof(HiXObjectReference), agendaId), new ActionParameterInfo("subagendaId", typeof(HiXObjectReference), subagendaId), new ActionParameterInfo("appointmentCodeId", typeof(HiXObjectReference), appointmentCodeId), new ActionParameterInfo("locationId", typeof(HiXObjectReference), locationId), new ActionParameterInfo("requestingPhysicianId", typeof(HiXObjectReference), requestingPhysicianId), new ActionParameterInfo("startDateTime", typeof(DateTime), startDateTime), new ActionParameterInfo("endDateTime", typeof(DateTime), endDateTime), new ActionParameterInfo("description", typeof(string), description), new ActionParameterInfo("memo", typeof(string), memo), new ActionParameterInfo("movementReasonId", typeof(HiXObjectReference), movementReasonId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObject), null);
            // A reference cast to ExchangeObject, under which a null reply stays null.
            return (ExchangeObject)this._workFunc(actionInfo);
        }
    }
}
