/*
 * Describes one service call that runs a predefined text against a class id and field name and
 * returns the plain-text result. The arguments are captured once in readonly fields, so every
 * execution of one instance sends the same values. ExecuteCallAsync forwards them unchanged to the
 * async predefined-text service taken from the call context, and the attribute names the operation
 * this definition requires.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.PredefinedText.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.PredefinedText.ServiceCallDefinitions
{
    [RequiresHasOperation(typeof(IPredefinedTextServiceAsync), "ExecutePlainTextPredefinedTextForClassIdAndFieldNameAsync")]
    internal class ExecutePlainTextPredefinedTextForClassIdAndFieldNameServiceCallDefinition : HasServiceCallDefinition<IPredefinedTextServiceAsync, string>
    {
        private readonly HiXObjectReference _predefinedTextId;
        private readonly HiXObjectReference _dictionaryLinkId;
        private readonly string             _classId;
        private readonly string             _fieldName;

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.ServiceAccess;

        /// <summary>
        /// The result is a bare string, not an object of some class, so no result class id is
        /// given.
        /// </summary>
        protected override string ResultClassId => string.Empty;

        public ExecutePlainTextPredefinedTextForClassIdAndFieldNameServiceCallDefinition(
            HiXObjectReference predefinedTextId, HiXObjectReference dictionaryLinkId, string classId, string fieldName)
        {
            _predefinedTextId = predefinedTextId;
            _dictionaryLinkId = dictionaryLinkId;
            _classId          = classId;
            _fieldName        = fieldName;
        }

        /// <summary>
        /// Resolves the service from the context on each execution and returns its string as is.
        /// </summary>
        protected override async Task<string> ExecuteCallAsync(ServiceCallContext context)
        {
            return await GetService(context).ExecutePlainTextPredefinedTextForClassIdAndFieldNameAsync(_predefinedTextId, _dictionaryLinkId, _classId, _fieldName);
        }
    }
}
