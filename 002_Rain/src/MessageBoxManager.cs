using System;
using System.Windows.Forms;

namespace Rain
{
    /// <summary>
    /// Shows message boxes from any thread.
    /// </summary>
    public static class MessageBoxManager
    {
        /// <summary>
        /// Shows the message box on the owner's UI thread, invoking onto it when called from
        /// another thread.
        /// </summary>
        public static DialogResult Show_InvokeRequired(Control owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
        {
            if (owner.InvokeRequired)
            {
                return (DialogResult)owner.Invoke(new Func<DialogResult>(() => MessageBox.Show(owner, text, caption, buttons, icon, defaultButton)));
            }

            return MessageBox.Show(owner, text, caption, buttons, icon, defaultButton);
        }

        public static DialogResult Show_InvokeRequired(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
        {
            return MessageBox.Show(text, caption, buttons, icon, defaultButton);
        }
    }
}
