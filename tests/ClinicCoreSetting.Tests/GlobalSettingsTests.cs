/*
 * Checks the appointment and Medicare Online global settings through their shared instances.
 * Covered here are their defaults, saving and reading back, the working hour range rules, and the
 * SMS word lists built from the configured strings. Each test expects the defaults at its start,
 * as the first assertions of the first and third tests show.
 */
namespace ClinicCoreSetting.Tests
{
    using System;
    using Talmevik.Common;
    using Talmevik.Core;
    using Talmevik.Core.Dal;
    using Talmevik.Core.Setting;
    using Xunit;

    public class GlobalSettingsTests : ClinicTest
    {
        private readonly AppointmentGlobalSetting _setting = AppointmentGlobalSetting.Instance;

        [Fact]
        public void AppointmentSettingsStartFromTheirDefaultsAndSurviveANewStart()
        {
            Assert.Equal(8, _setting.App_WorkingHourStart);
            Assert.Equal(eAutoCorrectCaseMode.Upper, _setting.App_NameCharacterCasing);
            Assert.Equal(eDoctorSortType.ListOrder, _setting.App_DoctorSortType);
            Assert.Equal("Firstname Surname", _setting.App_NameFormat);

            _setting.App_WorkingHourStart = 9;
            _setting.App_DoctorSortType = eDoctorSortType.Alphabetical;
            _setting.AP_SMSAddRepliedText = "Answered";
            _setting.Save();

            // A second instance built through the non-public constructor must read what Save
            // stored, as a fresh start of the program would.
            var restarted = (AppointmentGlobalSetting)Activator.CreateInstance(typeof(AppointmentGlobalSetting), true);
            Assert.Equal(9, restarted.App_WorkingHourStart);
            Assert.Equal(eDoctorSortType.Alphabetical, restarted.App_DoctorSortType);
            Assert.Equal("Answered", restarted.AP_SMSAddRepliedText);
        }

        [Fact]
        public void WorkingHoursRejectAStartAfterTheEndAndClampTheEnd()
        {
            // With the default hours 8 to 17, a start of 17 is not below the end, so it is
            // rejected and stays 8. An end of 8 is rejected the same way.
            _setting.App_WorkingHourStart = 17;
            Assert.Equal(8, _setting.App_WorkingHourStart);
            _setting.App_WorkingHourEnd = 8;
            Assert.Equal(17, _setting.App_WorkingHourEnd);

            // An end of 30 is clamped to 24. After that a start of 18 is below the end and is
            // accepted.
            _setting.App_WorkingHourEnd = 30;
            Assert.Equal(24, _setting.App_WorkingHourEnd);
            _setting.App_WorkingHourStart = 18;
            Assert.Equal(18, _setting.App_WorkingHourStart);
        }

        [Fact]
        public void SmsWordsAreSplitLowercasedAndSplitAgainAfterAChange()
        {
            // The words come from the semicolon-separated string in lower case. They are rebuilt
            // after each change of the string, as the later reassignment to OK shows.
            Assert.Equal(new[] { "confirm" }, _setting.AP_SMSConfirmWords);
            _setting.AP_SMSConfirmString = "CONFIRM;Yes";
            _setting.AP_SMSCancelString = "Cancel;NO";

            Assert.Equal(new[] { "confirm", "yes" }, _setting.AP_SMSConfirmWords);
            Assert.Equal(new[] { "cancel", "no" }, _setting.AP_SMSCancelWords);
            _setting.AP_SMSConfirmString = "OK";
            Assert.Equal(new[] { "ok" }, _setting.AP_SMSConfirmWords);
        }

        [Fact]
        public void MedicareOnlineSettingsCopyDtosAndSaveIntoGlobalInfo()
        {
            var setting = GlobalMedicareOnlineSetting.Instance;
            // FromDto copies the DTO's values. Save then sets the static GlobalInfo server and
            // recipient.
            setting.FromDto(new MedicareOnlineSettingDTO { Server = "mo.example", Recipient = "clinic-7", MedicareOnlineUsed = false });
            setting.Save();

            Assert.Equal("mo.example", GlobalInfo.MedicareOnlineServer);
            Assert.Equal("clinic-7", GlobalInfo.MedicareOnlineRecipient);
            // Reload reads the saved values back, so the DTO also shows that MedicareOnlineUsed
            // false was stored.
            setting.Reload();
            var dto = setting.ToDto();
            Assert.Equal("clinic-7", dto.Recipient);
            Assert.False(dto.MedicareOnlineUsed);
        }
    }
}
