// Does the host application's part and no more: loads the add-ons from the add-on assembly,
// shows an add-on's editor, and calls Open, Close and the credential calls as the host does.
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using RemoteDesktopManager.AddOn;
using RemoteDesktopManager.AddOn.VPNAddOn;

namespace VPNHost
{
    /// <summary>
    /// Each run picks one add-on by its Name and performs one command on one settings file. The
    /// exit code is 0 once a command has run, even when the add-on reports failure, and 1 from
    /// Usage for a bad command line.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// NAME must equal an add-on's Name exactly, because the == comparison is case-sensitive. A
        /// FILE that does not exist is read as empty settings.
        /// </summary>
        private const string USAGE = "usage: VPNHost list\n"
            + "       VPNHost edit NAME FILE [MODE] [--repository]\n"
            + "       VPNHost open NAME FILE\n"
            + "       VPNHost close NAME FILE [VPNNAME]\n"
            + "       VPNHost get NAME FILE host|username|password|domain\n"
            + "       VPNHost set NAME FILE host|username|password|domain VALUE";

        /// <summary>
        /// The Windows Forms dialog that edit shows needs the main thread to be a single-threaded
        /// apartment.
        /// </summary>
        [STAThread]
        public static int Main(string[] args)
        {
            // Windows gives every process ProgramFiles(x86), which the AT&T add-on reads; Mono does not.
            if (Environment.GetEnvironmentVariable("ProgramFiles(x86)") == null)
            {
                Environment.SetEnvironmentVariable("ProgramFiles(x86)", "Program Files (x86)");
            }

            // Every concrete type in the add-on assembly that derives from BaseVPNAddOn3 is built
            // through its parameterless constructor before any command runs. A type lacking one
            // makes CreateInstance throw for every command, list included.
            BaseVPNAddOn3[] addOns = typeof(GenericVPNAddOn).Assembly.GetTypes()
                .Where(t => typeof(BaseVPNAddOn3).IsAssignableFrom(t) && !t.IsAbstract)
                .Select(t => (BaseVPNAddOn3)Activator.CreateInstance(t))
                .ToArray();

            if (args.Length == 1 && args[0] == "list")
            {
                foreach (BaseVPNAddOn3 addOn in addOns)
                {
                    // Both images are read for their sizes, so an add-on returning null for either
                    // throws here.
                    Console.WriteLine("{0} | {1} | {2} | {3} | credentials: {4} | small {5} | large {6}", addOn.Name, addOn.AddOnDescription, addOn.AddOnID, addOn.AddOnVersion, addOn.SupportCredentials, addOn.SmallImage.Size, addOn.LargeImage.Size);
                }

                return 0;
            }

            // Fewer than three arguments, or a NAME that no add-on has, ends in Usage; for
            // example, open Foo a.xml with no add-on named Foo returns 1.
            BaseVPNAddOn3 selected = args.Length >= 3 ? addOns.FirstOrDefault(a => a.Name == args[1]) : null;
            if (selected == null)
            {
                return Usage();
            }

            string file = args[2];
            // A missing file gives the add-on an empty string, and set then creates the file.
            string xml = File.Exists(file) ? File.ReadAllText(file) : string.Empty;
            // The fourth argument is the VPN name for close and the field for get and set; edit
            // takes its options separately.
            string field = args.Length >= 4 ? args[3] : null;

            switch (args[0])
            {
                case "edit":
                    // Options are everything after FILE, so edit X a.xml Create --repository
                    // passes Create and --repository.
                    return Edit(selected, file, xml, args.Skip(3).ToArray());
                case "open":
                    VPNOpenResult result = selected.Open(xml);
                    // A null result counts as failure; a result may also carry no process, which
                    // is printed as none.
                    if (result == null)
                    {
                        Console.WriteLine("open failed");
                    }
                    else
                    {
                        Console.WriteLine("open: success {0}, name {1}, process {2}", result.Success, result.Name, result.Process == null ? "none" : result.Process.Id.ToString());
                    }

                    return 0;
                case "close":
                    try
                    {
                        // Without VPNNAME, the host read from the settings is used as the name to
                        // close.
                        Console.WriteLine("close: " + selected.Close(field ?? selected.GetHost(xml), xml));
                    }
                    catch (Exception exception)
                    {
                        // The host reports an add-on's failure instead of ending with it.
                        Console.WriteLine("close failed: " + exception.Message);
                    }

                    return 0;
                case "get":
                    // An unknown field name ends in Usage with exit code 1.
                    if (field == "host") Console.WriteLine(selected.GetHost(xml));
                    else if (field == "username") Console.WriteLine(selected.GetUserName(xml));
                    else if (field == "password") Console.WriteLine(selected.GetPassword(xml));
                    else if (field == "domain") Console.WriteLine(selected.GetDomain(xml));
                    else return Usage();
                    return 0;
                case "set":
                    // Exactly five arguments are needed, so a VALUE containing spaces has to be
                    // quoted as one argument.
                    if (args.Length != 5) return Usage();
                    if (field == "host") xml = selected.SetHost(xml, args[4]);
                    else if (field == "username") xml = selected.SetUserName(xml, args[4]);
                    else if (field == "password") xml = selected.SetPassword(xml, args[4]);
                    else if (field == "domain") xml = selected.SetDomain(xml, args[4]);
                    else return Usage();
                    // The whole file is replaced with the XML the add-on returned. An unknown
                    // field returns before this point, which leaves the file as it was.
                    File.WriteAllText(file, xml);
                    return 0;
                default:
                    return Usage();
            }
        }

