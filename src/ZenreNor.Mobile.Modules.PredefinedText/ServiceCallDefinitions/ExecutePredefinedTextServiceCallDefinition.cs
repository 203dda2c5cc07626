/*
 * Describes one service call that runs a predefined text for a specific target object and field
 * and returns the resulting plain text. The four arguments are stored in readonly fields at
 * construction and passed unchanged to the async predefined-text service from the call context.
 * The attribute declares the service operation that this call depends on.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.PredefinedText.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.PredefinedText.ServiceCallDefinitions
{
    [RequiresHasOperation(typeof(IPredefinedTextServiceAsync), "ExecutePlainTextPredefinedTextAsync")]
    internal class ExecutePredefinedTextServiceCallDefinition : HasServiceCallDefinition<IPredefinedTextServiceAsync, string>
    {
        private readonly HiXObjectReference _predefinedTextId;
        private readonly HiXObjectReference _dictionaryLinkId;
        private readonly HiXObjectReference _targetObjectId;
        private readonly string             _fieldName;

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.ServiceAccess;

        /// <summary>
        /// Left empty because the call yields a string rather than an object of a class.
        /// </summary>
        protected override string ResultClassId => string.Empty;

        public ExecutePredefinedTextServiceCallDefinition(
            HiXObjectReference predefinedTextId, HiXObjectReference dictionaryLinkId, HiXObjectReference targetObjectId, string fieldName)
        {
            _predefinedTextId = predefinedTextId;
            _dictionaryLinkId = dictionaryLinkId;
            _targetObjectId   = targetObjectId;
            _fieldName        = fieldName;
        }

        /// <summary>
        /// The argument order here must match the service operation: text id, dictionary link id,
        /// target object id, field name.
        /// </summary>
        protected override async Task<string> ExecuteCallAsync(ServiceCallContext context)
        {
            return await GetService(context).ExecutePlainTextPredefinedTextAsync(_predefinedTextId, _dictionaryLinkId, _targetObjectId, _fieldName);
        }
    }
}
