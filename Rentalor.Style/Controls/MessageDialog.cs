using System;
using System.Windows.Forms;

namespace Rentalor.Style.Controls
{
    /// <summary>
    /// The dialogs that tell the user of a result or an error, as message boxes.
    /// </summary>
    public static class MessageDialog
    {
        /// <summary>
        /// Shows an information message. With showCancel the user may also cancel; the answer is
        /// returned.
        /// </summary>
        public static DialogResult ShowConfirmation(string title, string text, bool showCancel)
        {
            return MessageBox.Show(text, title, showCancel ? MessageBoxButtons.OKCancel : MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Shows an error message, with the exception's message below the text when one is given.
        /// </summary>
        public static void ShowError(string title, string text, Exception exception)
        {
            if (exception != null)
            {
                text += Environment.NewLine + exception.Message;
            }

            MessageBox.Show(text, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
