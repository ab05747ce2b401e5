using System;
using System.IO;
using System.Linq;
using System.Threading;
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
        /// With clients, VPN_CLIENTS names stubs/vpnclients; without, an empty folder.
        /// </summary>
        public Host(bool clients = true, int exitCode = 0)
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
            Console.SetError(messages);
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

        public void Dispose()
        {
            Console.SetError(error);
            File.Delete(log);
        }
    }
}
