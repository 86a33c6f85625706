// Stand-in for the My Health Record (PCEHR) adaptor's setting dialog, which is not served by any
// registry: a plain form.
namespace PCEHR.Adaptor
{
    using System.Windows.Forms;

    public class frmSetting : Form
    {
    }
}
