// Stand-in for Zentevik ActiveReports' report data containers (ContactMethodType).
namespace Zentevik.Obtedex.ActiveReports.DataContainers
{
    /// <summary>
    /// The ways to contact a physician.
    /// </summary>
    public enum ContactMethodType
    {
        Email,
        Phone,
        Fax
    }
}
