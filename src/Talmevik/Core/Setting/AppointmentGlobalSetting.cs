/*
 * Holds the appointment options as user-scoped settings, read and written through
 * ApplicationSettingsBase and stored by ClinicCoreSqlSettingProvider, with StringEditor offering a
 * multi-line text dialog for property grids. A single shared instance is reached through Instance.
 * Category, DisplayName and Description drive how a property grid shows each option, and
 * Browsable(false) hides the template and type ids from it. The working-hour setters refuse values
 * that would put the start at or after the end. The SMS reply strings are turned into lower-case
 * word lists on demand, and those lists are rebuilt after the strings change.
 */
using Talmevik.Common;
using Talmevik.Core.Setting;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Configuration;


namespace Talmevik.Core.Setting
{
    /// <summary>
    /// A modal editor, so a property grid shows an ellipsis button that opens TextEditForm instead
    /// of editing the value in place.
    /// </summary>
    public class StringEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        /// <summary>
        /// Without the editor service, or when the dialog closes with anything other than OK, the
        /// original value is returned unchanged. On OK the result is always the text box string,
        /// even if the incoming value was of another type.
        /// </summary>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            IWindowsFormsEditorService edSvc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));

            if (edSvc != null)
            {
                using (TextEditForm EditorView = new TextEditForm())
                {
                    if (value != null)
                    {
                        // Null stays as an empty text box rather than being turned into a string.
                        EditorView.Value = value.ToString();
                    }

                    if (edSvc.ShowDialog(EditorView) == DialogResult.OK)
                    {
                        value = EditorView.Value;
                    }
                }
            }
            return value;
        }

        /// <summary>
        /// A plain form built in code: a multi-line text box fills the window and an OK button sits
        /// along the bottom.
        /// </summary>
        private class TextEditForm : Form
        {
            private TextBox textbox;
            private Button okButton;

            public TextEditForm()
            {
                textbox = new TextBox();
                this.Controls.Add(textbox);
                this.okButton = new Button();
                okButton.Text = "OK";
                textbox.Multiline = true;
                textbox.Dock = DockStyle.Fill;
                okButton.Dock = DockStyle.Bottom;
                // Setting the button's DialogResult makes a click close the modal dialog with OK,
                // which is the only path that saves the edited text.
                okButton.DialogResult = DialogResult.OK;
                this.Controls.Add(okButton);
                ShowInTaskbar = false;
                StartPosition = FormStartPosition.CenterParent;
                this.Text = "String Editor";
                

                Size = new System.Drawing.Size(600, 350);
            }

            public string Value
            {
                get { return textbox.Text; }

                set { textbox.Text = value; }
            }
        }
    }
}



namespace ClinicCoreSetting
{
    /// <summary>
    /// The attribute routes loading and saving of every property below through
    /// ClinicCoreSqlSettingProvider instead of the default local file provider.
    /// </summary>
    [SettingsProvider(typeof(ClinicCoreSqlSettingProvider))]
    public class AppointmentGlobalSetting : ApplicationSettingsBase
    {
        #region Appointment Setting

        private const string _appointmentSetting = "Appointment setting";
        #endregion Appointment Setting

        #region Members

        /// <summary>
        /// Created on the first read of Instance and reused afterwards; the private constructor
        /// keeps other code from making a second copy.
        /// </summary>
        private static AppointmentGlobalSetting _instance;

        #endregion Members

