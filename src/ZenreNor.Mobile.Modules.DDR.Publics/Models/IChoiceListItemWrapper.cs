namespace ZenreNor.Mobile.Modules.DDR.Publics.Models
{
    /// <summary>
    /// A choice list item as shown in a question, with its selection and free text.
    /// </summary>
    public interface IChoiceListItemWrapper
    {
    }
}
