/*
 * Tests the FortiClient add-on, which chooses among an IPSec tunnel, a named SSL session and an
 * SSL host and port. The editor test creates the registry keys the editor lists tunnels and
 * sessions from and deletes them in a finally block. Open and Close are checked against the
 * ipsec.exe and FortiSSLVPNclient.exe command lines in Host's log, and the task-kill test runs a
 * copy of sleep named ipsec and expects Close to end it. Without the client folder, both Open and
 * Close warn and fail.
 */
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace RemoteDesktopManager.AddOn.VPNAddOn.Tests
{
    public class FortiClientAddOnTests
    {
        /// <summary>
        /// A tunnel name makes Open and Close run ipsec.exe.
        /// </summary>
        private static FortiClientConfiguration Tunnel()
        {
            return new FortiClientConfiguration { Tunnel = "HQ", UserName = "bob", Password = "secret", OpenAsHidden = true, WaitDelay = 0 };
        }

        /// <summary>
        /// A session name makes Open and Close run FortiSSLVPNclient.exe with -s;
        /// IgnoreCertificateWarning and AdditionalParameter add -i and -m.
        /// </summary>
        private static FortiClientConfiguration Session()
        {
            return new FortiClientConfiguration { SessionName = "Branch", UserName = "bob", Password = "secret", IgnoreCertificateWarning = true, AdditionalParameter = "-m", WaitDelay = 0 };
        }

        [Fact]
        public void Edit_ListsTunnelsAndSessionsAndSavesEachKindOfConnection()
        {
            using (Host host = new Host())
            {
                // IPSec tunnels are listed from LocalMachine and SSL tunnels from CurrentUser;
                // each key is closed right away so only its existence matters.
                Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Fortinet\FortiClient\IPSec\Tunnels\HQ").Close();
                Registry.CurrentUser.CreateSubKey(@"SOFTWARE\Fortinet\SslvpnClient\Tunnels\Branch").Close();
                try
                {
                    FortiClientConfiguration tunnel = Tunnel();
                    // The editor lists the HQ key as "hq", so the saved tunnel must be lower case
                    // to match a list item.
                    tunnel.Tunnel = "hq";
                    tunnel.AdditionalParameter = "-m";
                    tunnel.ShowCommand = true;
                    tunnel.WaitDelay = 20;
                    tunnel.LegacyDisconnect = true;
                    IVPNEditorUserControl editor = Host.Editor(new FortiClientAddOn(), tunnel.ToXml(), SessionAddOnEditMode.ConnectionEdit);
                    Assert.Equal(new[] { "hq" }, Host.Find<ComboBox>(editor, "cbTunnel").Items.Cast<string>());
                    // The session list starts with a "Session setting" entry, followed by the
                    // registry sessions in lower case.
                    Assert.Equal(new[] { "Session setting", "branch" }, Host.Find<ComboBox>(editor, "cbSessionName").Items.Cast<string>());
                    Assert.Equal("hq", editor.DefaultName);
                    Host.AssertSameSettings(tunnel, FortiClientConfiguration.FromXml(editor.SaveFromControls()));
                    Host.AssertReveals(editor, "butPassword", "txtPassword");

                    FortiClientConfiguration session = Session();
                    session.SessionName = "branch";
                    Host.AssertSameSettings(session, FortiClientConfiguration.FromXml(Host.Editor(new FortiClientAddOn(), session.ToXml()).SaveFromControls()));

                    // A host and port without tunnel or session, saved with the credential
                    // repository in use, must keep every setting but come back with empty
                    // credentials.
                    FortiClientConfiguration server = new FortiClientConfiguration { Host = "vpn.example.com", HostPort = 10443, UseTaskKillToClose = true };
                    FortiClientConfiguration saved = FortiClientConfiguration.FromXml(Host.Editor(new FortiClientAddOn(), server.ToXml(), useCredentialRepository: true).SaveFromControls());
                    Host.AssertSameSettings(server, saved);

                    Assert.Equal(new[] { string.Empty, string.Empty }, new[] { saved.UserName, saved.Password });
                }
                finally
                {
                    // The keys are deleted in finally, so a failed assertion does not leave them
                    // for later tests.
                    Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\Fortinet");
                    Registry.CurrentUser.DeleteSubKeyTree(@"SOFTWARE\Fortinet");
                }

                // With neither connection kind selected, empty settings can be saved; choosing
                // IPSec then requires a tunnel, and choosing SSL requires a host.
                IVPNEditorUserControl empty = Host.Editor(new FortiClientAddOn(), string.Empty, SessionAddOnEditMode.ConnectionEdit);
                Assert.True(empty.CanSaveFromControls());
                Host.Find<RadioButton>(empty, "rbFortiClient").Checked = true;
                Assert.False(empty.CanSaveFromControls());
                Assert.Contains("Tunnel is required", host.Messages);
                Host.Find<RadioButton>(empty, "rbFortiClient").Checked = false;
                Host.Find<RadioButton>(empty, "rbFortiSSL").Checked = true;
                Assert.False(empty.CanSaveFromControls());
                Assert.Contains("The host is required", host.Messages);

                // In the default mode, too, IPSec without a tunnel is refused.
                IVPNEditorUserControl edited = Host.Editor(new FortiClientAddOn(), string.Empty);
                Host.Find<RadioButton>(edited, "rbFortiClient").Checked = true;
                Assert.False(edited.CanSaveFromControls());
            }
        }

        [Fact]
        public void OpenAndClose_RunTheIPSecClientForATunnelAndTheSslClientOtherwise()
        {
            using (Host host = new Host())
            {
                FortiClientAddOn addOn = new FortiClientAddOn();
                FortiClientConfiguration server = new FortiClientConfiguration { Host = "vpn.example.com", HostPort = 10443, UserName = "bob", WaitDelay = 0 };

                VPNOpenResult result = addOn.Open(Tunnel().ToXml());
                Assert.Equal("HQ", result.Name);
                // The IPSec open returns no process, unlike the Cisco and generic add-ons.
                Assert.Null(result.Process);
                // Credentials go in through -U and -P, and the tunnel name comes last.
                Assert.Equal("ipsec.exe [-k] [-b] [-U] [bob] [-P] [secret] [HQ]", host.Lines(1)[0]);
                Assert.True(addOn.Close("HQ", Tunnel().ToXml()));
                Assert.Equal("ipsec.exe [disconnect]", host.Lines(2)[1]);
                FortiClientConfiguration tunnel = Tunnel();
                tunnel.LegacyDisconnect = true;
                // LegacyDisconnect changes the IPSec disconnect to -quit.
                Assert.True(addOn.Close("HQ", tunnel.ToXml()));
                Assert.Equal("ipsec.exe [-quit]", host.Lines(3)[2]);

                Assert.Equal("Branch", addOn.Open(Session().ToXml()).Name);
                // User and password are joined with a colon, e.g. bob:secret, after -u.
                Assert.Equal("FortiSSLVPNclient.exe [connect] [-s] [Branch] [-u] [bob:secret] [-i] [-m]", host.Lines(4)[3]);
                Assert.True(addOn.Close("Branch", Session().ToXml()));
                Assert.Equal("FortiSSLVPNclient.exe [disconnect]", host.Lines(5)[4]);

                Assert.NotNull(addOn.Open(server.ToXml()));
                // Host and port are joined as vpn.example.com:10443; with no password set, -u
                // carries the user name alone.
                Assert.Equal("FortiSSLVPNclient.exe [connect] [-h] [vpn.example.com:10443] [-u] [bob]", host.Lines(6)[5]);
                server.LegacyDisconnect = true;
                Assert.True(addOn.Close("vpn.example.com", server.ToXml()));
                // LegacyDisconnect changes the SSL disconnect to -disconnect.
                Assert.Equal("FortiSSLVPNclient.exe [-disconnect]", host.Lines(7)[6]);
            }
        }

        [Fact]
        public void Close_WithTaskKill_EndsTheRunningClients()
        {
            using (new Host())
            {
                // Copying sleep to a temp file named ipsec gives a running process whose name
                // matches the IPSec client, here alive for 30 seconds.
                string client = Path.Combine(Path.GetTempPath(), "ipsec");
                File.Copy("/bin/sleep", client, true);
                Process.Start("chmod", "+x " + client).WaitForExit();
                Process running = Process.Start(client, "30");
                FortiClientConfiguration settings = Tunnel();
                settings.UseTaskKillToClose = true;

                // Close ends that process within five seconds; a second Close finds nothing to end
                // and returns false.
                Assert.True(new FortiClientAddOn().Close("HQ", settings.ToXml()));
                Assert.True(running.WaitForExit(5000));
                Assert.False(new FortiClientAddOn().Close("HQ", settings.ToXml()));
                File.Delete(client);
            }
        }

        [Fact]
        public void OpenAndClose_WithoutTheClient_WarnAndFail()
        {
            // Without clients, VPN_CLIENTS names an empty folder, so neither executable can be
            // found.
            using (Host host = new Host(clients: false))
            {
                FortiClientAddOn addOn = new FortiClientAddOn();

                Assert.Null(addOn.Open(Tunnel().ToXml()));
                Assert.False(addOn.Close("HQ", Tunnel().ToXml()));
                Assert.Contains("Unable to find FortiClient.", host.Messages);
                Assert.Null(addOn.Open(Session().ToXml()));
                Assert.Contains("Unable to find FortiSSLVpnClient executable", host.Messages);
            }
        }

        [Fact]
        public void Credentials_SetRewritesEachValueAndGetReadsItBack()
        {
            using (new Host())
            {
                FortiClientAddOn addOn = new FortiClientAddOn();
                FortiClientConfiguration settings = new FortiClientConfiguration { HostPort = 10443, IgnoreCertificateWarning = true, WaitDelay = 0 };

                // The setters are nested so each works on the XML the previous one returned; the
                // port and certificate flag must survive them.
                string xml = addOn.SetPassword(addOn.SetUserName(addOn.SetHost(settings.ToXml(), "vpn.example.com"), "bob"), "secret");

                Assert.Equal(new[] { "vpn.example.com", "bob", "secret" }, new[] { addOn.GetHost(xml), addOn.GetUserName(xml), addOn.GetPassword(xml) });
                settings.Host = "vpn.example.com";
                settings.UserName = "bob";
                settings.Password = "secret";
                Host.AssertSameSettings(settings, FortiClientConfiguration.FromXml(xml));
            }
        }
    }
}
