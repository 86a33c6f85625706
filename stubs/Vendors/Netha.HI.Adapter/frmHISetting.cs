// Stand-in for the Healthcare Identifiers service client (Netha.HI.Adapter), which is not served by
// any registry: its setting dialog, editing the two files HISetting.xml names.
namespace Netha.HI.Adapter
{
    using System;
    using System.Windows.Forms;

    public partial class frmHISetting : Form
    {
        private readonly HISetting _setting = HISetting.Load();

        public frmHISetting()
        {
            this.InitializeComponent();
            this.txtCertificateFile.Text = this._setting.CertificateFile;
            this.txtDirectoryFile.Text = this._setting.DirectoryFile;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            this._setting.CertificateFile = this.txtCertificateFile.Text;
            this._setting.DirectoryFile = this.txtDirectoryFile.Text;
            this._setting.Save();
        }
    }
}
