namespace Talmevik.Common
{
    /// <summary>
    /// Doctors listed in their list order or alphabetically. The member names are stored as setting
    /// values, so they must not be renamed.
    /// </summary>
    public enum eDoctorSortType
    {
        ListOrder,
        Alphabetical
    }
}
