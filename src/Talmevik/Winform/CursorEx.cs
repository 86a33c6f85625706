using System.Windows.Forms;

namespace Talmevik.Winform
{
    /// <summary>
    /// Shows the wait cursor for the work that follows its creation; Windows Forms puts the normal
    /// cursor back once the message loop runs again.
    /// </summary>
    public class CursorEx
    {
        public CursorEx()
        {
            Cursor.Current = Cursors.WaitCursor;
        }
    }
}
