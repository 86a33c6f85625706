// Stand-in for the MediSecure proxy's setting dialog, which is not served by any registry: a plain
// form.
namespace MediSecureProxy
{
    using System.Windows.Forms;

    public class frmSetting : Form
    {
    }
}
