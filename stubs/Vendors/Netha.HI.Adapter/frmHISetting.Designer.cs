// Stand-in for the Healthcare Identifiers service client (Netha.HI.Adapter): the setting dialog's
// layout.
namespace Netha.HI.Adapter
{
    partial class frmHISetting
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
            this.lblCertificateFile = new System.Windows.Forms.Label();
            this.txtCertificateFile = new System.Windows.Forms.TextBox();
            this.lblDirectoryFile = new System.Windows.Forms.Label();
            this.txtDirectoryFile = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblCertificateFile
            // 
            this.lblCertificateFile.AutoSize = true;
            this.lblCertificateFile.Location = new System.Drawing.Point(12, 15);
            this.lblCertificateFile.Name = "lblCertificateFile";
            this.lblCertificateFile.Text = "Certificate file:";
            // 
            // txtCertificateFile
            // 
            this.txtCertificateFile.Location = new System.Drawing.Point(110, 12);
            this.txtCertificateFile.Name = "txtCertificateFile";
            this.txtCertificateFile.Size = new System.Drawing.Size(260, 20);
            this.txtCertificateFile.TabIndex = 0;
            // 
            // lblDirectoryFile
            // 
            this.lblDirectoryFile.AutoSize = true;
            this.lblDirectoryFile.Location = new System.Drawing.Point(12, 41);
            this.lblDirectoryFile.Name = "lblDirectoryFile";
            this.lblDirectoryFile.Text = "Directory file:";
            // 
            // txtDirectoryFile
            // 
            this.txtDirectoryFile.Location = new System.Drawing.Point(110, 38);
            this.txtDirectoryFile.Name = "txtDirectoryFile";
            this.txtDirectoryFile.Size = new System.Drawing.Size(260, 20);
            this.txtDirectoryFile.TabIndex = 1;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(214, 70);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(295, 70);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            // 
            // frmHISetting
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(384, 105);
            this.Controls.Add(this.lblCertificateFile);
            this.Controls.Add(this.txtCertificateFile);
            this.Controls.Add(this.lblDirectoryFile);
            this.Controls.Add(this.txtDirectoryFile);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "frmHISetting";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "HI Setting";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblCertificateFile;
        private System.Windows.Forms.TextBox txtCertificateFile;
        private System.Windows.Forms.Label lblDirectoryFile;
        private System.Windows.Forms.TextBox txtDirectoryFile;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
