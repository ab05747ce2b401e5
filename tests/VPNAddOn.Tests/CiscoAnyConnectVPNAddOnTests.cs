/*
 * Tests the Cisco AnyConnect add-on's editor, its Open and Close, its credential setters and
 * getters, and its SMS passcode dialog, each inside a Host that points VPN_CLIENTS at the client
 * folder and captures the error-stream messages. The clients started by Open, Close or the dialog
 * write each command line to Host's log, and Host.Lines waits until the expected count is there
 * before reading it. The SMS tests arm AnswerSmsDialog before calling Open, so the timer can
 * answer the dialog while Open waits on it.
 */
using System.Linq;
using System.Windows.Forms;
using RemoteDesktopManager.AddOn.VPNAddOn.Forms;
using Xunit;
using Mode = RemoteDesktopManager.AddOn.VPNAddOn.CiscoAnyConnectVPNConfiguration.CiscoAnyConnectSecondPasswordMode;

namespace RemoteDesktopManager.AddOn.VPNAddOn.Tests
{
    public class CiscoAnyConnectVPNAddOnTests
    {
        /// <summary>
        /// Both waits are zero so Open sends its answers at once;
        /// Open_FailsWhenTheClientEndsBeforeTheAnswers raises WaitPriorCredential to show what
        /// happens when the client has already exited.
        /// </summary>
        private static CiscoAnyConnectVPNConfiguration Settings()
        {
            return new CiscoAnyConnectVPNConfiguration { Host = "vpn.example.com", UserName = "bob", Password = "secret", Domain = "CORP", WaitPriorCredential = 0, WaitDelay = 0 };
        }

        [Fact]
        public void Edit_ShowsAndSavesEverySettingAndRequiresTheHost()
        {
            using (Host host = new Host())
            {
                CiscoAnyConnectVPNConfiguration expected = new CiscoAnyConnectVPNConfiguration
                {
                    Host = "vpn.example.com", UserName = "bob", Password = "secret", Domain = "CORP", WaitDelay = 5, WaitPriorCredential = 3,
                    ConnectAnywayConfirmation = true, ConnectAnywayAuthenticationMode = CiscoAnyConnectVPNConfiguration.CiscoAnyConnectConnectAnywayAuthenticationMode.Both,
                    ConnectAnywayAuthenticationWindow = CiscoAnyConnectVPNConfiguration.CiscoAnyConnectConnectAnywayAuthenticationMode.AfterAuthentication,
                    SecondPasswordMode = Mode.Push, SecondPasswordDeviceNumber = 2, AfterSecondPasswordWaitTime = 10,
                    KillVpnCliProcess = true, KillVpnUiProcess = true, LegacyKillMethod = true, DigitalCertificateAnswer = true, DigitalCertificateAnswerYes = true,
                    CertificateSecondPromptMode = CiscoAnyConnectVPNConfiguration.CiscoAnyConnectCertificateSecondPromptMode.AfterCredentials,
                    SpecifyGroupNumber = true, GroupNumber = 3, SendPin = true, Pin = "1234", AfterPinWaitTime = 2
                };
                // Every setting is given a non-default value, so a round trip through
                // LoadInControls and SaveFromControls proves each control is both loaded and
                // saved.
                IVPNEditorUserControl editor = Host.Editor(new CiscoAnyConnectVPNAddOn(), expected.ToXml());

                Host.AssertSameSettings(expected, CiscoAnyConnectVPNConfiguration.FromXml(editor.SaveFromControls()));
                // The password box must start masked, show its text after one click on
                // butPassword, and be masked again after a second click.
                Host.AssertReveals(editor, "butPassword", "txtPassword");

                // In Push mode the device number 2 survived the round trip above; in Custom mode
                // the editor saves it as 0 even though the loaded XML still holds 2.
                expected.SecondPasswordMode = Mode.Custom;
                Assert.Equal(0, CiscoAnyConnectVPNConfiguration.FromXml(Host.Editor(new CiscoAnyConnectVPNAddOn(), expected.ToXml()).SaveFromControls()).SecondPasswordDeviceNumber);

                // With the credential repository in use, the user name, password and domain come
                // back as empty strings rather than bob, secret and CORP.
                CiscoAnyConnectVPNConfiguration saved = CiscoAnyConnectVPNConfiguration.FromXml(Host.Editor(new CiscoAnyConnectVPNAddOn(), expected.ToXml(), useCredentialRepository: true).SaveFromControls());
                Assert.Equal(new[] { string.Empty, string.Empty, string.Empty }, new[] { saved.UserName, saved.Password, saved.Domain });

                // Empty XML gives a configuration with no host, so saving is refused and the
                // reason is written to the error stream that Host captures.
                Assert.False(Host.Editor(new CiscoAnyConnectVPNAddOn(), string.Empty).CanSaveFromControls());
                Assert.Contains("Host is required", host.Messages);
            }
        }

        [Fact]
        public void OpenAndClose_StartVpncliTypeTheAnswersAndDisconnect()
        {
            // seconds: 5 keeps the client alive for five seconds, long enough for Open to answer
            // it and return its process.
            using (Host host = new Host(seconds: 5))
            {
                CiscoAnyConnectVPNAddOn addOn = new CiscoAnyConnectVPNAddOn();

                VPNOpenResult result = addOn.Open(Settings().ToXml());
                Assert.True(result.Success);
                Assert.Equal("vpn.example.com", result.Name);
                Assert.NotNull(result.Process);
                Assert.Contains("[silent error]", host.Messages);

                Assert.True(addOn.Close("vpn.example.com", Settings().ToXml()));
                // The log holds one line per client run, in order, with each argument in brackets:
                // the connect from Open, then the disconnect from Close.
                Assert.Equal(new[] { "vpncli.exe [connect] [vpn.example.com]", "vpncli.exe [disconnect]" }, host.Lines(2));
                // The connect process would otherwise run out its five seconds after the test
                // ends.
                result.Process.Kill();
            }
        }

