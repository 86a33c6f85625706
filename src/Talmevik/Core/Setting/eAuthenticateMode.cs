namespace Talmevik.Core.Setting
{
    /// <summary>
    /// How the program logs in to SQL Server. The member names are stored as setting values, so
    /// they must not be renamed.
    /// </summary>
    public enum eAuthenticateMode
    {
        /// <summary>
        /// A SQL Server login: the stored user name and password.
        /// </summary>
        Fixed,

        /// <summary>
        /// Integrated security: the Windows user running the program.
        /// </summary>
        Trusted
    }
}
