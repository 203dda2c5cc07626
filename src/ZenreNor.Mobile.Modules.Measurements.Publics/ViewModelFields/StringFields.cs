namespace ZenreNor.Mobile.Modules.Measurements.Publics.ViewModelFields
{
    /// <summary>
    /// The string field of a parameter value; the member name is the field name sent to the server.
    /// </summary>
    public enum StringFields
    {
        DATA1
    }
}
