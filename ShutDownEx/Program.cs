/*
 * Checks that a Windows service named ShutDownExService is installed and exits with a message if
 * it is not. It then uses a named mutex as a single-instance guard. The first instance runs
 * FormMain and releases the mutex when the form closes. A later launch instead looks for the
 * earlier process with the same executable path and brings its main window forward, or falls back
 * to finding a top-level window by its title. The window helpers are thin wrappers over user32
 * calls.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.ServiceProcess;

using System.Runtime.InteropServices;

namespace ShutDownEx
{
    static class Program
    {
        /// <summary>
        /// user32 imports used only by WakeupWindow and WakeupWindowByClassName to show, restore
        /// and activate another process's window.
        /// </summary>
        [DllImport("user32.dll")]
        static extern bool IsWindowVisible(IntPtr hWnd);
        [DllImport("USER32.DLL")]
        static extern bool SetForegroundWindow(IntPtr wnd);
        [DllImport("USER32.DLL")]
        static extern int ShowWindow(IntPtr hWnd, int nCmdShow);
        [DllImport("user32.dll")]
        static extern bool ShowWindowAsync(IntPtr hWnd, int nCmdShow);
        [DllImport("user32.dll")]
        static extern bool IsIconic(IntPtr hWnd);
        [DllImport("user32.dll")]
        public static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

        /// <summary>
        /// nCmdShow values for ShowWindow and ShowWindowAsync: SW_SHOW makes a hidden window
        /// visible, and SW_RESTORE returns a minimized window to its previous size and position.
        /// </summary>
        const int SW_HIDE = 0;
        const int SW_NORMAL = 1;
        const int SW_SHOWNORMAL = 1;
        const int SW_SHOWMINIMIZED = 2;
        const int SW_SHOWMAXIMIZED = 3;
        const int SW_MAXIMIZE = 3;
        const int SW_SHOWNOACTIVATE = 4;
        const int SW_SHOW = 5;
        const int SW_MINIMIZE = 6;
        const int SW_SHOWMINNOACTIVE = 7;
        const int SW_SHOWNA = 8;
        const int SW_RESTORE = 9;
        const int SW_SHOWDEFAULT = 10;
        const int SW_FORCEMINIMIZE = 11;
        const int SW_MAX = 11;
        /// <summary>
        /// Mutex name; on NT 5 or later it gets a Global\ prefix so the mutex lives in the global
        /// kernel namespace and an instance in another session is also detected.
        /// </summary>
        private static string sAppName = "";
        /// <summary>
        /// Held for the whole run of Main: acquired before the form starts, released after it
        /// closes, and closed on every path that reaches the end of Main.
        /// </summary>
        private static System.Threading.Mutex mutexObject;


        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main()
        {
            ServiceController[] sc = ServiceController.GetServices();        //現在サービスを取得する
            bool existFlg = false;
            // The comparison is exact and case-sensitive, and the loop keeps going after a match,
            // since the flag is only ever set to true.
            for (int i = 0; i < sc.Length; i++)
            {
                //サービス名が一致するか確認する
                if (sc[i].ServiceName == "ShutDownExService")
                {
                    existFlg = true;
                }
            }

            if (!existFlg)
            {
                MessageBox.Show("ShutDownExServiceがインストールされていません。終了します。");
                return;
            }
                
            //NT系OSならMutex名の先頭にGlobal\を付ける
            OperatingSystem os = Environment.OSVersion;
            if (os.Platform == PlatformID.Win32NT && os.Version.Major >= 5)
            {
                sAppName = "Global\\ShutDownEx";
            }

            //プログラムが既に起動しているか確認
            try
            {
                // Passing false for initiallyOwned means creating or opening the mutex takes no
                // ownership; ownership is tested separately by WaitOne below.
                mutexObject = new System.Threading.Mutex(false, sAppName);
            }
            catch (ApplicationException)
            {
                //すでに起動している場合
                MessageBox.Show("すでに起動しています。2つ同時には起動できません。", "多重起動禁止");
                return;
            }
            
            // A zero timeout tries to acquire the mutex without blocking, so this is true only
            // when no other running instance holds it.
            if (mutexObject.WaitOne(0, false))
            {
                //起動していない場合
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Application.Run(new FormMain());
                // Must run on the same thread that acquired the mutex, which is why it follows
                // Application.Run on Main's thread once the form has closed.
                mutexObject.ReleaseMutex();
            }
            else
            {
                //起動している場合
                
                //すでに起動しているプロセスを取得する
                Process p = GetPreviousProcess();

                //メインウインドウハンドルが取得できるか
                if (p!=null && p.MainWindowHandle != IntPtr.Zero)
                {
                    //アクティブにする(再表示する)
                    WakeupWindow(p.MainWindowHandle);
                }
                else if (p != null && p.MainWindowHandle == IntPtr.Zero)
                {
                    // When the earlier process reports no main window handle (for example, because
                    // its form is hidden), the window is located by title instead. When no earlier
                    // process is found at all, neither branch runs and this instance simply exits.
                    WakeupWindowByClassName(null, "Windowsシャットダウン");
                }
            }
            // On the second-instance path the mutex was never owned, so it is only closed, not
            // released.
            mutexObject.Close();
        }


        /// <summary>
        /// （参考）指定したウインドウハンドルのウインドウをアクティブにする
        /// </summary>
        /// <param name="hWnd">対象ウインドウのウインドウハンドル</param>
        public static void WakeupWindow(IntPtr hWnd)
        {
            // Restoring first makes a minimized window come back at normal size rather than only
            // being activated. ShowWindowAsync posts the request without waiting for the target
            // window's thread.
            if (IsIconic(hWnd)) 
                ShowWindowAsync(hWnd, SW_RESTORE);

            SetForegroundWindow(hWnd);
        }


        /// <summary>
        /// （参考）ウインドウ名を指定してウインドウハンドルを取得し
        ///           ウインドウをアクティブにする
        /// </summary>
        /// <param name="class_name">クラス名</param>
        /// <param name="window_name">ウインドウ名</param>
        /// <returns>アクティブにできたか</returns>
        public static bool WakeupWindowByClassName(string class_name, string window_name)
        {
            // Holds the result of SetForegroundWindow, or false when no window with that title
            // exists.
            bool ret;

            //ウインドウハンドルを取得する
            IntPtr hWnd = FindWindow(null, window_name);

            if (hWnd != System.IntPtr.Zero)
            {
                // A hidden window is shown first, then restored if minimized, so the final
                // activation acts on a visible, normal-sized window.
                if(!IsWindowVisible(hWnd)) 
                    ShowWindow(hWnd, SW_SHOW);

                if (IsIconic(hWnd)) 
                    ShowWindowAsync(hWnd, SW_RESTORE);

                ret = SetForegroundWindow(hWnd);
            }
            else
            {
                ret = false;
            }

            return ret;
        }


        //すでに起動しているプロセスを取得する
        public static Process GetPreviousProcess()
        {
            //現在のプロセス(自分自身のプロセス)を取得
            Process curProcess = Process.GetCurrentProcess();

            //同じ名前のプロセスをすべて取得
            Process[] ps = Process.GetProcessesByName(curProcess.ProcessName.Replace(".vshost", ""));

            // Skips its own process by Id and then compares full executable paths
            // case-insensitively, so an unrelated process with the same name is not taken as the
            // earlier instance.
            foreach (Process p in ps)
            {
                //プロセスのIDに注目
                if (p.Id != curProcess.Id)
                {
                    //ファイル情報のFileNameが一致するか確認
                    try
                    {
                        if (string.Compare(p.MainModule.FileName, curProcess.MainModule.FileName, true) == 0)
                        {
                            //見つかった
                            return p;
                        }
                    }
                    catch (System.ComponentModel.Win32Exception)
                    {
                        //別のセッションや管理者のプロセスは読めないので飛ばす
                    }
                }
            }
            // Main treats null as "no earlier instance" and does nothing more.
            return null;    //見つからなかった
        }
    }
}
