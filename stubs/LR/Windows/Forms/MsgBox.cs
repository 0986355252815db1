// Stand-in for the maker's LR library (LR.Windows.Forms.MsgBox), which cannot be had.
using System.Windows.Forms;

namespace LR.Windows.Forms
{
    public static class MsgBox
    {
        public static string MSGBOX_TITLE = "";

        public static void ShowError(string message)
        {
            MessageBox.Show(message, MSGBOX_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
