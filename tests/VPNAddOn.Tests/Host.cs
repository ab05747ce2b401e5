using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RemoteDesktopManager.AddOn.VPNAddOn.Tests
{
    /// <summary>
    /// What the tests need of the host's process: the environment that the add-ons read, the
    /// stand-in clients' log, and the messages that the host's services write to standard error.
    /// </summary>
    internal sealed class Host : IDisposable
    {
        private readonly string log = Path.GetTempFileName();
        private readonly TextWriter error = Console.Error;
        private readonly StringWriter messages = new StringWriter();

        static Host()
        {
            // Windows gives every process ProgramFiles(x86), which the AT&T add-on reads; Mono does not.
            if (Environment.GetEnvironmentVariable("ProgramFiles(x86)") == null)
            {
                Environment.SetEnvironmentVariable("ProgramFiles(x86)", "Program Files (x86)");
            }
        }

        /// <summary>
        /// With clients, VPN_CLIENTS names stubs/vpnclients; without, an empty folder. The
        /// stand-in clients exit with exitCode after running the given seconds.
        /// </summary>
        public Host(bool clients = true, int exitCode = 0, int seconds = 0)
        {
            string folder = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(folder, "stubs", "vpnclients")))
            {
                folder = Path.GetDirectoryName(folder);
            }

            string empty = Path.Combine(Path.GetTempPath(), "no-vpn-clients");
            Directory.CreateDirectory(empty);
            Environment.SetEnvironmentVariable("VPN_CLIENTS", clients ? Path.Combine(folder, "stubs", "vpnclients") : empty);
            Environment.SetEnvironmentVariable("VPN_CLIENT_LOG", log);
            Environment.SetEnvironmentVariable("VPN_CLIENT_EXIT", exitCode.ToString());
            Environment.SetEnvironmentVariable("VPN_CLIENT_SECONDS", seconds.ToString());
            Console.SetError(messages);
        }

        public static string Clients
        {
            get { return Environment.GetEnvironmentVariable("VPN_CLIENTS"); }
        }

        public string Messages
        {
            get { return messages.ToString(); }
        }

        /// <summary>
        /// The lines that the stand-in clients wrote, once there are as many as expected (the
        /// add-ons do not always wait for the clients they start).
        /// </summary>
        public string[] Lines(int count)
        {
            for (int i = 0; i < 100 && File.ReadAllLines(log).Length < count; i++)
            {
                Thread.Sleep(50);
            }

            Thread.Sleep(100);
            return File.ReadAllLines(log);
        }

        /// <summary>
        /// The editor as the host prepares it: UseCredentialRepository where the editor has it,
        /// then RefreshVPNList, LoadInControls and SetControlStates.
        /// </summary>
        public static IVPNEditorUserControl Editor(BaseVPNAddOn3 addOn, string xml, SessionAddOnEditMode mode = SessionAddOnEditMode.Default, bool useCredentialRepository = false)
        {
            IVPNEditorUserControl editor = addOn.CreateEditor();
            if (editor is IVPNEditorUserControl3)
            {
                ((IVPNEditorUserControl3)editor).UseCredentialRepository = useCredentialRepository;
            }

            editor.RefreshVPNList();
            editor.LoadInControls(xml, mode);
            editor.SetControlStates();
            return editor;
        }

        public static T Find<T>(IVPNEditorUserControl editor, string name) where T : Control
        {
            return (T)((Control)editor).Controls.Find(name, true).Single();
        }

        /// <summary>
        /// A click, as the user gives it, on a control that need not be on screen.
        /// </summary>
        public static void Click(Control control)
        {
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });
        }

        /// <summary>
        /// Each reveal button shows its password box's text in plain (no system password char and
        /// no PasswordChar), and masks it again on the next click.
        /// </summary>
        public static void AssertReveals(IVPNEditorUserControl editor, params string[] buttonsAndBoxes)
        {
            for (int i = 0; i < buttonsAndBoxes.Length; i += 2)
            {
                Control button = Find<Control>(editor, buttonsAndBoxes[i]);
                TextBox box = Find<TextBox>(editor, buttonsAndBoxes[i + 1]);
                Assert.True(box.UseSystemPasswordChar, buttonsAndBoxes[i + 1]);
                Click(button);
                Assert.False(box.UseSystemPasswordChar || box.PasswordChar != '\0', buttonsAndBoxes[i + 1]);
                Click(button);
                Assert.True(box.UseSystemPasswordChar, buttonsAndBoxes[i + 1]);
            }
        }

        /// <summary>
        /// Every public setting of the two configurations is the same; the encrypted forms, whose
        /// text changes with each encryption, are compared through their plain properties.
        /// </summary>
        public static void AssertSameSettings(object expected, object actual)
        {
            foreach (PropertyInfo property in expected.GetType().GetProperties())
            {
                if (!property.Name.StartsWith("Encrypted") && !property.Name.StartsWith("Safe"))
                {
                    object want = property.GetValue(expected, null);
                    object got = property.GetValue(actual, null);
                    Assert.True(Equals(want, got), property.Name + ": expected " + want + ", got " + got);
                }
            }
        }

        public void Dispose()
        {
            Console.SetError(error);
            File.Delete(log);
        }
    }
}
