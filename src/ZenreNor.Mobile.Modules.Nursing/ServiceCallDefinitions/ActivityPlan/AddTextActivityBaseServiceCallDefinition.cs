/*
 * Holds the four inputs that the note and text-order activity calls share, and fixes the settings
 * they have in common, so each subclass adds only its service operation. The constructor stores
 * the arguments as given, with no null or range checks, in readonly fields that subclasses read in
 * their ExecuteCallAsync.
 */
using System;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Nursing.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Nursing.ServiceCallDefinitions.ActivityPlan
{
    internal abstract class AddTextActivityBaseServiceCallDefinition : HasObjectServiceCallDefinition<INursingServiceAsync>, IPerformLiveCallDuringOfflineMode
    {
        protected readonly HiXObjectReference _selectedViewId;
        protected readonly HiXObjectReference _viewItemId;
        protected readonly string _text;
        protected readonly DateTime _dateTime;

        public AddTextActivityBaseServiceCallDefinition(
            HiXObjectReference selectedViewId,
            HiXObjectReference viewItemId,
            string text,
            DateTime dateTime)
        {
            _selectedViewId = selectedViewId;
            _viewItemId = viewItemId;
            _text = text;
            _dateTime = dateTime;
        }

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.ModuleOwner;

        protected override string ResultClassId => "VPK_ACTIV";

        /// <summary>
        /// A getter-only auto-property set once per instance; it is ReadWrite, whereas the
        /// goal-report calls in this module use ReadOnly.
        /// </summary>
        protected override ServiceCallDefinitionDataAccessMode DataAccessMode { get; } = ServiceCallDefinitionDataAccessMode.ReadWrite;

        /// <summary>
        /// Redeclared abstract so that every concrete subclass must supply its own service call
        /// while inheriting the settings above.
        /// </summary>
        protected abstract override System.Threading.Tasks.Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context);
    }
}
