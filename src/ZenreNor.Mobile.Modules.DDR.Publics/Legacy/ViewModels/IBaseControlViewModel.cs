using ZenreNor.Mobile.Modules.Workflow.Publics.ViewModels;

namespace ZenreNor.Mobile.Modules.DDR.Publics.Legacy.ViewModels
{
    /// <summary>
    /// Base contract for DDR control view models; IsSupported lets callers skip elements this
    /// client cannot show.
    /// </summary>
    public interface IBaseControlViewModel : IRegionFieldContainer
    {
        /// <summary>
        /// Indicates whether the DDR questionnaire element is currently supported.
        /// </summary>
        bool IsSupported { get; }
    }
}
