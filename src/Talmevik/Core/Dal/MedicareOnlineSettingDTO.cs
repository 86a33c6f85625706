namespace Talmevik.Core.Dal
{
    /// <summary>
    /// The Medicare Online settings as plain values, copied to and from GlobalMedicareOnlineSetting.
    /// </summary>
    public class MedicareOnlineSettingDTO
    {
        public string Recipient { get; set; }

        public string Server { get; set; }

        public bool MedicareOnlineUsed { get; set; }
    }
}
