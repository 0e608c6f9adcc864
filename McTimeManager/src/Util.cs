/*
 * Shows modal Windows Forms message boxes with captions from the localized resource strings, so
 * callers pass only the message text.
 */
using System.Windows.Forms;

namespace McTimeManager
{
    internal static class Util
    {
        // 情報メッセージボックス
        public static void MsgBox_OK( string i_message )
        {
            // Blocks until the user dismisses it, and the result is ignored.
            MessageBox.Show( i_message, Properties.Resources.MSGBOX_CAPTION_MESSAGE, MessageBoxButtons.OK, MessageBoxIcon.Information );
        }

        // エラーメッセージボックス
        public static void MsgBox_NG( string i_message )
        {
            MessageBox.Show( i_message, Properties.Resources.MSGBOX_CAPTION_ERROR_MESSAGE, MessageBoxButtons.OK, MessageBoxIcon.Error );
        }

        // Yes/Noメッセージボックス
        public static DialogResult MsgBox_YESNO( string i_message )
        {
            // Only Yes and No buttons are offered, so callers get DialogResult.Yes or
            // DialogResult.No.
            return MessageBox.Show( i_message, Properties.Resources.MSGBOX_CAPTION_CONFIRM_MESSAGE, MessageBoxButtons.YesNo, MessageBoxIcon.Question );
        }
    }
}
