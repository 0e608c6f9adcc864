/*
 * Runs the Python device script on a free loopback port with a fixed user, the given password and
 * a CSV file unique to this instance, and blocks until the port accepts connections. Append adds
 * records to the same file, so later downloads can see new lines; Dispose kills the process and
 * waits for it to exit.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace McTimeTests
{
    /// <summary>
    /// stubs/call_log_device.py (通話記録装置の代わり) を 127.0.0.1 の空きポートで起動する。
    /// </summary>
    internal sealed class Device : IDisposable
    {
        public const string HEADER = "Date,Ext,Number";

        private readonly Process m_process;
        public readonly int Port;
        public readonly string CsvPath;

        public Device(string i_password, params string[] i_records)
        {
            // A GUID in the name keeps each Device's file separate when several exist at once.
            CsvPath = Path.Combine(WorkFolder.Path, "device_" + Guid.NewGuid().ToString("N") + ".csv");
            File.WriteAllText(CsvPath, HEADER + "\r\n");
            Append(i_records);

            Port = FreePort();
            m_process = Process.Start(new ProcessStartInfo("python3",
                "\"" + FindStub() + "\" " + Port + " user " + i_password + " \"" + CsvPath + "\"") { UseShellExecute = false });
            // Up to 100 attempts 100 ms apart give the script about 10 seconds to start listening;
            // the first successful connection returns from the constructor.
            for (int i = 0; i < 100; i++)
            {
                try
                {
                    using (new TcpClient("127.0.0.1", Port)) { return; }
                }
                catch (SocketException)
                {
                    Thread.Sleep(100);
                }
            }
            throw new InvalidOperationException("stand-in device did not start");
        }

        /// <summary>このマシンで今は誰も待ち受けていないポート</summary>
        public static int FreePort()
        {
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            return port;
        }

        public void Append(params string[] i_records)
        {
            foreach (string record in i_records)
            {
                File.AppendAllText(CsvPath, record + "\r\n");
            }
        }

        private static string FindStub()
        {
            // Walks up from the test binary's folder to the root, so the script is found wherever
            // the build output sits below the folder holding stubs.
            for (DirectoryInfo dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory); dir != null; dir = dir.Parent)
            {
                string path = Path.Combine(dir.FullName, "stubs", "call_log_device.py");
                if (File.Exists(path))
                {
                    return path;
                }
            }
            throw new FileNotFoundException("stubs/call_log_device.py");
        }

        public void Dispose()
        {
            m_process.Kill();
            m_process.WaitForExit();
        }
    }
}
