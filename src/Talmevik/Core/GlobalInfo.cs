using Netha.HI.Adapter;
using Talmevik.Core.Setting;

namespace Talmevik.Core
{
    /// <summary>
    /// Values shared by the whole clinic program while it runs.
    /// </summary>
    public static class GlobalInfo
    {
        /// <summary>
        /// Kept in step with GlobalMedicareOnlineSetting each time it is saved.
        /// </summary>
        public static string MedicareOnlineServer { get; set; }

        public static string MedicareOnlineRecipient { get; set; }

        /// <summary>
        /// The helper is told the clinic's hyphen choice as it stands now, so SetHyphen follows the
        /// saved setting.
        /// </summary>
        public static HIHelper GetIHIHelper()
        {
            return new HIHelper { ShowHyphen = RecallGlobalSetting.Instance.HIService_ShowHyphen };
        }
    }
}
