namespace Talmevik.Common
{
    /// <summary>
    /// How serious a message that GeneralUtils shows is.
    /// </summary>
    public enum eErrroLevel
    {
        ERROR
    }
}
