/*
 * Drives the command-line VPN client vpncli.exe. It launches the client with "connect" and the
 * quoted host, then answers its console prompts by typing simulated keystrokes into its window.
 * Open, or OpenSecondPasswordSMS when SMS second-password mode is set, runs a fixed sequence:
 * StartProcess, a pause of WaitPriorCredential seconds, SendCredentials, the second-password step,
 * SendAfterCredentials, and an optional ShowWaitVPN wait. Each answer is chosen from configuration
 * flags and must arrive in the same order the client asks its questions. Settings travel as XML
 * parsed by CiscoAnyConnectVPNConfiguration.FromXml, and the Get/Set overrides round-trip single
 * fields through that XML.
 */
using RemoteDesktopManager.AddOn.VPNAddOn.Forms;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace RemoteDesktopManager.AddOn.VPNAddOn
{
    public class CiscoAnyConnectVPNAddOn : BaseVPNAddOn3
    {
        #region Const

        /// <summary>
        /// Parsed into a new Guid each time AddOnID is read.
        /// </summary>
        public const string ADDON_ID = "{3EA99C7C-6EFF-4e23-AE3A-71B46B838CEC}";
        /// <summary>
        /// Joined to the registered installation path in StartProcess and Close, and also matched
        /// as the image name when the add-on kills a running client.
        /// </summary>
        private const string APPLICATION_EXECUTABLE = "vpncli.exe";
        private const string APPLICATION_NAME = "Cisco AnyConnect VPN Client";
        private const string DEFAULT_PATH = @"C:\Program Files (x86)\Cisco\Cisco AnyConnect VPN Client\";

        #endregion Const

        #region Import

        /// <summary>
        /// SendKeys types into whichever window is active, so SendMessage calls this on the
        /// client's main window before typing each answer.
        /// </summary>
        [DllImport("user32.dll")]
        internal static extern int SetForegroundWindow(IntPtr hwnd);

        #endregion Import

        #region Constructor

        public CiscoAnyConnectVPNAddOn()
            : base()
        {
            // Registers the installation-path setting under APPLICATION_NAME; GetInstallationPath
            // and EnsureConfiguredInstallationPath later look it up by that same name.
            AddOnServices.RegisterInstallationPath(string.Empty, APPLICATION_NAME, Path.Combine(@Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), DEFAULT_PATH), 
                new[] { APPLICATION_EXECUTABLE }, "Cisco AnyConnect (vpncli.exe) Installation Path", "VPN", "http://www.cisco.com/cisco/software/release.html?mdfid=281278373&flowid=4469&softwareid=282364313", Resources.CiscoAnyConnectVPNSmall, Resources.CiscoAnyConnectVPNLarge);
        }

        #endregion Constructor

        #region Properties

        public override string AddOnDescription => "Cisco AnyConnect VPN Client AddOn";

        public override Guid AddOnID => new Guid(ADDON_ID);

        /// <summary>
        /// Reports the version of the assembly that contains this add-on.
        /// </summary>
        public override string AddOnVersion => GetType().Assembly.GetName().Version.ToString();

        public override System.Drawing.Image LargeImage => Resources.CiscoAnyConnectVPNLarge;

        public override string Name => APPLICATION_NAME;

        public override System.Drawing.Image SmallImage => Resources.CiscoAnyConnectVPNSmall;

        public override bool SupportCredentials => true;

        #endregion Properties

        #region Private Methods

        /// <summary>
        /// Treats a null process, or one whose state cannot be read, as exited, so callers stop
        /// sending keystrokes instead of typing into some other window. Refresh discards cached
        /// process information so HasExited reflects the current state.
        /// </summary>
        public static bool HasExited(Process process)
        {
            if (process == null)
            {
                return true;
            }

            try
            {
                process.Refresh();
                return process.HasExited;
            }
            catch (Exception ex)
            {
                // Any failure while querying the process is logged and counted as exited.
                AddOnServices.LogSilentError(ex);
                return true;
            }
        }

        /// <summary>
        /// Answers prompts the client shows after the credentials: a refusal for a second
        /// certificate prompt when that prompt is set to come after the credentials, then a
        /// connect-anyway confirmation.
        /// </summary>
        public static void SendAfterCredentials(CiscoAnyConnectVPNConfiguration configuration, Process process)
        {
            if (configuration == null || process == null)
            {
                return;
            }

            // The confirmation counts as active here unless it was meant only for before
            // authentication. For example, ConnectAnywayBeforeAuthentication=true with mode
            // BeforeAuthentication gives false, while the same flag with mode Both gives true.
            var bIsConnectAnywayActive = configuration.ConnectAnywayBeforeAuthentication == false ||
                                         configuration.ConnectAnywayAuthenticationMode == CiscoAnyConnectVPNConfiguration.CiscoAnyConnectConnectAnywayAuthenticationMode.AfterAuthentication ||
                                         configuration.ConnectAnywayAuthenticationMode == CiscoAnyConnectVPNConfiguration.CiscoAnyConnectConnectAnywayAuthenticationMode.Both;

            // A second certificate prompt is answered only when a group number is sent and a "no"
            // answer was chosen. A "yes" answer sends nothing here.
            if (configuration.SpecifyGroupNumber)
            {
                if (configuration.CertificateSecondPromptMode == CiscoAnyConnectVPNConfiguration.CiscoAnyConnectCertificateSecondPromptMode.AfterCredentials)
                {
                    if (configuration.DigitalCertificateAnswer)
                    {
                        if (configuration.DigitalCertificateAnswerYes == false)
                        {
                            SendMessage(process, "n");
                        }
                    }
                }
            }

            if (configuration.ConnectAnywayConfirmation && bIsConnectAnywayActive)
            {
                // When the authentication window is AfterAuthentication or Both, SendTab presses
                // Tab then Enter. Otherwise "y" is typed.
                if (configuration.ConnectAnywayAuthenticationWindow == CiscoAnyConnectVPNConfiguration.CiscoAnyConnectConnectAnywayAuthenticationMode.AfterAuthentication ||
                    configuration.ConnectAnywayAuthenticationWindow == CiscoAnyConnectVPNConfiguration.CiscoAnyConnectConnectAnywayAuthenticationMode.Both)
                {
                    SendTab(process);
                }
                else
                {
                    SendMessage(process, "y");
                }
            }
        }

        /// <summary>
        /// Types the pre-connection answers in a fixed order: PIN, connect-anyway confirmation,
        /// certificate answer, group number, optional second certificate refusal, user name and
        /// password. Changing this order would feed answers to the wrong prompts.
        /// </summary>
        public static void SendCredentials(CiscoAnyConnectVPNConfiguration configuration, Process process)
        {
            if (configuration == null || process == null)
            {
                return;
            }

            // Active only when ConnectAnywayBeforeAuthentication is true and the mode is
            // BeforeAuthentication or Both. With the constructor defaults (true,
            // BeforeAuthentication) it is active.
            var bIsConnectAnywayActive = configuration.ConnectAnywayBeforeAuthentication &&
                                         (configuration.ConnectAnywayAuthenticationMode == CiscoAnyConnectVPNConfiguration.CiscoAnyConnectConnectAnywayAuthenticationMode.BeforeAuthentication ||
                                          configuration.ConnectAnywayAuthenticationMode == CiscoAnyConnectVPNConfiguration.CiscoAnyConnectConnectAnywayAuthenticationMode.Both);

            if (configuration.SendPin)
            {
                // This overload does not bring the client window forward, so the PIN goes to
                // whichever window has focus. The wait is AfterPinWaitTime multiplied by 1000, so
                // 0 gives no pause.
                SendMessage(configuration.Pin);
                AddOnServices.Sleep(configuration.AfterPinWaitTime * 1000);
            }

            if (configuration.ConnectAnywayConfirmation && bIsConnectAnywayActive)
            {
                if (configuration.ConnectAnywayAuthenticationWindow == CiscoAnyConnectVPNConfiguration.CiscoAnyConnectConnectAnywayAuthenticationMode.BeforeAuthentication ||
                    configuration.ConnectAnywayAuthenticationWindow == CiscoAnyConnectVPNConfiguration.CiscoAnyConnectConnectAnywayAuthenticationMode.Both)
                {
                    SendTab(process);
                }
                else
                {
                    SendMessage(process, "y");
                }
            }

            // One "y" or "n" answers the certificate prompt, depending on
            // DigitalCertificateAnswerYes.
            if (configuration.DigitalCertificateAnswer)
            {
                SendMessage(process, configuration.DigitalCertificateAnswerYes ? "y" : "n");
            }

            if (configuration.SpecifyGroupNumber)
            {
                // Invariant culture keeps the number free of locale-specific formatting, so 3 is
                // always typed as "3".
                SendMessage(process, configuration.GroupNumber.ToString(CultureInfo.InvariantCulture));

                if (configuration.CertificateSecondPromptMode == CiscoAnyConnectVPNConfiguration.CiscoAnyConnectCertificateSecondPromptMode.BeforeCredentials)
                {
                    if (configuration.DigitalCertificateAnswer)
                    {
                        if (configuration.DigitalCertificateAnswerYes == false)
                        {
                            SendMessage(process, "n");
                        }
                    }
                }
            }

            // An empty user name or password sends nothing, so no empty Enter is pressed for it.
            if (!string.IsNullOrEmpty(configuration.UserName))
            {
                SendMessage(process, configuration.UserName);
            }

            if (!string.IsNullOrEmpty(configuration.Password))
            {
                // AdaptSringToSendKey already escapes every SendKeys special character, including
                // braces, so the second pass is turned off. For example, "a(b" becomes "a{(}b"
                // once rather than being escaped twice.
                SendMessage(process, AdaptSringToSendKey(configuration.Password), false);
            }
        }

        /// <summary>
        /// Types "sms" plus the device number, so device 2 gives "sms2", and 0 or less gives plain
        /// "sms".
        /// </summary>
        public static void SendSecondPasswordGetSMSCode(CiscoAnyConnectVPNConfiguration configuration, Process process)
        {
            if (configuration == null || process == null)
            {
                return;
            }

            var deviceNumber = configuration.SecondPasswordDeviceNumber > 0 ? configuration.SecondPasswordDeviceNumber.ToString() : string.Empty;
            SendMessage(process, AdaptSringToSendKey("sms" + deviceNumber), false);
        }

        /// <summary>
        /// Returns null when the configuration is missing or vpncli.exe is not at the registered
        /// path. Otherwise it optionally kills running client processes and then starts "vpncli.exe
        /// connect" with the quoted host.
        /// </summary>
        public static Process StartProcess(CiscoAnyConnectVPNConfiguration configuration)
        {
            if (configuration == null)
            {
                return null;
            }

            #region Arguments

            var arguments = new ProcessArgumentBuilder(string.Empty);
            arguments.AddValue("connect");
            // A host such as vpn.example becomes the argument "vpn.example" in quotes.
            arguments.AddValue(QuoteString(configuration.Host));

            #endregion Arguments

            #region Start

            var filePath = AddOnServices.GetInstallationPath(APPLICATION_NAME);
            filePath = Path.Combine(filePath, APPLICATION_EXECUTABLE);

            if (!File.Exists(filePath))
            {
                AddOnServices.ShowWarningMessage(Resources.MsgUnableToFindCiscoAnyConnectVPN);
                return null;
            }

            // Both kill steps run before the new process starts. Each one pauses 1500 after
            // killing, giving the old instance time to go away first.
            if (configuration.KillVpnCliProcess)
            {
                if (configuration.LegacyKillMethod)
                {
                    LegacyCheckAndKillVpnCliProcesse();
                }
                else
                {
                    CheckAndKillVpnCliProcesse();
                }
            }

            if (configuration.KillVpnUiProcess)
            {
                if (configuration.LegacyKillMethod)
                {
                    LegacyCheckAndKillVpnUiProcesse();
                }
                else
                {
                    CheckAndKillVpnUiProcesse();
                }
            }

            var process = new ProcessStartInfo
            {
                FileName = filePath,
                Arguments = arguments.ToString(),
                WindowStyle = ProcessWindowStyle.Normal
            };

            // The returned process is what every later keystroke method checks and targets.
            return Process.Start(process);

            #endregion Start
        }

        #endregion Private Methods

        #region BaseVPNAddOn3

        /// <summary>
        /// Launches "vpncli.exe disconnect" and does not wait for it. The method returns true as
        /// soon as the launch succeeds, whatever the disconnect outcome, and false only when the
        /// path is unconfigured or the executable is missing.
        /// </summary>
        public override bool Close(string vpnName, string parameters)
        {
            if (!AddOnServices.EnsureConfiguredInstallationPath(APPLICATION_NAME))
            {
                return false;
            }

            var filePath = AddOnServices.GetInstallationPath(APPLICATION_NAME);
            filePath = Path.Combine(filePath, APPLICATION_EXECUTABLE);
            if (!File.Exists(filePath))
            {
                AddOnServices.ShowWarningMessage(Resources.MsgUnableToFindCiscoAnyConnectVPN);
                return false;
            }

            // Only the Process handle is disposed; the disconnect command keeps running on its
            // own.
            Process.Start(filePath, "disconnect")?.Dispose();

            return true;
        }

        public override IVPNEditorUserControl CreateEditor()
        {
            return new CiscoAnyConnectVPNEditor();
        }

        /// <summary>
        /// These getters each deserialize the whole XML to read one field. Empty parameters yield
        /// the constructor defaults, which are empty strings.
        /// </summary>
        public override string GetDomain(string parameters)
        {
            var configuration = CiscoAnyConnectVPNConfiguration.FromXml(parameters);
            return configuration.Domain;
        }

        public override string GetHost(string parameters)
        {
            var configuration = CiscoAnyConnectVPNConfiguration.FromXml(parameters);
            return configuration.Host;
        }

        public override string GetPassword(string parameters)
        {
            var configuration = CiscoAnyConnectVPNConfiguration.FromXml(parameters);
            return configuration.Password;
        }

        public override string GetUserName(string parameters)
        {
            var configuration = CiscoAnyConnectVPNConfiguration.FromXml(parameters);
            return configuration.UserName;
        }

        /// <summary>
        /// Returns null when the path is unconfigured, the XML gives no configuration, or the
        /// client is gone after the initial wait. Otherwise the connection is reported as opened,
        /// with the live process attached only if the client is still running at the end.
        /// </summary>
        public override VPNOpenResult Open(string parameters)
        {
            if (!AddOnServices.EnsureConfiguredInstallationPath(APPLICATION_NAME))
            {
                return null;
            }

            var configuration = CiscoAnyConnectVPNConfiguration.FromXml(parameters);
            if (configuration == null)
            {
                return null;
            }

            // SMS mode needs the passcode before the client starts, so it follows its own path
            // that asks for the code first.
            if (configuration.SecondPasswordMode == CiscoAnyConnectVPNConfiguration.CiscoAnyConnectSecondPasswordMode.Sms)
            {
                return OpenSecondPasswordSMS(configuration);
            }

            #region Start CiscoAnyConnectVPNClient

            var process = StartProcess(configuration);
            // The pause is WaitPriorCredential times 1000, so the default of 2 passes 2000, giving
            // the client time to show its first prompt.
            AddOnServices.Sleep(configuration.WaitPriorCredential * 1000);
            if (process == null || HasExited(process))
            {
                return null;
            }

            #endregion Start CiscoAnyConnectVPNClient

            #region Send Account / Password

            SendCredentials(configuration, process);

            #endregion Send Account / Password

            #region Send 2nd password mode

            SendSecondPassword(configuration, process);

            #endregion Send 2nd password mode

            #region Send "After Credentials" commands

            SendAfterCredentials(configuration, process);

            #endregion Send "After Credentials" commands

            #region Wait

            if (configuration.WaitDelay > 0)
            {
                AddOnServices.ShowWaitVPN(configuration.WaitDelay * 1000);
            }

            #endregion Wait

            // A client that has already exited still counts as a successful open, but no process
            // is handed back.
            if (HasExited(process))
            {
                return new VPNOpenResult(true, configuration.Host, null);
            }

            return new VPNOpenResult(true, configuration.Host, process);
        }

        /// <summary>
        /// These setters change one field and return freshly serialized XML. Password goes through
        /// the encrypting property, so only its encrypted form reaches the XML.
        /// </summary>
        public override string SetDomain(string parameters, string domain)
        {
            var configuration = CiscoAnyConnectVPNConfiguration.FromXml(parameters);
            configuration.Domain = domain;
            return configuration.ToXml();
        }

        public override string SetHost(string parameters, string host)
        {
            var configuration = CiscoAnyConnectVPNConfiguration.FromXml(parameters);
            configuration.Host = host;
            return configuration.ToXml();
        }

        public override string SetPassword(string parameters, string password)
        {
            var configuration = CiscoAnyConnectVPNConfiguration.FromXml(parameters);
            configuration.Password = password;
            return configuration.ToXml();
        }

        public override string SetUserName(string parameters, string userName)
        {
            var configuration = CiscoAnyConnectVPNConfiguration.FromXml(parameters);
            configuration.UserName = userName;
            return configuration.ToXml();
        }

        #endregion BaseVPNAddOn3

        #region Private Methods

        /// <summary>
        /// Wraps each SendKeys special character in braces so it is typed literally. For example,
        /// "p+w{" becomes "p{+}w{{}". Null or empty input returns an empty string.
        /// </summary>
        private static string AdaptSringToSendKey(string msg)
        {
            var specialCaracters = new List<char>("{}+^%~()[]");

            if (string.IsNullOrEmpty(msg))
            {
                return string.Empty;
            }

            var retVal = string.Empty;
            foreach (var c in msg)
            {
                if (specialCaracters.Contains(c))
                {
                    retVal += "{" + c + "}";
                }
                else
                {
                    retVal += c;
                }
            }

            return retVal;
        }

        /// <summary>
        /// Kills at most one process, the first whose loaded modules match vpncli.exe. Failures are
        /// logged and do not stop StartProcess.
        /// </summary>
        private static void CheckAndKillVpnCliProcesse()
        {
            try
            {
                var process = GetProcessesByImageName(APPLICATION_EXECUTABLE);
                if (process != null)
                {
                    process.Kill();
                    // The pause gives the killed process time to exit before a new client is
                    // started.
                    AddOnServices.Sleep(1500);
                }
            }
            catch (Exception ex)
            {
                AddOnServices.LogDebugError(ex);
            }
        }

        /// <summary>
        /// Same as the vpncli.exe variant, but it targets vpnui.exe.
        /// </summary>
        private static void CheckAndKillVpnUiProcesse()
        {
            try
            {
                var process = GetProcessesByImageName("vpnui.exe");
                if (process != null)
                {
                    process.Kill();
                    AddOnServices.Sleep(1500);
                }
            }
            catch (Exception ex)
            {
                AddOnServices.LogDebugError(ex);
            }
        }

        /// <summary>
        /// Scans every local process and returns the first one with a loaded module whose name
        /// contains imageName, compared case-insensitively through ToUpper. Returns null when none
        /// match.
        /// </summary>
        private static Process GetProcessesByImageName(string imageName)
        {
            var processes = Process.GetProcesses(".");
            foreach (var process in processes)
            {
                try
                {
                    var modules = process.Modules;
                    foreach (ProcessModule module in modules)
                    {
                        var bIsCorrectModule = module.ModuleName.ToUpper().Contains(imageName.ToUpper());
                        if (bIsCorrectModule)
                        {
                            return process;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Processes whose module list cannot be read are logged and skipped, so the
                    // scan goes on.
                    AddOnServices.LogDebugError(ex);
                }
            }

            return null;
        }

        /// <summary>
        /// Uses taskkill /F /IM, which ends every vpncli.exe instance rather than just the first
        /// match, then waits 1500 ms.
        /// </summary>
        private static void LegacyCheckAndKillVpnCliProcesse()
        {
            try
            {
                Process.Start(@"C:\Windows\System32\taskkill.exe", "/F /IM vpncli.exe")?.Dispose();
                System.Threading.Thread.Sleep(1500);
            }
            catch (Exception ex)
            {
                AddOnServices.LogSilentError(ex);
            }
        }

        /// <summary>
        /// Same taskkill approach, applied to vpnui.exe.
        /// </summary>
        private static void LegacyCheckAndKillVpnUiProcesse()
        {
            try
            {
                Process.Start(@"C:\Windows\System32\taskkill.exe", "/F /IM vpnui.exe")?.Dispose();
                System.Threading.Thread.Sleep(1500);
            }
            catch (Exception ex)
            {
                AddOnServices.LogSilentError(ex);
            }
        }

        /// <summary>
        /// Adds a double quote at each end only where one is missing, so a value that is already
        /// quoted is left as it is.
        /// </summary>
        private static string QuoteString(string str)
        {
            if (!str.StartsWith("\""))
            {
                str = "\"" + str;
            }
            if (!str.EndsWith("\""))
            {
                str += "\"";
            }

            return str;
        }

        /// <summary>
        /// Types one answer into the client window and presses Enter. It refocuses the window
        /// before each key send and stops if the process has exited. When replaceCharacters is
        /// true, % + ^ ~ ( and ) are escaped for SendKeys, but braces and brackets are not. Every
        /// exception is logged rather than thrown.
        /// </summary>
        private static void SendMessage(Process process, string message, bool replaceCharacters = true)
        {
            try
            {
                if (process == null || HasExited(process))
                {
                    return;
                }

                if (replaceCharacters)
                {
                    message = message.Replace("%", "{%}");
                    message = message.Replace("+", "{+}");
                    message = message.Replace("^", "{^}");
                    message = message.Replace("~", "{~}");
                    message = message.Replace("(", "{(}");
                    message = message.Replace(")", "{)}");
                }

                try
                {
                    SetForegroundWindow(process.MainWindowHandle);
                    SendKeys.Send(message);
                    // During the one-second pause focus may move or the client may exit, which is
                    // why both are checked again before Enter.
                    AddOnServices.Sleep(1000);

                    if (HasExited(process))
                    {
                        return;
                    }

                    SetForegroundWindow(process.MainWindowHandle);
                    SendKeys.Send("{ENTER}");
                }
                catch (Exception ex)
                {
                    AddOnServices.LogSilentError(ex);
                }
            }
            catch (Exception ex)
            {
                AddOnServices.LogSilentError(ex);
            }
        }

        /// <summary>
        /// Like the process overload but without focusing any window or checking for exit, so the
        /// keys go to whichever window currently has focus.
        /// </summary>
        private static void SendMessage(string message, bool replaceCharacters = true)
        {
            try
            {
                if (replaceCharacters)
                {
                    message = message.Replace("%", "{%}");
                    message = message.Replace("+", "{+}");
                    message = message.Replace("^", "{^}");
                    message = message.Replace("~", "{~}");
                    message = message.Replace("(", "{(}");
                    message = message.Replace(")", "{)}");
                }

                try
                {
                    SendKeys.Send(message);
                    AddOnServices.Sleep(1000);
                    SendKeys.Send("{ENTER}");
                }
                catch (Exception ex)
                {
                    AddOnServices.LogSilentError(ex);
                }
            }
            catch (Exception ex)
            {
                AddOnServices.LogSilentError(ex);
            }
        }

        /// <summary>
        /// Does nothing for mode None. Push and Phone type "push" or "phone" plus the device
        /// number. Custom types nothing but still waits.
        /// </summary>
        private static void SendSecondPassword(CiscoAnyConnectVPNConfiguration configuration, Process process)
        {
            if (configuration == null || process == null)
            {
                return;
            }

            if (configuration.SecondPasswordMode != CiscoAnyConnectVPNConfiguration.CiscoAnyConnectSecondPasswordMode.None)
            {
                // A device number of 0 or less adds nothing, so Push with device 0 sends plain
                // "push".
                var deviceNumber = configuration.SecondPasswordDeviceNumber > 0 ? configuration.SecondPasswordDeviceNumber.ToString() : string.Empty;
                switch (configuration.SecondPasswordMode)
                {
                    case CiscoAnyConnectVPNConfiguration.CiscoAnyConnectSecondPasswordMode.Push:
                    {
                        SendMessage(process, AdaptSringToSendKey("push" + deviceNumber), false);
                        break;
                    }
                    case CiscoAnyConnectVPNConfiguration.CiscoAnyConnectSecondPasswordMode.Phone:
                    {
                        SendMessage(process, AdaptSringToSendKey("phone" + deviceNumber), false);
                        break;
                    }
                    case CiscoAnyConnectVPNConfiguration.CiscoAnyConnectSecondPasswordMode.Custom:
                        break;
                }

                // Waits AfterSecondPasswordWaitTime seconds in 100 ms steps while DoEvents keeps
                // the UI responsive. The default of 15 gives 150 steps.
                for (var i = 0; i < configuration.AfterSecondPasswordWaitTime * 10; i++)
                {
                    System.Threading.Thread.Sleep(100);
                    Application.DoEvents();
                }
            }
        }

        /// <summary>
        /// Types the passcode the user entered, escaped through AdaptSringToSendKey, and presses
        /// Enter.
        /// </summary>
        private static void SendSecondPasswordSendSMSCode(Process process, string smsPasscode)
        {
            if (process == null)
            {
                return;
            }

            SendMessage(process, AdaptSringToSendKey(smsPasscode), false);
        }

        /// <summary>
        /// Presses Tab then Enter in the focused window after a one-second pause. It stops if the
        /// client exits, and unlike SendMessage it does not refocus the window.
        /// </summary>
        private static void SendTab(Process process)
        {
            try
            {
                if (process == null || HasExited(process))
                {
                    return;
                }

                AddOnServices.Sleep(1000);

                if (HasExited(process))
                {
                    return;
                }

                SendKeys.SendWait("{TAB}");
                SendKeys.SendWait("{ENTER}");
            }
            catch (Exception ex)
            {
                AddOnServices.LogSilentError(ex);
            }
        }

        /// <summary>
        /// Runs the same sequence as Open, but first asks the user for the SMS passcode. It returns
        /// null, without starting the client, if the dialog is not confirmed with OK.
        /// </summary>
        private VPNOpenResult OpenSecondPasswordSMS(CiscoAnyConnectVPNConfiguration configuration)
        {
            #region SMS

            string smsPasscode;
            using (var frm = new FrmCiscoAnyConnectVPNSecondPasswordSMSPrompt(configuration))
            {
                if (frm.ShowDialog() != DialogResult.OK)
                {
                    return null;
                }

                // The passcode is copied out before the using block disposes the form.
                smsPasscode = frm.SmsPasscode;
            }

            #endregion SMS

            #region Start CiscoAnyConnectVPNClient

            var process = StartProcess(configuration);
            AddOnServices.Sleep(configuration.WaitPriorCredential * 1000);
            if (process == null || HasExited(process))
            {
                return null;
            }

            #endregion Start CiscoAnyConnectVPNClient

            #region Send Account / Password

            SendCredentials(configuration, process);

            #endregion Send Account / Password

            #region Send 2nd password mode

            // The passcode takes the place of SendSecondPassword, so no push or phone command and
            // no AfterSecondPasswordWaitTime pause happen on this path.
            SendSecondPasswordSendSMSCode(process, smsPasscode);

            #endregion Send 2nd password mode

            #region Send "After Credentials" commands

            SendAfterCredentials(configuration, process);

            #endregion Send "After Credentials" commands

            #region Wait

            if (configuration.WaitDelay > 0)
            {
                AddOnServices.ShowWaitVPN(configuration.WaitDelay * 1000);
            }

            #endregion Wait

            if (HasExited(process))
            {
                return new VPNOpenResult(true, configuration.Host, null);
            }

            return new VPNOpenResult(true, configuration.Host, process);
        }

        #endregion Private Methods
    }
}
