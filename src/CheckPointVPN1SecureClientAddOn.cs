/*
 * Drives a command-line VPN client executable by launching it once per command and judging each
 * command by its exit code. The constructor registers where the executable is expected, under a
 * folder inside Program Files. Open and Close both confirm the installation path and check that
 * the executable exists. They then switch the client to command-line mode with SetVpnMode, run
 * their commands through GetVpnAnswer, and switch back to GUI mode. Settings travel as XML that
 * CheckPointVPN1SecureClientConfiguration parses and writes, and SetUserName and SetPassword
 * round-trip that XML.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using Daldevel.RemoteDesktopManager.AddOn.Controls;

namespace RemoteDesktopManager.AddOn.VPNAddOn
{
    public class CheckPointVPN1SecureClientAddOn : BaseVPNAddOn3
    {
        #region Constants

        /// <summary>
        /// Also passed as the key to Encrypt and Decrypt in the configuration class, so stored
        /// encrypted values are tied to this string.
        /// </summary>
        public const string ADDON_ID = "{82068A74-16F5-4207-A20D-5A2FC77DDDE3}";
        private const string APPLICATION_EXECUTABLE = "scc.exe";
        private const string APPLICATION_NAME = "Check Point VPN-1 SecureClient";
        /// <summary>
        /// Relative to the Program Files folder; the constructor combines the two to form the
        /// default installation path.
        /// </summary>
        private const string DEFAULT_PATH = @"CheckPoint\SecuRemote\bin";

        #endregion

        /// <summary>
        /// Each construction registers, through AddOnServices, the installation path entry: display
        /// name, default folder, expected executable, description, category and images.
        /// </summary>
        public CheckPointVPN1SecureClientAddOn()
        {
            AddOnServices.RegisterInstallationPath(
                string.Empty,
                APPLICATION_NAME,
                Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), DEFAULT_PATH),
                new[] { APPLICATION_EXECUTABLE },
                "Check Point VPN-1 SecureClient (scc.exe) Installation Path",
                "VPN",
                "http://www.checkpoint.com/products/vpn-1_clients/vpn-1_srsc.html",
                Resources.CheckPointVPN1SecureClientSmall,
                Resources.CheckPointVPN1SecureClientLarge);
        }

        #region Override BaseVPNAddOn

        public override string AddOnDescription
        {
            get { return "Check Point VPN-1 SecureClient Add-on"; }
        }

        public override Guid AddOnID
        {
            // Parsed from ADDON_ID on every read.
            get { return new Guid(ADDON_ID); }
        }

        public override string AddOnVersion
        {
            // Reports the version of the assembly that contains this type.
            get { return GetType().Assembly.GetName().Version.ToString(); }
        }

        public override Image LargeImage
        {
            get { return Resources.CheckPointVPN1SecureClientLarge; }
        }

        public override string Name
        {
            get { return APPLICATION_NAME; }
        }

        public override Image SmallImage
        {
            get { return Resources.CheckPointVPN1SecureClientSmall; }
        }

        public override bool SupportCredentials
        {
            // Open uses stored credentials through the userpass command whenever either value is
            // set.
            get { return true; }
        }

        /// <summary>
        /// The sequence is cli mode, then disconnect, then back to con mode. Each step must succeed
        /// before the next runs; a failed disconnect still returns the client to con mode.
        /// </summary>
        public override bool Close(string vpnName, string parameters)
        {
            // False means no usable installation path is configured, so nothing is launched.
            if (AddOnServices.EnsureConfiguredInstallationPath(APPLICATION_NAME) == false)
            {
                return false;
            }

            string installationPath = AddOnServices.GetInstallationPath(APPLICATION_NAME);
            // The full executable path is checked with File.Exists before any process starts.
            installationPath = Path.Combine(installationPath, APPLICATION_EXECUTABLE);

            if (!File.Exists(installationPath))
            {
                AddOnServices.ShowWarningMessage(Resources.MsgUnableToFindCheckPointVPN1SecureClientVPNExecutable);
                return false;
            }

            CheckPointVPN1SecureClientConfiguration cfg = CheckPointVPN1SecureClientConfiguration.FromXml(parameters);

            // We must set up client mode before using disconnect because the GUI can timeout after a while.
            if (SetVpnMode(installationPath, "cli") == false)
            {
                AddOnServices.ShowErrorMessage(Resources.MsgUnableToSetVPNmode);
                return false;
            }

            // With DisplayDisconnectProgress true, which is the default, the command becomes
            // "disconnect -p"; otherwise it is plain "disconnect".
            string displayProgress = string.Empty;
            if (cfg.DisplayDisconnectProgress)
            {
                displayProgress = " -p";
            }

            bool result = GetVpnAnswer(installationPath, "disconnect" + displayProgress);
            if (result == false)
            {
                AddOnServices.ShowErrorMessage("Unable to disconnected.");
                // Returns the client to GUI mode before failing; this call's result is ignored
                // because the method returns false either way.
                SetVpnMode(installationPath, "con");
                return false;
            }

            // Even after a successful disconnect, failing to return to GUI mode makes Close report
            // false.
            if (SetVpnMode(installationPath, "con") == false)
            {
                AddOnServices.ShowErrorMessage(Resources.MsgUnableToSetVPNmode);
                return false;
            }

            return true;
        }

        public override IVPNEditorUserControl CreateEditor()
        {
            return new CheckPointVPN1SecureClientEditor();
        }

        /// <summary>
        /// Returns null on every failure and a result naming the profile on success. Commands run
        /// in this order: setmode cli, then the optional userpass, then the optional passcert, then
        /// connect, then setmode con.
        /// </summary>
        public override VPNOpenResult Open(string parameters)
        {
            if (AddOnServices.EnsureConfiguredInstallationPath(APPLICATION_NAME) == false)
            {
                return null;
            }

            string installationPath = AddOnServices.GetInstallationPath(APPLICATION_NAME);
            installationPath = Path.Combine(installationPath, APPLICATION_EXECUTABLE);

            if (!File.Exists(installationPath))
            {
                AddOnServices.ShowErrorMessage(Resources.MsgUnableToFindCheckPointVPN1SecureClientVPNExecutable);
                return null;
            }

            if (SetVpnMode(installationPath, "cli") == false)
            {
                AddOnServices.ShowErrorMessage(Resources.MsgUnableToSetVPNmode);
                return null;
            }

            bool result;
            CheckPointVPN1SecureClientConfiguration cfg = CheckPointVPN1SecureClientConfiguration.FromXml(parameters);

            // Credentials are sent when either value is non-empty, and both are passed, so a user
            // name with an empty password still produces a userpass command carrying both quoted
            // values.
            if (!string.IsNullOrEmpty(cfg.UserName) || !string.IsNullOrEmpty(cfg.Password))
            {
                result =
                    GetVpnAnswer(
                        installationPath,
                        string.Format(
                            "userpass {0} {1}",
                            ProcessArgumentBuilder.QuoteString(cfg.UserName),
                            ProcessArgumentBuilder.QuoteString(cfg.Password)));
                if (result == false)
                {
                    AddOnServices.ShowErrorMessage(Resources.MsgUnableToSetCredential);
                    return null;
                }
            }

            // The same rule applies to the certificate: the password goes first and the path
            // second in the passcert command.
            if (!string.IsNullOrEmpty(cfg.CertificatePassword) || !string.IsNullOrEmpty(cfg.CertificatePath))
            {
                result =
                    GetVpnAnswer(
                        installationPath,
                        string.Format(
                            "passcert {0} {1}",
                            ProcessArgumentBuilder.QuoteString(cfg.CertificatePassword),
                            ProcessArgumentBuilder.QuoteString(cfg.CertificatePath)));
                if (result == false)
                {
                    AddOnServices.ShowErrorMessage(Resources.MsgUnableToSetCertificat);
                    return null;
                }
            }


            result =
                GetVpnAnswer(
                    installationPath,
                    "connect " + ProcessArgumentBuilder.QuoteString(cfg.ProfileName));
            if (result == false)
            {
                // The second format argument is empty, so any {1} placeholder in the message
                // renders as nothing.
                AddOnServices.ShowErrorMessage(string.Format(Resources.MsgUnableToStartVpnProfileX, cfg.ProfileName, string.Empty));
            }

            // Runs whether or not connect succeeded, and its own result does not affect the return
            // value.
            SetVpnMode(installationPath, "con");

            if (result == false)
            {
                return null;
            }

            // True with the profile name is the only success result this method builds.
            return new VPNOpenResult(true, cfg.ProfileName);
        }

        public override string SetPassword(string parameters, string password)
        {
            CheckPointVPN1SecureClientConfiguration cfg = CheckPointVPN1SecureClientConfiguration.FromXml(parameters);
            // The assignment goes through the configuration's encrypting setter, so the returned
            // XML holds only the encrypted form.
            cfg.Password = password;

            return cfg.ToXml();
        }

        public override string SetUserName(string parameters, string userName)
        {
            CheckPointVPN1SecureClientConfiguration cfg = CheckPointVPN1SecureClientConfiguration.FromXml(parameters);
            // Only the user name changes; every other serialized setting survives the
            // parse-and-serialize round trip.
            cfg.UserName = userName;

            return cfg.ToXml();
        }

        #endregion

        /// <summary>
        /// Starts one hidden process per command and treats only exit code 0 as success. If the
        /// helper leaves Process null, result stays -1 and the call reports false. Output is
        /// redirected, but only the exit code decides the answer here.
        /// </summary>
        private bool GetVpnAnswer(string installationPath, string arguments)
        {
            ProcessStartInfo info = new ProcessStartInfo();
            info.CreateNoWindow = true;
            info.FileName = installationPath;
            info.Arguments = arguments;
            info.UseShellExecute = true;
            info.WindowStyle = ProcessWindowStyle.Hidden;
            info.RedirectStandardOutput = true;

            StartProcessHelper processHelper = new StartProcessHelper(info);
            processHelper.WaitForExit = 5000;
            processHelper.RedirectOutput = true;
            processHelper.Start();

            int result = -1;
            if (processHelper.Process != null)
            {
                result = processHelper.Process.ExitCode;
            }

            return result == 0;
        }

        /// <summary>
        /// The using block disposes the WaitCursor when the command finishes, even if GetVpnAnswer
        /// throws.
        /// </summary>
        private bool SetVpnMode(string installationPath, string mode)
        {
            /*
        
            Check Point VPN-1 SecureClient with vpn1lc version 12.51.991126
                setmode <mode>
             
                Switch between command line mode and VPN-1 GUI
            
                <mode> :=  cli   -- command line
                           con   -- VPN-1 SecureClient
        
            */

            using (new WaitCursor())
            {
                // This call will start the gui while Client mode is off.
                return GetVpnAnswer(installationPath, "setmode " + mode);
            }
        }
    }
}
