namespace ClinicCoreSetting.Example
{
    partial class frmClinicSettings
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.lifeCardConfigCtrl = new ClinicCoreSetting.LifeCardConfigCtrl();
            this.hiMedisecureSettingCtrl = new Talmevik.Core.Setting.HIMedisecureSettingCtrl();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnAppointmentSetting = new System.Windows.Forms.Button();
            this.btnChooseDatabase = new System.Windows.Forms.Button();
            this.btnDatabaseLogin = new System.Windows.Forms.Button();
            this.btnDaySurgeryLogin = new System.Windows.Forms.Button();
            this.btnRunSQLScript = new System.Windows.Forms.Button();
            this.btnImportP2K = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lifeCardConfigCtrl
            // 
            this.lifeCardConfigCtrl.Location = new System.Drawing.Point(0, 0);
            this.lifeCardConfigCtrl.Name = "lifeCardConfigCtrl";
            this.lifeCardConfigCtrl.Size = new System.Drawing.Size(493, 252);
            this.lifeCardConfigCtrl.TabIndex = 0;
            // 
            // hiMedisecureSettingCtrl
            // 
            this.hiMedisecureSettingCtrl.Location = new System.Drawing.Point(500, 0);
            this.hiMedisecureSettingCtrl.Name = "hiMedisecureSettingCtrl";
            this.hiMedisecureSettingCtrl.Size = new System.Drawing.Size(417, 460);
            this.hiMedisecureSettingCtrl.TabIndex = 1;
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(12, 270);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(114, 26);
            this.btnSave.TabIndex = 2;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnAppointmentSetting
            // 
            this.btnAppointmentSetting.Location = new System.Drawing.Point(132, 270);
            this.btnAppointmentSetting.Name = "btnAppointmentSetting";
            this.btnAppointmentSetting.Size = new System.Drawing.Size(114, 26);
            this.btnAppointmentSetting.TabIndex = 3;
            this.btnAppointmentSetting.Text = "Appointment settings";
            this.btnAppointmentSetting.UseVisualStyleBackColor = true;
            this.btnAppointmentSetting.Click += new System.EventHandler(this.btnAppointmentSetting_Click);
            // 
            // btnChooseDatabase
            // 
            this.btnChooseDatabase.Location = new System.Drawing.Point(252, 270);
            this.btnChooseDatabase.Name = "btnChooseDatabase";
            this.btnChooseDatabase.Size = new System.Drawing.Size(114, 26);
            this.btnChooseDatabase.TabIndex = 4;
            this.btnChooseDatabase.Text = "Choose database";
            this.btnChooseDatabase.UseVisualStyleBackColor = true;
            this.btnChooseDatabase.Click += new System.EventHandler(this.btnChooseDatabase_Click);
            // 
            // btnDatabaseLogin
            // 
            this.btnDatabaseLogin.Location = new System.Drawing.Point(372, 270);
            this.btnDatabaseLogin.Name = "btnDatabaseLogin";
            this.btnDatabaseLogin.Size = new System.Drawing.Size(114, 26);
            this.btnDatabaseLogin.TabIndex = 5;
            this.btnDatabaseLogin.Text = "Database login";
            this.btnDatabaseLogin.UseVisualStyleBackColor = true;
            this.btnDatabaseLogin.Click += new System.EventHandler(this.btnDatabaseLogin_Click);
            // 
            // btnDaySurgeryLogin
            // 
            this.btnDaySurgeryLogin.Location = new System.Drawing.Point(12, 302);
            this.btnDaySurgeryLogin.Name = "btnDaySurgeryLogin";
            this.btnDaySurgeryLogin.Size = new System.Drawing.Size(114, 26);
            this.btnDaySurgeryLogin.TabIndex = 6;
            this.btnDaySurgeryLogin.Text = "Day surgery login";
            this.btnDaySurgeryLogin.UseVisualStyleBackColor = true;
            this.btnDaySurgeryLogin.Click += new System.EventHandler(this.btnDaySurgeryLogin_Click);
            // 
            // btnRunSQLScript
            // 
            this.btnRunSQLScript.Location = new System.Drawing.Point(132, 302);
            this.btnRunSQLScript.Name = "btnRunSQLScript";
            this.btnRunSQLScript.Size = new System.Drawing.Size(114, 26);
            this.btnRunSQLScript.TabIndex = 7;
            this.btnRunSQLScript.Text = "Run SQL script";
            this.btnRunSQLScript.UseVisualStyleBackColor = true;
            this.btnRunSQLScript.Click += new System.EventHandler(this.btnRunSQLScript_Click);
            // 
            // btnImportP2K
            // 
            this.btnImportP2K.Location = new System.Drawing.Point(252, 302);
            this.btnImportP2K.Name = "btnImportP2K";
            this.btnImportP2K.Size = new System.Drawing.Size(114, 26);
            this.btnImportP2K.TabIndex = 8;
            this.btnImportP2K.Text = "Import from P2K";
            this.btnImportP2K.UseVisualStyleBackColor = true;
            this.btnImportP2K.Click += new System.EventHandler(this.btnImportP2K_Click);
            // 
            // frmClinicSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(924, 464);
            this.Controls.Add(this.lifeCardConfigCtrl);
            this.Controls.Add(this.hiMedisecureSettingCtrl);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnAppointmentSetting);
            this.Controls.Add(this.btnChooseDatabase);
            this.Controls.Add(this.btnDatabaseLogin);
            this.Controls.Add(this.btnDaySurgeryLogin);
            this.Controls.Add(this.btnRunSQLScript);
            this.Controls.Add(this.btnImportP2K);
            this.Name = "frmClinicSettings";
            this.Text = "Clinic settings";
            this.ResumeLayout(false);
        }

        #endregion

        private ClinicCoreSetting.LifeCardConfigCtrl lifeCardConfigCtrl;
        private Talmevik.Core.Setting.HIMedisecureSettingCtrl hiMedisecureSettingCtrl;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnAppointmentSetting;
        private System.Windows.Forms.Button btnChooseDatabase;
        private System.Windows.Forms.Button btnDatabaseLogin;
        private System.Windows.Forms.Button btnDaySurgeryLogin;
        private System.Windows.Forms.Button btnRunSQLScript;
        private System.Windows.Forms.Button btnImportP2K;
    }
}
