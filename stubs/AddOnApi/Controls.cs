// Stands in for the host application's add-on API, which is not available here: the password
// box that the editors use, and the wait cursor.
using System;
using System.Windows.Forms;

namespace Daldevel.RemoteDesktopManager.AddOn.Controls
{
    public class PasswordTextBox : TextBox
    {
        private const char MASK = '*';

        public PasswordTextBox()
        {
            PasswordChar = MASK;
        }

        public static bool AllowRevealPassword
        {
            get { return true; }
        }

        public bool IsRevealed
        {
            get { return PasswordChar != MASK; }
        }

        public string Password
        {
            get { return Text; }
            set { Text = value; }
        }

        public void Toggle()
        {
            PasswordChar = IsRevealed ? MASK : '\0';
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

namespace Devolutions.RemoteDesktopManager.AddOn.Controls
{
    public class PasswordTextBox : Daldevel.RemoteDesktopManager.AddOn.Controls.PasswordTextBox
    {
    }
}
