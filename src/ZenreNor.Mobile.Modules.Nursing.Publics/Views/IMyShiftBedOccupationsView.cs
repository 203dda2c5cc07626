using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Nursing.Publics.Views
{
    /// <summary>
    /// The overview of the bed occupations of my shift.
    /// </summary>
    public interface IMyShiftBedOccupationsView : IView
    {
    }
}
