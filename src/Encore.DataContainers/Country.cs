namespace Encore.DataContainers
{
    /// <summary>
    /// The countries a clinic can be in, by ISO 3166 alpha-3 code.
    /// </summary>
    public enum Country
    {
        USA,
        CAN,
        FRA,
        DEU,
        GBR,
        CHN,
        MAC,
        HKG,
        JPN
    }
}
