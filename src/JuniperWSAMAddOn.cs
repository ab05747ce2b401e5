/*
 * Starts and ends a VPN session by running an external launcher executable with command-line
 * switches built from an XML parameters string. The constructor registers the launcher's default
 * folder under the common program files directory with AddOnServices. Open and Close then follow
 * the same sequence: confirm the installation path is configured, build arguments with a
 * ProcessArgumentBuilder that uses "-" as its switch prefix, check that the executable exists, and
 * start it. The Get and Set members for host, user name and password round-trip the parameters
 * through JuniperWSAMConfiguration. The add-on keeps no per-session state, so every call parses
 * the XML it is given.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using RemoteDesktopManager.AddOn;

namespace RemoteDesktopManager.AddOn.VPNAddOn
{
    public class JuniperWSAMAddOn : BaseVPNAddOn3
    {
        /// <summary>
        /// Public because JuniperWSAMConfiguration passes it as the key to Encrypt and Decrypt, so
        /// its encrypted fields depend on this value; AddOnID also parses it into a Guid.
        /// </summary>
        public const string ADDON_ID = "{23E1D8DF-D1B6-451D-BC79-FD18D0EA131F}";
        private const string APPLICATION_EXECUTABLE = "samlauncher.exe";
        private const string APPLICATION_NAME = "Juniper WSAM Launcher VPN";
        private const string DEFAULT_PATH = @"Juniper Networks\Secure Application Manager";

        public JuniperWSAMAddOn()
        {
            // Registers under APPLICATION_NAME, the same key that Open and Close later pass to
            // EnsureConfiguredInstallationPath and GetInstallationPath, so these names must stay
            // in step.
            AddOnServices.RegisterInstallationPath(String.Empty, APPLICATION_NAME,
                Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonProgramFiles), DEFAULT_PATH), new string[] { APPLICATION_EXECUTABLE },
                "Juniper WSAM Launcher VPN (samlauncher.exe) Installation Path", "VPN", "https://www.juniper.net/techpubs/en_US/sa7.2/topics/task/operational/secure-access-wsam-launcher.html", Resources.JuniperWSAMSmall, Resources.JuniperWSAMLarge);
        }

        public override string AddOnDescription
        {
            get { return "Juniper WSAM Launcher VPN Add-on"; }
        }

        public override Guid AddOnID
        {
            get { return new Guid(ADDON_ID); }
        }

        public override string AddOnVersion
        {
            // Reports the version of the assembly that contains this add-on, so it changes with
            // each build of that assembly.
            get { return this.GetType().Assembly.GetName().Version.ToString(); }
        }

        public override Image LargeImage
        {
            get { return Resources.JuniperWSAMLarge; }
        }

        public override string Name
        {
            get { return APPLICATION_NAME; }
        }

        public override Image SmallImage
        {
            get { return Resources.JuniperWSAMSmall; }
        }

        public override bool SupportCredentials
        {
            get { return true; }
        }


        /// <summary>
        /// Returns false if the installation path is not configured, or if the executable is
        /// missing (a warning is shown first), and true once the sign-out process has been started;
        /// it does not wait for that process to finish.
        /// </summary>
        public override bool Close(string vpnName, string parameters)
        {
            if (!AddOnServices.EnsureConfiguredInstallationPath(APPLICATION_NAME))
            {
                return false;
            }

            var config = JuniperWSAMConfiguration.FromXml(parameters);


            ProcessArgumentBuilder builder = new ProcessArgumentBuilder("-");
            builder.AddSwitch("signout");

            string strExecutablePath = AddOnServices.GetInstallationPath(APPLICATION_NAME);
            strExecutablePath = Path.Combine(strExecutablePath, APPLICATION_EXECUTABLE);

            if (!File.Exists(strExecutablePath))
            {
                AddOnServices.ShowWarningMessage(Resources.MsgUnableToFindJuniperWSAMVPNExecutable);
                return false;
            }

            // Process.Start can return null when no new process is created, which the
            // null-conditional handles; Dispose frees only the Process handle and leaves the
            // launched program running.
            Process.Start(strExecutablePath, builder.ToString())?.Dispose();

            return true;
        }

        public override IVPNEditorUserControl CreateEditor()
        {
            return new JuniperWSAMEditor();
        }

        /// <summary>
        /// Each getter parses the XML again; null or empty parameters produce a default
        /// configuration, so the getter returns an empty string.
        /// </summary>
        public override string GetHost(string parameters)
        {
            JuniperWSAMConfiguration config = JuniperWSAMConfiguration.FromXml(parameters);
            return config.Host;
        }

        public override string GetPassword(string parameters)
        {
            // Reading Password decrypts EncryptedPassword through the configuration's property
            // getter on every call.
            JuniperWSAMConfiguration config = JuniperWSAMConfiguration.FromXml(parameters);
            return config.Password;
        }

        public override string GetUserName(string parameters)
        {
            JuniperWSAMConfiguration config = JuniperWSAMConfiguration.FromXml(parameters);
            return config.UserName;
        }


        /// <summary>
        /// Reports failure by returning null rather than a result object; a result is returned only
        /// after the launcher has been started and any wait has finished.
        /// </summary>
        public override VPNOpenResult Open(string parameters)
        {
            if (!AddOnServices.EnsureConfiguredInstallationPath(APPLICATION_NAME))
            {
                return null;
            }

            var config = JuniperWSAMConfiguration.FromXml(parameters);

            
            ProcessArgumentBuilder builder = new ProcessArgumentBuilder("-");

            builder.AddSwitch("start");
            // The host is always passed quoted, even when it is empty; the user, password, realm
            // and certificate switches that follow are added only when their values are non-empty.
            builder.AddSwitchAndValue("url", ProcessArgumentBuilder.QuoteString(config.Host));

            if (!string.IsNullOrEmpty(config.UserName))
            {
                builder.AddSwitchAndValue("u", ProcessArgumentBuilder.QuoteString(config.UserName));
            }

            if (!string.IsNullOrEmpty(config.Password))
            {
                builder.AddSwitchAndValue("p", ProcessArgumentBuilder.QuoteString(config.Password));
            }

            if (!string.IsNullOrEmpty(config.Realm))
            {
                builder.AddSwitchAndValue("r", ProcessArgumentBuilder.QuoteString(config.Realm));
            }

            // The switch is added if either certificate field has text, and
            // AllowVariablesCertificate decides which field is sent. SaveFromControls in the
            // editor clears the field that was not chosen, so saved settings normally hold only
            // one of the two.
            if (!string.IsNullOrEmpty(config.Certificate) || !string.IsNullOrEmpty(config.CertificateWithVariables))
            {
                if( !config.AllowVariablesCertificate )
                {
                    builder.AddSwitchAndValue("c", ProcessArgumentBuilder.QuoteString(config.Certificate));
                }
                else
                {
                    builder.AddSwitchAndValue("c", ProcessArgumentBuilder.QuoteString(config.CertificateWithVariables));
                }
            }

            string strExecutablePath = AddOnServices.GetInstallationPath(APPLICATION_NAME);
            strExecutablePath = Path.Combine(strExecutablePath, APPLICATION_EXECUTABLE);

            if (!File.Exists(strExecutablePath))
            {
                AddOnServices.ShowWarningMessage(Resources.MsgUnableToFindJuniperWSAMVPNExecutable);
                return null;
            }

            if (config.ShowCommandLine)
            {
                // Shows the full executable path and argument string exactly as it will be passed
                // to Process.Start.
                AddOnServices.ShowMessage(strExecutablePath + " " + builder);
            }

            Process.Start(strExecutablePath, builder.ToString())?.Dispose();

            // Lets pending window messages run after the launch and before the wait dialog opens.
            Application.DoEvents();

            // WaitDelay is in seconds and ShowWaitVPN takes milliseconds: the default of 15
            // becomes 15000, and a value of zero or less skips the wait entirely.
            if (config.WaitDelay > 0)
            {
                AddOnServices.ShowWaitVPN(config.WaitDelay * 1000);
            }
            // The host serves as the session's name in the result.
            return new VPNOpenResult(true, config.Host);

        }

        /// <summary>
        /// Each setter changes one field and reserializes the whole configuration, so the other
        /// stored fields pass through unchanged, including their encrypted forms.
        /// </summary>
        public override string SetHost(string parameters, string host)
        {
            JuniperWSAMConfiguration config = JuniperWSAMConfiguration.FromXml(parameters);
            config.Host = host;
            return config.ToXml();
        }

        public override string SetPassword(string parameters, string password)
        {
            JuniperWSAMConfiguration config = JuniperWSAMConfiguration.FromXml(parameters);
            config.Password = password;
            return config.ToXml();
        }

        public override string SetUserName(string parameters, string userName)
        {
            JuniperWSAMConfiguration config = JuniperWSAMConfiguration.FromXml(parameters);
            config.UserName = userName;
            return config.ToXml();
        }
    }
}