        [Fact]
        public void Open_FailsWhenTheClientEndsBeforeTheAnswers()
        {
            using (new Host())
            {
                CiscoAnyConnectVPNConfiguration settings = Settings();
                // With a one-second wait and clients that exit at once (seconds 0), the client is
                // gone before the credentials are sent, and Open returns null instead of a result.
                settings.WaitPriorCredential = 1;

                Assert.Null(new CiscoAnyConnectVPNAddOn().Open(settings.ToXml()));
            }
        }

        [Fact]
        public void Credentials_SetRewritesEachValueAndGetReadsItBack()
        {
            using (new Host())
            {
                CiscoAnyConnectVPNAddOn addOn = new CiscoAnyConnectVPNAddOn();
                // The host and credentials start unset while WaitDelay and the PIN settings are
                // not default, so the final comparison shows the setters leave other settings
                // alone.
                CiscoAnyConnectVPNConfiguration settings = new CiscoAnyConnectVPNConfiguration { WaitDelay = 3, SendPin = true, Pin = "1234" };

                // Each setter takes XML and returns rewritten XML, so the calls are nested and
                // each one works on the previous one's output.
                string xml = addOn.SetDomain(addOn.SetPassword(addOn.SetUserName(addOn.SetHost(settings.ToXml(), "vpn.example.com"), "bob"), "secret"), "CORP");

                Assert.Equal(new[] { "vpn.example.com", "bob", "secret", "CORP" }, new[] { addOn.GetHost(xml), addOn.GetUserName(xml), addOn.GetPassword(xml), addOn.GetDomain(xml) });
                settings.Host = "vpn.example.com";
                settings.UserName = "bob";
                settings.Password = "secret";
                settings.Domain = "CORP";
                // Once the four values are copied into settings, every other property must still
                // match, which proves each setter changed only its own value.
                Host.AssertSameSettings(settings, CiscoAnyConnectVPNConfiguration.FromXml(xml));
            }
        }

        [Fact]
        public void SmsDialog_EnablesOkOnlyWithACodeAndGetsCodesFromTheClient()
        {
            using (Host host = new Host())
            using (FrmCiscoAnyConnectVPNSecondPasswordSMSPrompt dialog = new FrmCiscoAnyConnectVPNSecondPasswordSMSPrompt(Settings()))
            {
                // Controls.Find with false searches only the dialog's direct children, and Single
                // fails if the name is missing or appears twice.
                Button ok = (Button)dialog.Controls.Find("butOk", false).Single();
                TextBox code = (TextBox)dialog.Controls.Find("txtSmsCode", false).Single();

                // OK follows the code box: disabled while it is empty, enabled as soon as it has
                // text, disabled again when cleared.
                Assert.False(ok.Enabled);
                code.Text = "123456";
                Assert.True(ok.Enabled);
                Assert.Equal("123456", dialog.SmsPasscode);
                code.Text = string.Empty;
                Assert.False(ok.Enabled);

                // The dialog is never shown, so Host.Click raises OnClick directly; the button
                // runs vpncli connect to the host from Settings, the only line in the log.
                Host.Click(dialog.Controls.Find("butGetSmsCodes", false).Single());
                Assert.Equal("vpncli.exe [connect] [vpn.example.com]", host.Lines(1).Single());
            }
        }

        [Fact]
        public void Open_WithSmsSecondPassword_AsksForTheCodeFirstAndStopsOnCancel()
        {
            using (Host host = new Host(seconds: 5))
            {
                CiscoAnyConnectVPNConfiguration settings = Settings();
                settings.SecondPasswordMode = Mode.Sms;

                // Cancelling makes Open return null with an empty log, so the code is asked for
                // before vpncli is started.
                AnswerSmsDialog(dialog => ((Button)dialog.Controls.Find("butCancel", false).Single()).PerformClick());
                Assert.Null(new CiscoAnyConnectVPNAddOn().Open(settings.ToXml()));
                Assert.Empty(host.Lines(0));

                // Entering a code and pressing OK lets Open go on, and vpncli connect runs exactly
                // once.
                AnswerSmsDialog(dialog =>
                {
                    dialog.Controls.Find("txtSmsCode", false).Single().Text = "123456";
                    ((Button)dialog.Controls.Find("butOk", false).Single()).PerformClick();
                });
                VPNOpenResult result = new CiscoAnyConnectVPNAddOn().Open(settings.ToXml());
                Assert.Equal("vpn.example.com", result.Name);
                Assert.Equal("vpncli.exe [connect] [vpn.example.com]", host.Lines(1).Single());
                result.Process.Kill();
            }
        }

        /// <summary>
        /// Answers the SMS dialog once it is shown, as its user would.
        /// </summary>
        private static void AnswerSmsDialog(System.Action<Form> answer)
        {
            // A Windows Forms timer ticks on the UI thread's message loop, so it keeps firing
            // every 200 ms while the dialog runs its own loop.
            Timer timer = new Timer { Interval = 200 };
            timer.Tick += delegate
            {
                // FirstOrDefault gives null until the dialog is open, and the tick then simply
                // waits for the next one.
                Form dialog = Application.OpenForms.OfType<FrmCiscoAnyConnectVPNSecondPasswordSMSPrompt>().FirstOrDefault();
                if (dialog != null)
                {
                    // Disposing first stops further ticks, so the dialog is answered only once and
                    // each call to AnswerSmsDialog uses a fresh timer.
                    timer.Dispose();
                    answer(dialog);
                }
            };
            timer.Start();
        }
    }
}
