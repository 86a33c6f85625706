namespace Talmevik.Core.Setting
{
    partial class HIMedisecureSettingCtrl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.Windows.Forms.Label label5;
            System.Windows.Forms.Label lbl;
            System.Windows.Forms.Label titleLabel;
            System.Windows.Forms.Label label1;
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.chkShowHIHyphen = new System.Windows.Forms.CheckBox();
            this.txtAddress = new System.Windows.Forms.TextBox();
            this.txtOrgDetail = new System.Windows.Forms.TextBox();
            this.txtOrgName = new System.Windows.Forms.TextBox();
            this.btHISetting = new System.Windows.Forms.Button();
            this.btValidateHPIO = new System.Windows.Forms.Button();
            this.txHPIO = new System.Windows.Forms.MaskedTextBox();
            this.chkEnableHI = new System.Windows.Forms.CheckBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.btnMediSecureSetting = new System.Windows.Forms.Button();
            this.chkUseMediSecure = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chkUsePCEHR = new System.Windows.Forms.CheckBox();
            this.btnPCEHRSetting = new System.Windows.Forms.Button();
            label5 = new System.Windows.Forms.Label();
            lbl = new System.Windows.Forms.Label();
            titleLabel = new System.Windows.Forms.Label();
            label1 = new System.Windows.Forms.Label();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Location = new System.Drawing.Point(101, 66);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(39, 13);
            label5.TabIndex = 26;
            label5.Text = "HPI-O:";
            // 
            // lbl
            // 
            lbl.AutoSize = true;
            lbl.Location = new System.Drawing.Point(37, 118);
            lbl.Name = "lbl";
            lbl.Size = new System.Drawing.Size(102, 13);
            lbl.TabIndex = 32;
            lbl.Text = "Organisation details:";
            // 
            // titleLabel
            // 
            titleLabel.AutoSize = true;
            titleLabel.Location = new System.Drawing.Point(41, 92);
            titleLabel.Name = "titleLabel";
            titleLabel.Size = new System.Drawing.Size(98, 13);
            titleLabel.TabIndex = 33;
            titleLabel.Text = "Organisation name:";
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(91, 141);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(48, 13);
            label1.TabIndex = 35;
            label1.Text = "Address:";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.chkShowHIHyphen);
            this.groupBox3.Controls.Add(label1);
            this.groupBox3.Controls.Add(this.txtAddress);
            this.groupBox3.Controls.Add(lbl);
            this.groupBox3.Controls.Add(this.txtOrgDetail);
            this.groupBox3.Controls.Add(titleLabel);
            this.groupBox3.Controls.Add(this.txtOrgName);
            this.groupBox3.Controls.Add(this.btHISetting);
            this.groupBox3.Controls.Add(this.btValidateHPIO);
            this.groupBox3.Controls.Add(this.txHPIO);
            this.groupBox3.Controls.Add(label5);
            this.groupBox3.Controls.Add(this.chkEnableHI);
            this.groupBox3.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox3.Location = new System.Drawing.Point(0, 0);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(417, 257);
            this.groupBox3.TabIndex = 2;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Health identifier";
            // 
            // chkShowHIHyphen
            // 
            this.chkShowHIHyphen.AutoSize = true;
            this.chkShowHIHyphen.Location = new System.Drawing.Point(145, 19);
            this.chkShowHIHyphen.Name = "chkShowHIHyphen";
            this.chkShowHIHyphen.Size = new System.Drawing.Size(107, 17);
            this.chkShowHIHyphen.TabIndex = 0;
            this.chkShowHIHyphen.Text = "Show HI Hyphen";
            this.chkShowHIHyphen.UseVisualStyleBackColor = true;
            // 
            // txtAddress
            // 
            this.txtAddress.Location = new System.Drawing.Point(146, 141);
            this.txtAddress.Multiline = true;
            this.txtAddress.Name = "txtAddress";
            this.txtAddress.ReadOnly = true;
            this.txtAddress.Size = new System.Drawing.Size(196, 63);
            this.txtAddress.TabIndex = 5;
            // 
            // txtOrgDetail
            // 
            this.txtOrgDetail.Location = new System.Drawing.Point(145, 115);
            this.txtOrgDetail.Name = "txtOrgDetail";
            this.txtOrgDetail.ReadOnly = true;
            this.txtOrgDetail.Size = new System.Drawing.Size(196, 20);
            this.txtOrgDetail.TabIndex = 4;
            // 
            // txtOrgName
            // 
            this.txtOrgName.Location = new System.Drawing.Point(145, 89);
            this.txtOrgName.Name = "txtOrgName";
            this.txtOrgName.Size = new System.Drawing.Size(196, 20);
            this.txtOrgName.TabIndex = 3;
            // 
            // btHISetting
            // 
            this.btHISetting.Location = new System.Drawing.Point(146, 210);
            this.btHISetting.Name = "btHISetting";
            this.btHISetting.Size = new System.Drawing.Size(75, 24);
            this.btHISetting.TabIndex = 6;
            this.btHISetting.Text = "&HI Setting";
            this.btHISetting.UseVisualStyleBackColor = true;
            this.btHISetting.Click += new System.EventHandler(this.btHISetting_Click);
            // 
            // btValidateHPIO
            // 
            this.btValidateHPIO.Location = new System.Drawing.Point(241, 210);
            this.btValidateHPIO.Name = "btValidateHPIO";
            this.btValidateHPIO.Size = new System.Drawing.Size(100, 24);
            this.btValidateHPIO.TabIndex = 7;
            this.btValidateHPIO.Text = "Search HPI-O";
            this.btValidateHPIO.UseVisualStyleBackColor = true;
            this.btValidateHPIO.Click += new System.EventHandler(this.btValidateHPIO_Click);
            // 
            // txHPIO
            // 
            this.txHPIO.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txHPIO.Location = new System.Drawing.Point(146, 63);
            this.txHPIO.Mask = "0000-0000-0000-0000";
            this.txHPIO.Name = "txHPIO";
            this.txHPIO.Size = new System.Drawing.Size(195, 20);
            this.txHPIO.TabIndex = 2;
            this.txHPIO.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txHPIO.TextMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
            this.txHPIO.Validating += new System.ComponentModel.CancelEventHandler(this.txHPIO_Validating);
            // 
            // chkEnableHI
            // 
            this.chkEnableHI.AutoSize = true;
            this.chkEnableHI.Location = new System.Drawing.Point(146, 40);
            this.chkEnableHI.Name = "chkEnableHI";
            this.chkEnableHI.Size = new System.Drawing.Size(96, 17);
            this.chkEnableHI.TabIndex = 1;
            this.chkEnableHI.Text = "Use HI service";
            this.chkEnableHI.UseVisualStyleBackColor = true;
            this.chkEnableHI.CheckedChanged += new System.EventHandler(this.chkEnableHI_CheckedChanged);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.btnMediSecureSetting);
            this.groupBox4.Controls.Add(this.chkUseMediSecure);
            this.groupBox4.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox4.Location = new System.Drawing.Point(0, 257);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(417, 70);
            this.groupBox4.TabIndex = 3;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "MediSecure integration";
            // 
            // btnMediSecureSetting
            // 
            this.btnMediSecureSetting.Location = new System.Drawing.Point(146, 37);
            this.btnMediSecureSetting.Name = "btnMediSecureSetting";
            this.btnMediSecureSetting.Size = new System.Drawing.Size(75, 23);
            this.btnMediSecureSetting.TabIndex = 1;
            this.btnMediSecureSetting.Text = "Setting";
            this.btnMediSecureSetting.UseVisualStyleBackColor = true;
            this.btnMediSecureSetting.Click += new System.EventHandler(this.btnMediSecureSetting_Click);
            // 
            // chkUseMediSecure
            // 
            this.chkUseMediSecure.AutoSize = true;
            this.chkUseMediSecure.Location = new System.Drawing.Point(146, 15);
            this.chkUseMediSecure.Name = "chkUseMediSecure";
            this.chkUseMediSecure.Size = new System.Drawing.Size(105, 17);
            this.chkUseMediSecure.TabIndex = 0;
            this.chkUseMediSecure.Text = "Use MediSecure";
            this.chkUseMediSecure.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.chkUsePCEHR);
            this.groupBox1.Controls.Add(this.btnPCEHRSetting);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox1.Location = new System.Drawing.Point(0, 327);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(417, 77);
            this.groupBox1.TabIndex = 4;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "My Health Record  integration";
            // 
            // chkUsePCEHR
            // 
            this.chkUsePCEHR.AutoSize = true;
            this.chkUsePCEHR.Location = new System.Drawing.Point(143, 22);
            this.chkUsePCEHR.Name = "chkUsePCEHR";
            this.chkUsePCEHR.Size = new System.Drawing.Size(134, 17);
            this.chkUsePCEHR.TabIndex = 1;
            this.chkUsePCEHR.Text = "Use My Health Record";
            this.chkUsePCEHR.UseVisualStyleBackColor = true;
            this.chkUsePCEHR.CheckedChanged += new System.EventHandler(this.chkUsePCEHR_CheckedChanged);
            // 
            // btnPCEHRSetting
            // 
            this.btnPCEHRSetting.Location = new System.Drawing.Point(142, 45);
            this.btnPCEHRSetting.Name = "btnPCEHRSetting";
            this.btnPCEHRSetting.Size = new System.Drawing.Size(76, 23);
            this.btnPCEHRSetting.TabIndex = 0;
            this.btnPCEHRSetting.Text = "Setting";
            this.btnPCEHRSetting.UseVisualStyleBackColor = true;
            this.btnPCEHRSetting.Click += new System.EventHandler(this.btnPCEHRSetting_Click);
            // 
            // HIMedisecureSettingCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox3);
            this.Name = "HIMedisecureSettingCtrl";
            this.Size = new System.Drawing.Size(417, 503);
            this.Load += new System.EventHandler(this.HIMedisecureSettingCtrl_Load);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.MaskedTextBox txHPIO;
        private System.Windows.Forms.CheckBox chkEnableHI;
        private System.Windows.Forms.Button btHISetting;
        private System.Windows.Forms.Button btValidateHPIO;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Button btnMediSecureSetting;
        private System.Windows.Forms.CheckBox chkUseMediSecure;
        private System.Windows.Forms.TextBox txtOrgDetail;
        private System.Windows.Forms.TextBox txtOrgName;
        private System.Windows.Forms.TextBox txtAddress;
        private System.Windows.Forms.CheckBox chkShowHIHyphen;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox chkUsePCEHR;
        private System.Windows.Forms.Button btnPCEHRSetting;
    }
}
