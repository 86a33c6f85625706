// Stand-in for Infragistics' UltraCheckEditor, a commercial control that no registry serves: a plain
// CheckBox that also takes the designer's BeginInit / EndInit calls.
namespace Infragistics.Win.UltraWinEditors
{
    using System.ComponentModel;
    using System.Windows.Forms;

    public class UltraCheckEditor : CheckBox, ISupportInitialize
    {
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
