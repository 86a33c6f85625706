using System.Windows.Forms;

namespace Talmevik.Common.Utility
{
    public static class GeneralUtils
    {
        /// <summary>
        /// Shows the message to the user with the error icon; the level is named in the caption.
        /// </summary>
        public static void ShowErrorMessage(string message, eErrroLevel level)
        {
            MessageBox.Show(message, level.ToString(), MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
