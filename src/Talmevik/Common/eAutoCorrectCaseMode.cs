namespace Talmevik.Common
{
    /// <summary>
    /// How typed names are re-cased. The member names are stored as setting values, so they must
    /// not be renamed.
    /// </summary>
    public enum eAutoCorrectCaseMode
    {
        None,
        Upper,
        Lower
    }
}
