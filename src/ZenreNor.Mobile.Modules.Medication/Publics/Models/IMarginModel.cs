namespace ZenreNor.Mobile.Modules.Medication.Publics.Models
{
    /// <summary>
    /// A margin around the time of an administration.
    /// </summary>
    public interface IMarginModel
    {
    }
}
