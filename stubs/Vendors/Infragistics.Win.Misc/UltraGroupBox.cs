// Stand-in for Infragistics' UltraGroupBox, a commercial control that no registry serves: a plain
// GroupBox that also takes the designer's BeginInit / EndInit calls.
namespace Infragistics.Win.Misc
{
    using System.ComponentModel;
    using System.Windows.Forms;

    public class UltraGroupBox : GroupBox, ISupportInitialize
    {
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