        #region Properties
        public static AppointmentGlobalSetting Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new AppointmentGlobalSetting();
                }
                return _instance;
            }
        }

        private AppointmentGlobalSetting()
        {
        }

        #endregion Properties

        [UserScopedSetting()]
        [Description("Working hour start")]
        [Category(_appointmentSetting)]
        [DisplayName("Working hour start")]
        [DefaultSettingValue("8")]
        public byte App_WorkingHourStart
        {
            get
            {
                return (byte)this["App_WorkingHourStart"];
            }
            // A rejected value is dropped silently, so the order of assignments matters. With the
            // defaults 8 to 17, moving to 18 to 20 needs the end set first: setting the start to
            // 18 first is ignored because 18 >= 17.
            set
            {
                // not allow hours start great then or equal hours end
                if (value >= App_WorkingHourEnd) return;

                if (value > 23) value = 23;
                this["App_WorkingHourStart"] = value;
            }
        }


        [UserScopedSetting()]
        [Description("Working hour end")]
        [Category(_appointmentSetting)]
        [DisplayName("Working hour end")]
        [DefaultSettingValue("17")]
        public byte App_WorkingHourEnd
        {
            get
            {
                return (byte)this["App_WorkingHourEnd"];
            }
            set
            {
                // not allow hours end less than or equal hours start
                if (value <= App_WorkingHourStart) return;

                // Values above 24 are clamped rather than refused: with the start at 8, assigning
                // 30 stores 24.
                if (value > 24) value = 24;
                this["App_WorkingHourEnd"] = value;
            }
        }

        [UserScopedSetting()]
        [Description("Show patient's phone number on appointment screen")]
        [Category(_appointmentSetting)]
        [DisplayName("Show patient's phone")]
        [DefaultSettingValue("false")]
        public bool App_ShowPatientPhone
        {
            get
            {
                return (bool)this["App_ShowPatientPhone"];
            }
            set
            {
                this["App_ShowPatientPhone"] = value;
            }
        }

        [UserScopedSetting()]
        [Browsable(false)]
        [DefaultSettingValue("1")]
        public int App_DefaultApptType
        {
            get
            {
                return (int)this["App_DefaultApptType"];
            }
            set
            {
                this["App_DefaultApptType"] = value;
            }
        }

        [UserScopedSetting()]
        [Browsable(false)]
        [DefaultSettingValue("-1")]
        public int App_DefaultSMSTemplate
        {
            get
            {
                return (int)this["App_DefaultSMSTemplate"];
            }
            set
            {
                this["App_DefaultSMSTemplate"] = value;
            }
        }

        [UserScopedSetting()]
        [Browsable(false)]
        [DefaultSettingValue("-1")]
        public int App_DefaultEmailTemplate
        {
            get
            {
                return (int)this["App_DefaultEmailTemplate"];
            }
            set
            {
                this["App_DefaultEmailTemplate"] = value;
            }
        }

        /// <summary>
        /// A static cache built from AP_SMSConfirmString and cleared by that property's setter, so
        /// the split runs once per value.
        /// </summary>
        private static IList<string> _SMSConfirmWords;
        [UserScopedSetting]
        [Browsable(false)]
        public IList<string> AP_SMSConfirmWords
        {
            get
            {
                if (_SMSConfirmWords == null && AP_SMSConfirmString != null)
                {
                    // The text is lower-cased, then split on semicolons: "CONFIRM;Yes" becomes
                    // ["confirm", "yes"], and a trailing semicolon, as in "YES;", adds an empty
                    // entry. A null string leaves the list null.
                    _SMSConfirmWords = AP_SMSConfirmString.ToLower().Split(';').ToList();
                }
                return _SMSConfirmWords;
            }
        }

        [UserScopedSetting()]
        [Description("Reply message confirm contains.")]
        [Category(_appointmentSetting)]
        [DisplayName("Reply message confirm contains (split by ; char)")]
        [DefaultSettingValue("CONFIRM")]
        public string AP_SMSConfirmString
        {
            get
            {
                return (string)this["AP_SMSConfirmString"];
            }
            set
            {
                this["AP_SMSConfirmString"] = value;
                // Clearing the cache makes the next read of AP_SMSConfirmWords split the new text.
                _SMSConfirmWords = null;
            }
        }

        /// <summary>
        /// Works the same way as the confirm list but from AP_SMSCancelString, whose setter clears
        /// it; the default "CANCEL" yields ["cancel"].
        /// </summary>
        private static IList<string> _SMSCancelWords;
        [UserScopedSetting]
        [Browsable(false)]
        public IList<string> AP_SMSCancelWords
        {
            get
            {
                if (_SMSCancelWords == null && AP_SMSCancelString != null)
                {
                    _SMSCancelWords = AP_SMSCancelString.ToLower().Split(';').ToList();
                }
                return _SMSCancelWords;
            }
        }


        [UserScopedSetting()]
        [Description("Add text after patient name if SMS replied.")]
        [Category(_appointmentSetting)]
        [DisplayName("Add text after patient name if SMS replied")]
        [DefaultSettingValue("Replied")]
        public string AP_SMSAddRepliedText
        {
            get
            {
                return (string)this["AP_SMSAddRepliedText"];
            }
            set
            {
                this["AP_SMSAddRepliedText"] = value;
            }
        }

        [UserScopedSetting()]
        [Description("Reply message cancel contains.")]
        [Category(_appointmentSetting)]
        [DisplayName("Reply message cancel contains (split by ; char)")]
        [DefaultSettingValue("CANCEL")]
        public string AP_SMSCancelString
        {
            get
            {
                return (string)this["AP_SMSCancelString"];
            }
            set
            {
                this["AP_SMSCancelString"] = value;
                // Clearing the cache makes the next read of AP_SMSCancelWords split the new text.
                _SMSCancelWords = null;
            }
        }

        [UserScopedSetting()]
        [Description("In patient search form: "
           + "\nTrue: create new patient in P2K"
           + "\nFalse: create new patient in Pracnet")]
        [Category(_appointmentSetting)]
        [DisplayName("Create patient in P2K")]
        [DefaultSettingValue("True")]
        public bool App_SearchForm_CreatePatientInP2K
        {
            get
            {
                return (bool)this["App_SearchForm_CreatePatientInP2K"];
            }
            set
            {
                this["App_SearchForm_CreatePatientInP2K"] = value;
            }
        }

        [UserScopedSetting()]
        [Description("Patient in Wait Room without show Invoice")]
        [Category(_appointmentSetting)]
        [DisplayName("Patient in Wait Room without show Invoice")]
        [DefaultSettingValue("true")]
        public bool App_NewWaitRoomWithoutShowInvoice
        {
            get
            {
                return (bool)this["App_NewWaitRoomWithoutShowInvoice"];
            }
            set
            {
                this["App_NewWaitRoomWithoutShowInvoice"] = value;
            }
        }

        [UserScopedSetting()]
        [Description("The number of days to check if this is the new patient.")]
        [Category(_appointmentSetting)]
        [DisplayName("Days to check new patient")]
        [DefaultSettingValue("15")]
        public int App_CheckNewPatientDays
        {
            get
            {
                return (int)this["App_CheckNewPatientDays"];
            }
            set
            {
                this["App_CheckNewPatientDays"] = value;
            }


        }

        /// <summary>
        /// The NameFormat type converter supplies the choices a property grid offers for this
        /// string; the stored value is whatever string the converter or caller sets.
        /// </summary>
        [UserScopedSetting()]
        [TypeConverter(typeof(NameFormat))]
        [DisplayName("Name format")]
        [Category(_appointmentSetting)]
        [Description("Format of display name in appointment")]
        [DefaultSettingValue("Firstname Surname")]
        public string App_NameFormat
        {
            get
            {
                return (string)this["App_NameFormat"];
            }
            set
            {
                this["App_NameFormat"] = value;
            }
        }

        /// <summary>
        /// The default "Upper" is parsed into the eAutoCorrectCaseMode member of that name when no
        /// stored value exists.
        /// </summary>
        [UserScopedSetting()]
        [DisplayName("Name character casing")]
        [Category(_appointmentSetting)]
        [Description("Name character casing")]
        [DefaultSettingValue("Upper")]
        public eAutoCorrectCaseMode App_NameCharacterCasing
        {
            get
            {
                return (eAutoCorrectCaseMode)this["App_NameCharacterCasing"];
            }
            set
            {
                this["App_NameCharacterCasing"] = value;
            }
        }

        [UserScopedSetting()]
        [DisplayName("Doctor sort by")]
        [Category(_appointmentSetting)]
        [Description("Sort doctor by list order or alphabetical order")]
        [DefaultSettingValue("ListOrder")]
        public eDoctorSortType App_DoctorSortType
        {
            get
            {
                return (eDoctorSortType)this["App_DoctorSortType"];
            }
            set
            {
                this["App_DoctorSortType"] = value;
            }
        }

        [UserScopedSetting()]
        [Description("ApptBook Show Cancel Menu")]
        [Category(_appointmentSetting)]
        [DisplayName("ApptBook Show Cancel Menu")]
        [DefaultSettingValue("true")]
        public bool App_ApptBookShowCancelMenu
        {
            get
            {
                return (bool)this["App_ApptBookShowCancelMenu"];
            }
            set
            {
                this["App_ApptBookShowCancelMenu"] = value;
            }
        }


    }
}
