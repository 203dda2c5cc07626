namespace ZenreNor.Mobile.Modules.Measurements.Publics.ViewModelFields
{
    /// <summary>
    /// The float fields of a parameter value; the member names are the field names sent to the server.
    /// </summary>
    public enum FloatFields
    {
        FLOAT1,
        FLOAT2,
        FLOAT3
    }
}
