// Windows のサービス コントロール マネージャーの代わり (stand-in, not the framework's class)。
// Windows 以外のビルドでだけ McTimeManager と McCommon に組み込まれ、Mono では例外になる
// フレームワークの ServiceController に代わる (警告 CS0436 は想定どおり)。
// mono-service が動かすサービスを、そのロックファイル <一時フォルダ>/<名前>.lock で制御する。
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace System.ServiceProcess
{
    internal class ServiceController : IDisposable
    {
        private readonly string m_lockPath;

        public ServiceController(string i_name)
        {
            m_lockPath = Path.Combine(Path.GetTempPath(), i_name + ".lock");
        }

        /// <summary>
        /// ロックファイルが生きているプロセスを指す間は Running、それ以外は Stopped。
        /// </summary>
        public ServiceControllerStatus Status
        {
            // Only Running or Stopped come out in this stub; the framework's ServiceController can
            // also report pending states such as StartPending or StopPending while a service
            // changes state.
            get { return GetProcessId() > 0 ? ServiceControllerStatus.Running : ServiceControllerStatus.Stopped; }
        }

        // 状態は毎回ロックファイルから読むので、読み直すものはない
        public void Refresh()
        {
        }

        // SIGTERM を送ると mono-service が OnStop を実行して終了する
        public void Stop()
        {
            int pid = GetProcessId();
            if (pid == 0)
            {
                throw new InvalidOperationException("The service is not running.");
            }
            RunAndWait("kill", "-TERM " + pid);
        }

        // プログラムと同じフォルダの McTimeService.exe を、現在のフォルダで起動する
        public void Start()
        {
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "McTimeService.exe");
            RunAndWait("mono-service", "-l:\"" + m_lockPath + "\" \"" + exe + "\"");
        }

        public void WaitForStatus(ServiceControllerStatus i_desiredStatus, TimeSpan i_timeout)
        {
            DateTime timeout = DateTime.Now + i_timeout;
            while (Status != i_desiredStatus)
            {
                if (DateTime.Now > timeout)
                {
                    throw new System.ServiceProcess.TimeoutException("Time out has expired and the operation has not been completed.");
                }
                Thread.Sleep(250);
            }
        }

        public void Dispose()
        {
        }

        // ロックファイルのプロセスID。プロセスがなければ 0
        private int GetProcessId()
        {
            int pid;
            if (!File.Exists(m_lockPath) || !int.TryParse(File.ReadAllText(m_lockPath).Trim(), out pid))
            {
                return 0;
            }
            return Directory.Exists("/proc/" + pid) ? pid : 0;
        }

        private static void RunAndWait(string i_fileName, string i_arguments)
        {
            ProcessStartInfo info = new ProcessStartInfo(i_fileName, i_arguments);
            info.UseShellExecute = false;
            using (Process process = Process.Start(info))
            {
                process.WaitForExit();
                if (process.ExitCode != 0)
                {
                    throw new InvalidOperationException(i_fileName + " " + i_arguments + " exited with " + process.ExitCode);
                }
            }
        }
    }
}
