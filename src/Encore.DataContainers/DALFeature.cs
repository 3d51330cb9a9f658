namespace Encore.DataContainers
{
    /// <summary>
    /// A feature set of the data access layer.
    /// </summary>
    public class DALFeature
    {
    }
}
