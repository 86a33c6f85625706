namespace ClinicCoreSetting
{
    partial class frmChooseDBLogin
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
            this.listBox_DB = new System.Windows.Forms.ListBox();
            this.button_select = new System.Windows.Forms.Button();
            this.button_manual = new System.Windows.Forms.Button();
            this.button_default = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // listBox_DB
            // 
            this.listBox_DB.FormattingEnabled = true;
            this.listBox_DB.Location = new System.Drawing.Point(12, 12);
            this.listBox_DB.Name = "listBox_DB";
            this.listBox_DB.Size = new System.Drawing.Size(260, 199);
            this.listBox_DB.TabIndex = 0;
            // 
            // button_select
            // 
            this.button_select.Location = new System.Drawing.Point(197, 217);
            this.button_select.Name = "button_select";
            this.button_select.Size = new System.Drawing.Size(75, 23);
            this.button_select.TabIndex = 1;
            this.button_select.Text = "Select";
            this.button_select.UseVisualStyleBackColor = true;
            this.button_select.Click += new System.EventHandler(this.button_select_Click);
            // 
            // button_manual
            // 
            this.button_manual.Location = new System.Drawing.Point(116, 217);
            this.button_manual.Name = "button_manual";
            this.button_manual.Size = new System.Drawing.Size(75, 23);
            this.button_manual.TabIndex = 2;
            this.button_manual.Text = "Manual";
            this.button_manual.UseVisualStyleBackColor = true;
            this.button_manual.Click += new System.EventHandler(this.button_manual_Click);
            // 
            // button_default
            // 
            this.button_default.Location = new System.Drawing.Point(35, 217);
            this.button_default.Name = "button_default";
            this.button_default.Size = new System.Drawing.Size(75, 23);
            this.button_default.TabIndex = 3;
            this.button_default.Text = "Set Default";
            this.button_default.UseVisualStyleBackColor = true;
            this.button_default.Click += new System.EventHandler(this.button_default_Click);
            // 
            // frmChooseDBLogin
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 247);
            this.Controls.Add(this.button_default);
            this.Controls.Add(this.button_manual);
            this.Controls.Add(this.button_select);
            this.Controls.Add(this.listBox_DB);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmChooseDBLogin";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Select Database";
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ListBox listBox_DB;
        private System.Windows.Forms.Button button_select;
        private System.Windows.Forms.Button button_manual;
        private System.Windows.Forms.Button button_default;
    }
}
