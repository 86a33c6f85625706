namespace Talmevik.Core.Setting
{
    /// <summary>
    /// A named set of connection details that frmChooseDBLogin offers.
    /// </summary>
    public class ProfileDB : LocalDatabaseSetting
    {
        public string Name { get; set; }
    }
}
