/*
 * Checks CheckPointVPN1SecureClientAddOn, which drives scc as a series of separate runs. Open and
 * Close each switch the client to command-line mode, perform their steps and switch it back. A
 * failed first mode switch ends the call, while a failed connect still switches the client back,
 * and a credential step runs only when it has a value. One test swaps scc for a shell script of
 * its own and points VPN_CLIENTS at it, so that test needs a POSIX shell and chmod.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace RemoteDesktopManager.AddOn.VPNAddOn.Tests
{
    public class CheckPointVPN1SecureClientAddOnTests
    {
        private static CheckPointVPN1SecureClientConfiguration Settings()
        {
            return new CheckPointVPN1SecureClientConfiguration { ProfileName = "Office", UserName = "bob", Password = "secret", CertificatePath = "/certs/bob.p12", CertificatePassword = "cert secret", DisplayDisconnectProgress = true, WaitDelay = 4 };
        }

        [Fact]
        public void Edit_ShowsAndSavesEverySettingAndRequiresTheProfileOnCreate()
        {
            using (Host host = new Host())
            {
                CheckPointVPN1SecureClientConfiguration expected = Settings();
                IVPNEditorUserControl editor = Host.Editor(new CheckPointVPN1SecureClientAddOn(), expected.ToXml());

                Host.AssertSameSettings(expected, CheckPointVPN1SecureClientConfiguration.FromXml(editor.SaveFromControls()));
                Host.AssertReveals(editor, "butPassword", "txtPassword", "butCertificatePassword", "txtCertificatePassword");

                // Create mode with the credential repository on: both credential boxes are
                // disabled, and empty settings, having no profile, cannot be saved.
                editor = Host.Editor(new CheckPointVPN1SecureClientAddOn(), string.Empty, SessionAddOnEditMode.Create, true);
                Assert.False(Host.Find<TextBox>(editor, "txtUserName").Enabled || Host.Find<TextBox>(editor, "txtPassword").Enabled);
                Assert.False(editor.CanSaveFromControls());
                Assert.Contains("Server is required", host.Messages);
            }
        }

        [Fact]
        public void OpenAndClose_RunSccOnceForEachStep()
        {
            using (Host host = new Host())
            {
                CheckPointVPN1SecureClientAddOn addOn = new CheckPointVPN1SecureClientAddOn();
                string xml = Settings().ToXml();

                VPNOpenResult result = addOn.Open(xml);
                Assert.True(result.Success);
                Assert.Equal("Office", result.Name);
                Assert.True(addOn.Close("Office", xml));

                // Open makes five runs (setmode cli, userpass, passcert, connect, setmode con),
                // and Close makes three, with disconnect between the two mode switches. Disconnect
                // carries -p here, where DisplayDisconnectProgress is on.
                Assert.Equal(new[]
                {
                    "scc.exe [setmode] [cli]",
                    "scc.exe [userpass] [bob] [secret]",
                    "scc.exe [passcert] [cert secret] [/certs/bob.p12]",
                    "scc.exe [connect] [Office]",
                    "scc.exe [setmode] [con]",
                    "scc.exe [setmode] [cli]",
                    "scc.exe [disconnect] [-p]",
                    "scc.exe [setmode] [con]",
                }, host.Lines(8));
            }
        }

        [Fact]
        public void Open_PassesOnlyTheCredentialStepsThatHaveAValue()
        {
            using (Host host = new Host())
            {
                Assert.NotNull(new CheckPointVPN1SecureClientAddOn().Open(new CheckPointVPN1SecureClientConfiguration { ProfileName = "Office", UserName = "bob" }.ToXml()));

                // Only a user name is set, so userpass runs with an empty password argument and
                // passcert is skipped. The mode switches still wrap connect.
                Assert.Equal(new[] { "scc.exe [setmode] [cli]", "scc.exe [userpass] [bob] []", "scc.exe [connect] [Office]", "scc.exe [setmode] [con]" }, host.Lines(4));
            }
        }

        [Fact]
        public void Open_StopsAtTheFirstStepThatFails()
        {
            // Every run exits with 1, so the first setmode cli fails. Open returns null with a
            // message, Close returns false, and each makes exactly one run.
            using (Host host = new Host(exitCode: 1))
            {
                CheckPointVPN1SecureClientAddOn addOn = new CheckPointVPN1SecureClientAddOn();

                Assert.Null(addOn.Open(Settings().ToXml()));
                Assert.False(addOn.Close("Office", Settings().ToXml()));
                Assert.Contains("etablishing failed setting VPN mode", host.Messages);
                Assert.Equal(new[] { "scc.exe [setmode] [cli]", "scc.exe [setmode] [cli]" }, host.Lines(2));
            }
        }

        [Fact]
        public void Open_WhenConnectFails_NamesTheProfileAndReturnsTheClientToGuiMode()
        {
            using (Host host = new Host())
            {
                string folder = Path.Combine(Path.GetTempPath(), "scc-connect-fails");
                Directory.CreateDirectory(folder);
                string scc = Path.Combine(folder, "scc.exe");
                // The script appends its arguments to the log and fails only when the first
                // argument is connect, because the test on its last line sets its exit status. Its
                // logged lines carry no program name or brackets.
                File.WriteAllText(scc, "#!/bin/sh\necho \"$*\" >> \"$VPN_CLIENT_LOG\"\n[ \"$1\" != connect ]\n");
                Process.Start("chmod", "+x " + scc).WaitForExit();
                // VPN_CLIENTS makes the add-on look for scc in this folder.
                Environment.SetEnvironmentVariable("VPN_CLIENTS", folder);

                Assert.Null(new CheckPointVPN1SecureClientAddOn().Open(new CheckPointVPN1SecureClientConfiguration { ProfileName = "Office" }.ToXml()));
                Assert.Contains("Unable to start VPN profile with Office", host.Messages);
                // With no user name, no userpass run is made, and after connect fails the client
                // is still set back with setmode con.
                Assert.Equal(new[] { "setmode cli", "connect Office", "setmode con" }, host.Lines(3));
            }
        }

        [Fact]
        public void Credentials_SetRewritesTheUserNameAndPasswordAndKeepsTheRest()
        {
            using (new Host())
            {
                CheckPointVPN1SecureClientAddOn addOn = new CheckPointVPN1SecureClientAddOn();
                CheckPointVPN1SecureClientConfiguration settings = Settings();
                settings.UserName = "old";
                settings.Password = "old";

                // Both setters replace the old values, and the result must match Settings() in
                // every field.
                string xml = addOn.SetPassword(addOn.SetUserName(settings.ToXml(), "bob"), "secret");

                Host.AssertSameSettings(Settings(), CheckPointVPN1SecureClientConfiguration.FromXml(xml));
            }
        }
    }
}
