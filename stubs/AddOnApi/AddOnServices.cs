// Stands in for the host application's add-on API, which is not available here: the services
// that the host offers its add-ons. Messages go to standard error, so that nothing waits for a
// click; installation paths come from VPN_CLIENTS when it is set.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;

namespace RemoteDesktopManager.AddOn
{
    public static class AddOnServices
    {
        private static readonly Dictionary<string, string> installationPaths = new Dictionary<string, string>();

        private static readonly Dictionary<string, string> resourceStrings = new Dictionary<string, string>
        {
            { "butYes", "Yes" },
            { "butNo", "No" }
        };

        public static string ApplicationVersion
        {
            get { return typeof(AddOnServices).Assembly.GetName().Version.ToString(); }
        }

        public static string Decrypt(string value, string key)
        {
            if (string.IsNullOrEmpty(value))
            {
                return string.Empty;
            }

            byte[] data = Convert.FromBase64String(value);
            using (Aes aes = CreateAes(key))
            {
                byte[] iv = new byte[aes.BlockSize / 8];
                Array.Copy(data, iv, iv.Length);
                aes.IV = iv;
                try
                {
                    using (ICryptoTransform decryptor = aes.CreateDecryptor())
                    {
                        return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(data, iv.Length, data.Length - iv.Length));
                    }
                }
                catch (CryptographicException)
                {
                    return string.Empty;
                }
            }
        }

        public static string Encrypt(string value, string key)
        {
            if (string.IsNullOrEmpty(value))
            {
                return string.Empty;
            }

            using (Aes aes = CreateAes(key))
            using (ICryptoTransform encryptor = aes.CreateEncryptor())
            {
                byte[] plain = Encoding.UTF8.GetBytes(value);
                byte[] cipher = encryptor.TransformFinalBlock(plain, 0, plain.Length);
                byte[] data = new byte[aes.IV.Length + cipher.Length];
                aes.IV.CopyTo(data, 0);
                cipher.CopyTo(data, aes.IV.Length);
                return Convert.ToBase64String(data);
            }
        }

        public static bool EnsureConfiguredInstallationPath(string applicationName)
        {
            if (Directory.Exists(GetInstallationPath(applicationName)))
            {
                return true;
            }

            ShowWarningMessage("The installation path of " + applicationName + " is not configured.");
            return false;
        }

        public static string ExpandVariables(string text)
        {
            return Environment.ExpandEnvironmentVariables(text);
        }

        public static string GetExecutableOverride(string applicationName, string applicationExecutable)
        {
            return applicationExecutable;
        }

        public static string GetInstallationPath(string applicationName)
        {
            string clients = Environment.GetEnvironmentVariable("VPN_CLIENTS");
            if (!string.IsNullOrEmpty(clients))
            {
                return Path.GetFullPath(clients);
            }

            string path;
            return installationPaths.TryGetValue(applicationName, out path) ? path : string.Empty;
        }

        public static Image GetResourceImage(string name)
        {
            return new Bitmap(16, 16);
        }

        public static string GetResourceString(string name)
        {
            string text;
            return resourceStrings.TryGetValue(name, out text) ? text : name;
        }

        public static void LogDebugError(Exception exception)
        {
            Write("debug error", exception.Message);
        }

        public static void LogSilentError(Exception exception)
        {
            Write("silent error", exception.Message);
        }

        public static void RegisterInstallationPath(string applicationId, string applicationName, string defaultPath, string[] executables, string description, string category, string downloadAddress, Image smallImage, Image largeImage)
        {
            installationPaths[applicationName] = defaultPath;
        }

        public static void RegisterInstallationPath(string applicationId, string applicationName, string[] defaultPaths, string[] executables, string description, string category, string downloadAddress, Image smallImage, Image largeImage)
        {
            RegisterInstallationPath(applicationId, applicationName, defaultPaths[0], executables, description, category, downloadAddress, smallImage, largeImage);
        }

        public static void RegisterInstallationPath(string applicationId, string applicationName, string[] defaultPaths, string[] executables, string description, string category, string downloadAddress, Image smallImage, Image largeImage, bool supportExecutableOverride, bool optional, string executableFilter)
        {
            RegisterInstallationPath(applicationId, applicationName, defaultPaths, executables, description, category, downloadAddress, smallImage, largeImage);
        }

        public static void ShowErrorMessage(string message)
        {
            Write("error", message);
        }

        public static void ShowMessage(string message)
        {
            Write("message", message);
        }

        public static void ShowValidationMessage(string message)
        {
            Write("validation", message);
        }

        public static void ShowWaitVPN(int milliseconds)
        {
            Sleep(milliseconds);
        }

        public static void ShowWarningMessage(string message)
        {
            Write("warning", message);
        }

        public static void Sleep(int milliseconds)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (watch.ElapsedMilliseconds < milliseconds)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(Math.Min(20, milliseconds));
            }
        }

        private static Aes CreateAes(string key)
        {
            Aes aes = Aes.Create();
            using (SHA256 sha = SHA256.Create())
            {
                aes.Key = sha.ComputeHash(Encoding.UTF8.GetBytes(key));
            }

            return aes;
        }

        private static void Write(string kind, string message)
        {
            Console.Error.WriteLine("[" + kind + "] " + message);
        }
    }
}
