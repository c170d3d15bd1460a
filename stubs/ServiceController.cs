// スタブ: Windows のサービス コントロール マネージャ (System.ServiceProcess.ServiceController) の代わり。
// Windows 以外でビルドするときだけ ShutDownEx と ShutDownExManager に組み込まれる (フレームワークの同名クラスより優先: CS0436)。
// プログラムのフォルダに <サービス名>.exe があればインストール済み。開始は mono-service で行い、
// 停止・一時停止・再開は mono-service のプロセスにシグナル (SIGTERM, SIGUSR1, SIGUSR2) を送る。
// 状態は mono-service のロックファイル (既定の /tmp/<ファイル名>.lock) の pid が生きているか、
// シグナルを受けるようになったか (それまでは開始中)、一時停止の記録 (<ロックファイル>.paused) から決まる。
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;

namespace System.ServiceProcess
{
    /// <summary>
    /// Mirrors the service-control calls by reading mono-service's lock file and /proc and sending
    /// POSIX signals, recomputing state on each call.
    /// </summary>
    public class ServiceController
    {
        private const int SIGUSR1 = 10;
        private const int SIGUSR2 = 12;
        private const int SIGTERM = 15;

        [DllImport("libc")]
        private static extern int kill(int pid, int sig);

        public ServiceController(string name)
        {
            this.ServiceName = name;
        }

        public string ServiceName { get; set; }

        // サービス (<名前>.exe) を置くフォルダ: このプログラムのフォルダ
        private static string Folder
        {
            get { return Path.GetDirectoryName(typeof(ServiceController).Assembly.Location); }
        }

        private string ExePath
        {
            get { return Path.Combine(Folder, this.ServiceName + ".exe"); }
        }

        private string LockFile
        {
            get { return Path.Combine("/tmp", this.ServiceName + ".exe.lock"); }
        }

        private string PausedFile
        {
            get { return this.LockFile + ".paused"; }
        }

        /// <summary>
        /// Every .exe in the program folder, service or not, becomes an entry, unlike Windows,
        /// which lists services registered with the service control manager.
        /// </summary>
        public static ServiceController[] GetServices()
        {
            string[] files = Directory.GetFiles(Folder, "*.exe");
            ServiceController[] services = new ServiceController[files.Length];
            for (int i = 0; i < files.Length; i++)
            {
                services[i] = new ServiceController(Path.GetFileNameWithoutExtension(files[i]));
            }
            return services;
        }

        /// <summary>
        /// Read afresh on each access, unlike the framework class, which caches the status until
        /// Refresh is called.
        /// </summary>
        public ServiceControllerStatus Status
        {
            get
            {
                int pid = LivePid();
                if (pid == 0)
                {
                    return ServiceControllerStatus.Stopped;
                }
                if (!CatchesSignal(pid, SIGUSR1))
                {
                    return ServiceControllerStatus.StartPending;
                }
                if (File.Exists(this.PausedFile) && File.ReadAllText(this.PausedFile) == pid.ToString())
                {
                    return ServiceControllerStatus.Paused;
                }
                return ServiceControllerStatus.Running;
            }
        }

        // ロックファイルの pid が生きていればその pid、なければ 0
        private int LivePid()
        {
            if (!File.Exists(this.ExePath))
            {
                throw new InvalidOperationException("Service " + this.ServiceName + " was not found on computer '.'.");
            }
            try
            {
                // mono-service が pid を書く前のロックファイルは空
                int pid;
                if (!int.TryParse(File.ReadAllText(this.LockFile).Trim(), out pid))
                {
                    return 0;
                }
                string[] stat = File.ReadAllText("/proc/" + pid + "/stat").Split(')');
                return stat[stat.Length - 1].Trim().StartsWith("Z") ? 0 : pid;
            }
            catch (IOException)
            {
                return 0;
            }
            catch (UnauthorizedAccessException)
            {
                return 0;
            }
        }

        // mono-service は pid を書いてから約0.5秒後にシグナルを受けるようになる。それまでのシグナルはプロセスを終わらせる
        private static bool CatchesSignal(int pid, int sig)
        {
            try
            {
                foreach (string line in File.ReadAllLines("/proc/" + pid + "/status"))
                {
                    if (line.StartsWith("SigCgt:"))
                    {
                        return ((Convert.ToUInt64(line.Substring(7).Trim(), 16) >> (sig - 1)) & 1) != 0;
                    }
                }
            }
            catch (IOException)
            {
            }
            return false;
        }

        public void Start()
        {
            if (LivePid() != 0)
            {
                throw new InvalidOperationException("An instance of the service is already running.");
            }
            // 強制終了で残ったロックファイルがあると mono-service は起動しない
            File.Delete(this.LockFile);
            File.Delete(this.PausedFile);
            Process p = Process.Start(new ProcessStartInfo("mono-service", "\"" + this.ExePath + "\"") { UseShellExecute = false });
            p.WaitForExit();
        }

        /// <summary>
        /// Signals only this service, unlike the framework class, which first stops dependent
        /// services.
        /// </summary>
        public void Stop()
        {
            Signal(SIGTERM);
            File.Delete(this.PausedFile);
        }

        public void Pause()
        {
            File.WriteAllText(this.PausedFile, Signal(SIGUSR1).ToString());
        }

        public void Continue()
        {
            Signal(SIGUSR2);
            File.Delete(this.PausedFile);
        }

        private int Signal(int sig)
        {
            int pid = LivePid();
            if (pid == 0 || kill(pid, sig) != 0)
            {
                throw new InvalidOperationException("Cannot control " + this.ServiceName + " service on computer '.'.");
            }
            return pid;
        }

        public void WaitForStatus(ServiceControllerStatus desiredStatus)
        {
            while (this.Status != desiredStatus)
            {
                Thread.Sleep(250);
            }
        }
    }
}
