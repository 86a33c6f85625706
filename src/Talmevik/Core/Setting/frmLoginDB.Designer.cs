namespace Talmevik.Core.Setting
{
    partial class frmLoginDB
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
            this.lblServer = new System.Windows.Forms.Label();
            this.txtServer = new System.Windows.Forms.TextBox();
            this.lblAuthentication = new System.Windows.Forms.Label();
            this.cboAuthentication = new System.Windows.Forms.ComboBox();
            this.lblUser = new System.Windows.Forms.Label();
            this.txtUser = new System.Windows.Forms.TextBox();
            this.lblPassword = new System.Windows.Forms.Label();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.lblDemographicCatalog = new System.Windows.Forms.Label();
            this.txtDemographicCatalog = new System.Windows.Forms.TextBox();
            this.lblMedicalCatalog = new System.Windows.Forms.Label();
            this.txtMedicalCatalog = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblServer
            // 
            this.lblServer.AutoSize = true;
            this.lblServer.Location = new System.Drawing.Point(12, 18);
            this.lblServer.Name = "lblServer";
            this.lblServer.Text = "Server:";
            // 
            // txtServer
            // 
            this.txtServer.Location = new System.Drawing.Point(130, 15);
            this.txtServer.Name = "txtServer";
            this.txtServer.Size = new System.Drawing.Size(200, 20);
            this.txtServer.TabIndex = 0;
            // 
            // lblAuthentication
            // 
            this.lblAuthentication.AutoSize = true;
            this.lblAuthentication.Location = new System.Drawing.Point(12, 44);
            this.lblAuthentication.Name = "lblAuthentication";
            this.lblAuthentication.Text = "Authentication:";
            // 
            // cboAuthentication
            // 
            this.cboAuthentication.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboAuthentication.Items.AddRange(new object[] {
            "SQL Server authentication",
            "Windows authentication"});
            this.cboAuthentication.Location = new System.Drawing.Point(130, 41);
            this.cboAuthentication.Name = "cboAuthentication";
            this.cboAuthentication.Size = new System.Drawing.Size(200, 20);
            this.cboAuthentication.TabIndex = 1;
            this.cboAuthentication.SelectedIndexChanged += new System.EventHandler(this.cboAuthentication_SelectedIndexChanged);
            // 
            // lblUser
            // 
            this.lblUser.AutoSize = true;
            this.lblUser.Location = new System.Drawing.Point(12, 70);
            this.lblUser.Name = "lblUser";
            this.lblUser.Text = "User name:";
            // 
            // txtUser
            // 
            this.txtUser.Location = new System.Drawing.Point(130, 67);
            this.txtUser.Name = "txtUser";
            this.txtUser.Size = new System.Drawing.Size(200, 20);
            this.txtUser.TabIndex = 2;
            // 
            // lblPassword
            // 
            this.lblPassword.AutoSize = true;
            this.lblPassword.Location = new System.Drawing.Point(12, 96);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Text = "Password:";
            // 
            // txtPassword
            // 
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Location = new System.Drawing.Point(130, 93);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Size = new System.Drawing.Size(200, 20);
            this.txtPassword.TabIndex = 3;
            // 
            // lblDemographicCatalog
            // 
            this.lblDemographicCatalog.AutoSize = true;
            this.lblDemographicCatalog.Location = new System.Drawing.Point(12, 122);
            this.lblDemographicCatalog.Name = "lblDemographicCatalog";
            this.lblDemographicCatalog.Text = "Demographic catalog:";
            // 
            // txtDemographicCatalog
            // 
            this.txtDemographicCatalog.Location = new System.Drawing.Point(130, 119);
            this.txtDemographicCatalog.Name = "txtDemographicCatalog";
            this.txtDemographicCatalog.Size = new System.Drawing.Size(200, 20);
            this.txtDemographicCatalog.TabIndex = 4;
            // 
            // lblMedicalCatalog
            // 
            this.lblMedicalCatalog.AutoSize = true;
            this.lblMedicalCatalog.Location = new System.Drawing.Point(12, 148);
            this.lblMedicalCatalog.Name = "lblMedicalCatalog";
            this.lblMedicalCatalog.Text = "Medical catalog:";
            // 
            // txtMedicalCatalog
            // 
            this.txtMedicalCatalog.Location = new System.Drawing.Point(130, 145);
            this.txtMedicalCatalog.Name = "txtMedicalCatalog";
            this.txtMedicalCatalog.Size = new System.Drawing.Size(200, 20);
            this.txtMedicalCatalog.TabIndex = 5;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(174, 172);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 6;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(255, 172);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // frmLoginDB
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(344, 207);
            this.Controls.Add(this.lblServer);
            this.Controls.Add(this.txtServer);
            this.Controls.Add(this.lblAuthentication);
            this.Controls.Add(this.cboAuthentication);
            this.Controls.Add(this.lblUser);
            this.Controls.Add(this.txtUser);
            this.Controls.Add(this.lblPassword);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.lblDemographicCatalog);
            this.Controls.Add(this.txtDemographicCatalog);
            this.Controls.Add(this.lblMedicalCatalog);
            this.Controls.Add(this.txtMedicalCatalog);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmLoginDB";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Database Login";
            this.Load += new System.EventHandler(this.frmLoginDB_Load);
            this.Shown += new System.EventHandler(this.frmLoginDB_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        protected System.Windows.Forms.Label lblServer;
        protected System.Windows.Forms.TextBox txtServer;
        protected System.Windows.Forms.Label lblAuthentication;
        protected System.Windows.Forms.ComboBox cboAuthentication;
        protected System.Windows.Forms.Label lblUser;
        protected System.Windows.Forms.TextBox txtUser;
        protected System.Windows.Forms.Label lblPassword;
        protected System.Windows.Forms.TextBox txtPassword;
        protected System.Windows.Forms.Label lblDemographicCatalog;
        protected System.Windows.Forms.TextBox txtDemographicCatalog;
        protected System.Windows.Forms.Label lblMedicalCatalog;
        protected System.Windows.Forms.TextBox txtMedicalCatalog;
        protected System.Windows.Forms.Button btnOK;
        protected System.Windows.Forms.Button btnCancel;
    }
}
