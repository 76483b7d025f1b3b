/*
 * Shows Windows Forms save and open dialogs and returns the chosen path, or an empty string when
 * the user cancels or closes the dialog.
 */
using System.Windows.Forms;

namespace CallaLio.Client.Commons.Utils
{
    /// <summary>
    /// 文件对话框帮助类
    /// </summary>
    public class FileDialogHelper
    {
        public static string SaveFile(string title, string filter, string defaultName)
        {
            // Filter uses the Windows Forms format of description and pattern pairs separated by
            // pipes; a malformed filter makes the setter throw.
            var sfd = new SaveFileDialog()
            {
                Title = title,
                Filter = filter,
                FileName = defaultName
            };

            var result = sfd.ShowDialog();

            if (result == DialogResult.OK)
            {
                return sfd.FileName;
            }

            return string.Empty;
        }

        public static string OpenFile(string title, string filter)
        {
            var ofd = new OpenFileDialog()
            {
                Title = title,
                Filter = filter
            };

            var result = ofd.ShowDialog();

            if (result == DialogResult.OK)
            {
               return ofd.FileName;
            }

            return string.Empty;
        }
    }
}