        /// <summary>
        /// Loads the settings into the add-on's editor and shows it as a modal dialog. The editor's
        /// XML is written to the file only when OK is pressed and the editor accepts its contents,
        /// and the result is 0 whether or not anything was saved.
        /// </summary>
        private static int Edit(BaseVPNAddOn3 addOn, string file, string xml, string[] options)
        {
            IVPNEditorUserControl editor = addOn.CreateEditor();
            IVPNEditorUserControl3 editor3 = editor as IVPNEditorUserControl3;
            if (editor3 != null)
            {
                // The repository flag is set only on editors that support it, and it is set ahead
                // of LoadInControls and SetControlStates.
                editor3.UseCredentialRepository = options.Contains("--repository");
            }

            string modeName = options.FirstOrDefault(o => o != "--repository");
            // The mode is the first option other than --repository. Enum.Parse is case-sensitive
            // and throws on an unknown name, so Create gives SessionAddOnEditMode.Create but
            // create throws; with no mode, Default is used.
            SessionAddOnEditMode mode = modeName == null ? SessionAddOnEditMode.Default : (SessionAddOnEditMode)Enum.Parse(typeof(SessionAddOnEditMode), modeName);
            editor.RefreshVPNList();
            editor.LoadInControls(xml, mode);
            editor.SetControlStates();

            // The editor has to be a Windows Forms control, or this cast throws.
            Control control = (Control)editor;
            Form form = new Form { Text = editor.DefaultName };
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true, FlowDirection = FlowDirection.RightToLeft };
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            Button ok = new Button { Text = "OK" };
            // OK has no DialogResult of its own, so the dialog stays open when CanSaveFromControls
            // refuses. Setting the form's DialogResult is what closes it after a save.
            ok.Click += delegate
            {
                if (editor.CanSaveFromControls())
                {
                    File.WriteAllText(file, editor.SaveFromControls());
                    form.DialogResult = DialogResult.OK;
                }
            };
            buttons.Controls.Add(cancel);
            buttons.Controls.Add(ok);
            control.Dock = DockStyle.Fill;
            // The dialog is sized to the editor, plus 40 pixels of height for the button row.
            form.ClientSize = new Size(control.Width, control.Height + 40);
            form.Controls.Add(control);
            // Docking is laid out starting from the last control added, so the button row claims
            // the bottom first and the filled editor gets the rest. In the reverse order the
            // editor would cover the buttons.
            form.Controls.Add(buttons);
            // Enter presses OK and Escape presses Cancel.
            form.AcceptButton = ok;
            form.CancelButton = cancel;
            form.ShowDialog();
            return 0;
        }

        private static int Usage()
        {
            Console.Error.WriteLine(USAGE);
            return 1;
        }
    }
}
