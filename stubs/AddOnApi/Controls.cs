// Stands in for the host application's add-on API, which is not available here: the password
// box that the editors use, and the wait cursor.
using System;
using System.Windows.Forms;

namespace Daldevel.RemoteDesktopManager.AddOn.Controls
{
    public class PasswordTextBox : TextBox
    {
        public PasswordTextBox()
        {
            UseSystemPasswordChar = true;
        }

        public static bool AllowRevealPassword
        {
            get { return true; }
        }

        public bool IsRevealed
        {
            get { return !UseSystemPasswordChar && PasswordChar == '\0'; }
        }

        public string Password
        {
            get { return Text; }
            set { Text = value; }
        }

        /// <summary>
        /// Shows the text in plain, whatever mask the designer set, or masks it again.
        /// </summary>
        public void Toggle()
        {
            bool reveal = !IsRevealed;
            UseSystemPasswordChar = !reveal;
            if (reveal)
            {
                PasswordChar = '\0';
            }
        }
    }

    public sealed class WaitCursor : IDisposable
    {
        private readonly Cursor previous = Cursor.Current;

        public WaitCursor()
        {
            Cursor.Current = Cursors.WaitCursor;
        }

        public void Dispose()
        {
            Cursor.Current = previous;
        }
    }
}
