/*
 * Runs an external process either directly or with its standard output redirected and read
 * asynchronously in small chunks. In the redirected path, Start adjusts the start info, starts the
 * process and begins a read whose callback re-arms itself until end of stream. It then waits up to
 * WaitForExit milliseconds and raises OnRunCompleted. Each chunk is decoded, appended to Message
 * and raised through OnConsoleOutput on whatever thread completes the read, so output can still
 * arrive after OnRunCompleted has fired.
 */
using System;
using System.Diagnostics;
using System.Text;

namespace RemoteDesktopManager.AddOn.VPNAddOn
{
    public class StartProcessHelper
    {
        /// <summary>
        /// Upper bound on each read, so one line of output can reach OnConsoleOutput split across
        /// several calls.
        /// </summary>
        private const Int32 BUFFER_SIZE = 64;
        /// <summary>
        /// Reused by every read; only one read is pending at a time because the callback issues the
        /// next BeginRead after it has finished with the previous bytes.
        /// </summary>
        private readonly byte[] bufferRead = new byte[BUFFER_SIZE];
        private readonly System.Text.Decoder streamDecode = Encoding.UTF8.GetDecoder();

        public StartProcessHelper(ProcessStartInfo processStartInfo)
        {
            ProcessStartInfo = processStartInfo;
        }

        public delegate void ConsoleOutputEvent(String str);

        public event ConsoleOutputEvent OnConsoleOutput;

        public event EventHandler OnRunCompleted;

        public String Message { get; private set; }

        public Process Process { get; private set; }

        public Boolean RedirectOutput { get; set; }

        /// <summary>
        /// Milliseconds passed to Process.WaitForExit; -1 waits indefinitely and 0 returns at once.
        /// </summary>
        public Int32 WaitForExit { get; set; }

        /// <summary>
        /// Code page 850, with a fallback to 1252 when GetEncoding throws because the runtime
        /// cannot supply it; looked up again on every access.
        /// </summary>
        private static Encoding Encoding
        {
            get
            {
                try
                {
                    return Encoding.GetEncoding(850);
                }
                catch
                {
                    return Encoding.GetEncoding(1252);
                }
            }
        }

        private ProcessStartInfo ProcessStartInfo { get; set; }

        public Process Start()
        {
            // Plain path: starts with the start info as given, waits, and raises no events.
            if (!RedirectOutput)
            {
                Process = Process.Start(ProcessStartInfo);
                Process.WaitForExit(WaitForExit);
                return Process;
            }

            if (ProcessStartInfo == null)
            {
                return null;
            }

            try
            {
                ProcessStartInfo.RedirectStandardOutput = true;
                ProcessStartInfo.CreateNoWindow = true;
                // Redirecting standard output requires UseShellExecute to be false, otherwise
                // Process.Start throws.
                ProcessStartInfo.UseShellExecute = false;

                Process = new Process();
                Process.EnableRaisingEvents = true;
                Process.StartInfo = ProcessStartInfo;

                Process.Start();
                // Only the first read starts here; ReadCallBack chains every later one.
                Process.StandardOutput.BaseStream.BeginRead(bufferRead, 0, BUFFER_SIZE,
                    ReadCallBack, null);
                Process.WaitForExit(WaitForExit);

                // Raised once the wait returns, whether the process exited or the timeout elapsed.
                DoRunCompleted();

                return Process;
            }
            catch (Exception ex)
            {
                // Any failure while starting is reported as text through the output event, and the
                // caller gets null.
                DoConsoleOutput("Error, unable to execute:" + ex);
                return null;
            }
        }

        private void DoConsoleOutput(String output)
        {
            if (OnConsoleOutput != null)
            {
                OnConsoleOutput(output);
            }
        }

        private void DoRunCompleted()
        {
            if (OnRunCompleted != null)
            {
                OnRunCompleted(this, new EventArgs());
            }
        }

        private void ReadCallBack(IAsyncResult asyncResult)
        {
            // EndRead returns 0 once the process has closed its output.
            Int32 byteRead = Process.StandardOutput.BaseStream.EndRead(asyncResult);

            if (byteRead > 0)
            {
                var charBuffer = new char[BUFFER_SIZE];

                streamDecode.GetChars(bufferRead, 0, bufferRead.Length, charBuffer, 0);
                // Decodes only the byteRead bytes actually filled; both candidate code pages are
                // single-byte, so a chunk boundary never splits a character.
                String strData = Encoding.GetString(bufferRead, 0, byteRead);

                Message += strData;
                DoConsoleOutput(strData);

                Process.StandardOutput.BaseStream.BeginRead(bufferRead, 0, BUFFER_SIZE,
                    ReadCallBack, null);
            }
            else
            {
                // End of stream: closing here ends the read chain because no further BeginRead is
                // issued.
                Process.StandardOutput.BaseStream.Close();
            }
        }
    }
}
