using ZenreNor.Mobile.Core.Data;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Core.PredefinedText.Interfaces
{
    /// <summary>
    /// Keyword which has an implemented the SelectedKeywordCallback
    /// </summary>
    public interface IDefaultKeywords : IKeywords
    {
        /// <summary>
        /// Sets the serviceCaller for the predefined text.
        /// </summary>
        /// <param name="targetObjectId">The class- and instanceid of the object.</param>
        /// <param name="fieldName">The fieldname of an specific object.</param>
        void SetGetServiceCaller(HiXObjectReference targetObjectId, string fieldName);

        /// <summary>
        /// Sets the serviceCaller for the predefined text.
        /// <param name="serviceCaller">The serviceCaller that provides a collection of predefined texts.</param>
        /// </summary>
        void SetGetServiceCaller(IServiceCaller<System.Collections.Generic.IEnumerable<IObjectModel>> serviceCaller);

        /// <summary>
        /// Gets the serviceCaller for an execution of the predefined text.
        /// </summary>
        /// <param name="predefinedTextExecutor">The executor for the predefined text.</param>
        /// <param name="targetObjectId">The class- and instanceid of the object.</param>
        /// <param name="fieldName">The fieldname of an specific object.</param>
        IServiceCaller<string> GetExecutePredefinedTextServiceCaller(IPredefinedTextExecutor predefinedTextExecutor, HiXObjectReference targetObjectId, string fieldName);
    }
}
