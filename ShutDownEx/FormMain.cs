/*
 * Drives a Windows Forms settings window with four jobs. It powers the machine down at once,
 * stores a shutdown and wake-up plan in the registry for a Windows service named
 * ShutDownExService, controls that service, and syncs the clock over NTP. Immediate actions go
 * through Win32 calls, and AdjustToken adjusts the process token for the shutdown privilege before
 * each one. ReadRegistry fills the paired date and time pickers, the repeat options and the combo
 * boxes laid over the date pickers when the form is built. buttonSet_Click validates with
 * CheckSet, writes every key through WinRegistry, re-syncs the repeat controls with RefreshRepeat
 * and restarts the service when CheckRegisty accepts the stored values. CheckWakeUp and
 * CheckRepeat decide which controls are enabled or visible, and RefreshButton shows the service
 * state in the service tab's buttons and traffic-light image.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.ServiceProcess;

namespace ShutDownEx
{
	/// <summary>
	/// FormMain の概要の説明です。
	/// </summary>
	public partial class FormMain : System.Windows.Forms.Form
	{
		/// <summary>
		/// Flag values passed as uFlags to ExitWindowsEx; members are combined with bitwise OR, so
		/// a forced power-off sends 0x8 | 0x4 = 0xC.
		/// </summary>
		public enum ExitWindows : uint
		{
			/// <summary>
			/// This value is zero and adds no bit, so a call whose flags hold only EWX_FORCE asks
			/// for a forced log-off.
			/// </summary>
			EWX_LOGOFF					= 0x00000000,
			EWX_SHUTDOWN				= 0x00000001,
			EWX_REBOOT					= 0x00000002,
			EWX_POWEROFF				= 0x00000008,
			EWX_RESTARTAPPS				= 0x00000040,
			EWX_FORCE					= 0x00000004,
			EWX_FORCEIFHUNG				= 0x00000010,
		}

		/// <summary>
		/// ロック
		/// </summary>
		[DllImport("user32")]
		public static extern void LockWorkStation();

		/// <summary>
		/// Windowsのシャットダウンを行う
		/// </summary>
		[DllImport("user32.dll",SetLastError = true)]
		public static extern bool ExitWindowsEx(ExitWindows uFlags,int dwReason);

		/// <summary>
		/// Returns a pseudo-handle for the running process, which AdjustToken passes to
		/// OpenProcessToken; only the token handle is closed afterwards.
		/// </summary>
		[DllImport("kernel32.dll")]
		private static extern IntPtr GetCurrentProcess();

		[DllImport("kernel32.dll")]
		private static extern bool CloseHandle(IntPtr hObject);

		/// <summary>
		/// Opens the access token of the given process with the requested access mask; the handle
		/// written to TokenHandle is released with CloseHandle in AdjustToken.
		/// </summary>
		[DllImport("advapi32.dll",SetLastError = true)]
		private static extern bool OpenProcessToken(IntPtr ProcessHandle,uint DesiredAccess,out IntPtr TokenHandle);

		/// <summary>
		/// Resolves a privilege name such as SeShutdownPrivilege into its locally unique identifier
		/// and writes it straight into a 64-bit field.
		/// </summary>
		[DllImport("advapi32.dll",CharSet = CharSet.Auto,SetLastError = true)]
		private static extern bool LookupPrivilegeValue(string lpSystemName,string lpName,out long lpLuid);

		/// <summary>
		/// Managed image of a TOKEN_PRIVILEGES block with exactly one privilege entry inline. Pack
		/// = 1 puts the 64-bit Luid right after the 4-byte count, at offset 4, as in the native
		/// layout where the identifier is two 32-bit halves; default packing would move it to
		/// offset 8 and the API would read the wrong bytes.
		/// </summary>
		[StructLayout(LayoutKind.Sequential,Pack = 1)]
		private struct TOKEN_PRIVILEGES
		{
			/// <summary>
			/// Number of entries that follow; AdjustToken sets it to 1 to match the single inline
			/// entry.
			/// </summary>
			public int PrivilegeCount;
			public long Luid;
			public int Attributes;
		}

		/// <summary>
		/// Applies the entries in NewState to the token; AdjustToken passes a zero buffer length
		/// and null pointers because it does not ask for the previous state.
		/// </summary>
		[DllImport("advapi32.dll",SetLastError = true)]
		private static extern bool AdjustTokenPrivileges(IntPtr TokenHandle,
			bool DisableAllPrivileges,ref TOKEN_PRIVILEGES NewState,int BufferLength,
			IntPtr PreviousState,IntPtr ReturnLength);

		/// <summary>
		/// Shutdown moment parsed from the registry by ReadRegistry or CheckRegisty.
		/// </summary>
		private DateTime _ShutDownTime;
		/// <summary>
		/// The static strings mirror the registry values of the same names and are shared by every
		/// FormMain instance; ReadRegistry, buttonSet_Click and CheckRegisty overwrite them
		/// whenever they read or write those keys.
		/// </summary>
		private static string _KickOff = "";
		private static string _ShutDownMethod = "";
		private static string _RememberShutDownTime = "";
		private string _ShutDownTimeStr = "";
		private static string _WakeUp = "";
		private static string _RememberWakeUpTime = "";
		private DateTime _WakeUpTime;
		private string _WakeUpTimeStr = "";
		/// <summary>
		/// Holds the last stored repeat mode (Non, EveryDay, EveryWeek or EveryMonth); the interval
		/// handlers compare it with their own mode to decide whether to restore the saved combo
		/// selection.
		/// </summary>
		private string _Repeat = "";
		private string _RepeatInterval = "";
		/// <summary>
		/// For weekly and monthly repeats these hold combo indexes as text, for example "14" for
		/// day 15 of the month; for daily repeats they hold full yyyy/MM/dd HH:mm strings.
		/// </summary>
		private string _RepeatShutDown = "";
		private string _RepeatWakeUp = "";

		/// <summary>
		/// 権限を取得する
		/// </summary>
		public void AdjustToken()
		{
			// Outside the NT platform family the method returns without touching any token.
			if (Environment.OSVersion.Platform != PlatformID.Win32NT)
				return;
			IntPtr myProc = GetCurrentProcess();
			IntPtr myTok;
			// Opens the token with the combined access mask 0x20|0x8 = 0x28; the return values of
			// this call and the next ones are not examined.
			OpenProcessToken(myProc,0x20|0x8,out myTok);
			TOKEN_PRIVILEGES tp = new TOKEN_PRIVILEGES();
			// tp describes one privilege; LookupPrivilegeValue fills its Luid below, and
			// Attributes carries the value AdjustTokenPrivileges applies to that privilege.
			tp.Attributes = 0x2; 
			tp.PrivilegeCount = 1;
			LookupPrivilegeValue(null,"SeShutdownPrivilege",out tp.Luid);
			// Changes only the privilege named in tp; DisableAllPrivileges is false, so the other
			// privileges of the token keep their state.
			AdjustTokenPrivileges(myTok,false,ref tp,0,IntPtr.Zero,IntPtr.Zero);
			// The token handle is released once the adjustment is made.
			CloseHandle(myTok);
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public FormMain()
		{
			// Designer setup must run first: it creates every control and wires the handlers, so
			// the assignments below and inside ReadRegistry already raise CheckedChanged and
			// ValueChanged.
			InitializeComponent();

			try
			{
				this.Name = "Windowsシャットダウン";
				//表示
				dateTimePickerTime.Format = DateTimePickerFormat.Custom;
				// The time pickers show only hours and minutes, but their Value still carries the
				// full date and time, which the handlers mirror with the date pickers.
				dateTimePickerTime.CustomFormat = "HH:mm";
				dateTimePickerTime2.Format = DateTimePickerFormat.Custom;
				dateTimePickerTime2.CustomFormat = "HH:mm";
				//秒を落とす
				dateTimePickerDate.Value = dateTimePickerDate.Value.AddSeconds(-dateTimePickerDate.Value.Second);
				// Seconds are dropped so stored times land on whole minutes: 14:37:25 becomes
				// 14:37:00, and the mirroring handlers carry the change to the time pickers.
				dateTimePickerDate2.Value = dateTimePickerDate2.Value.AddSeconds(-dateTimePickerDate2.Value.Second);
				// Each combo box is placed exactly over its date picker, at the same size, and
				// hidden; weekly and monthly repeats later hide the picker and show the combo in
				// its place.
				comboBoxShutDown.Top = dateTimePickerDate.Top;
				comboBoxShutDown.Left = dateTimePickerDate.Left;
				comboBoxShutDown.Width = dateTimePickerDate.Width;
				comboBoxShutDown.Height = dateTimePickerDate.Height;
				comboBoxShutDown.Visible = false;
				comboBoxWakeUp.Top = dateTimePickerDate2.Top;
				comboBoxWakeUp.Left = dateTimePickerDate2.Left;
				comboBoxWakeUp.Width = dateTimePickerDate2.Width;
				comboBoxWakeUp.Height = dateTimePickerDate2.Height;
				comboBoxWakeUp.Visible = false;
				//レジストリの読み込み
				ReadRegistry();
				// Stored settings are loaded first; RefreshButton then sets up the service tab and
				// shows a message box if ShutDownExService is not installed.
				RefreshButton();

				//NTP
				comboBoxNTPServer.SelectedIndex = 0;
				// The NTP result label starts blank, replacing the designer's placeholder text.
				labelNTP.Text = "";

				// The log-off method is greyed out and disabled, so a scheduled log-off cannot be
				// picked in the date tab.
				radioButtonLogOff.ForeColor = Color.DarkGray;
				radioButtonLogOff.Enabled = false;

				//古いOSをサポートする
				btnSleep.Visible = false;
				// Sleep is hidden on both tabs; the StandBy handler requests the same suspend
				// state.
				radioButtonSleep.Visible = false;
				// These run after ReadRegistry, so both remember options end up checked and hidden
				// whatever was stored, and buttonSet_Click therefore always writes "true" for
				// them.
				RememberShutdownTime.Checked = true;
				RememberWakeUpTime.Checked = true;
				RememberShutdownTime.Visible = false;
				RememberWakeUpTime.Visible = false;

			}
			catch(Exception fe)
			{
				// Any failure during setup is reported with code 0002, and the form still opens.
				MessageBox.Show("ex 0002:" + fe.Message);
			}
		}

		/// <summary>
		/// 強制シャットダウンをクリック
		/// </summary>
		private void btnForceShutDown_Click(object sender, System.EventArgs e)
		{
			// ExitWindowsEx needs the shutdown privilege for power-off and reboot, so the token is
			// adjusted before the call.
			AdjustToken();
			// Power-off combined with EWX_FORCE; the return value is not checked.
			ExitWindowsEx(ExitWindows.EWX_POWEROFF|ExitWindows.EWX_FORCE,0);
			// The application exits whether or not the request was accepted.
			Application.Exit();
		}

		/// <summary>
		/// 通常シャットダウンをクリック
		/// </summary>
		private void btnNormalShutDown_Click(object sender, System.EventArgs e)
		{
			AdjustToken();
			// The same power-off request, without EWX_FORCE.
			ExitWindowsEx(ExitWindows.EWX_POWEROFF,0);
			Application.Exit();
		}

		/// <summary>
		/// 再起動をクリック
		/// </summary>
		private void btnRebbot_Click(object sender, System.EventArgs e)
		{
			AdjustToken();
			// Reboot flag combined with EWX_FORCE.
			ExitWindowsEx(ExitWindows.EWX_REBOOT|ExitWindows.EWX_FORCE,0);
			Application.Exit();
		}

		/// <summary>
		/// ログオフ
		/// </summary>
		private void btnLogOff_Click(object sender, System.EventArgs e)
		{
			AdjustToken();
			// EWX_LOGOFF is zero, so passing EWX_FORCE alone asks for a forced log-off of the
			// current session.
			ExitWindowsEx(ExitWindows.EWX_FORCE,0);
			Application.Exit();
		}

		/// <summary>
		/// ロック
		/// </summary>
		private void btnLock_Click(object sender, System.EventArgs e)
		{
			AdjustToken();
			// Locks the session; the form stays open.
			LockWorkStation();
		}

		/// <summary>
		/// 休止状態
		/// </summary>
		private void btnHibernation_Click(object sender, System.EventArgs e)
		{
			AdjustToken();
			// The arguments are the hibernate state, force set to true and disabling wake events
			// set to true; the application keeps running after resume.
			Application.SetSuspendState(PowerState.Hibernate,true,true);
		}

		/// <summary>
		/// スタンバイ
		/// </summary>
		private void btnStandBy_Click(object sender, System.EventArgs e)
		{
			AdjustToken();
			// Suspend state with force set and wake events disabled.
			Application.SetSuspendState(PowerState.Suspend,true,true);
		}

		/// <summary>
		/// スリープ
		/// </summary>
		private void btnSleep_Click(object sender, System.EventArgs e)
		{
			AdjustToken();
			// Makes the same call as btnStandBy_Click.
			Application.SetSuspendState(PowerState.Suspend,true,true);
		}

		/// <summary>
		/// 設定をクリック
		/// </summary>
		private void buttonSet_Click(object sender, System.EventArgs e)
		{
			try
			{
				Boolean blnSucceeded;
				// Nothing is written unless CheckSet accepts the picker values.
				blnSucceeded = CheckSet();
				if(blnSucceeded)
				{
					WinRegistry winRegistry = null;
					winRegistry = new WinRegistry();
					//終了日時
					winRegistry.SetRegistry("ShutDownDate",dateTimePickerDate.Value.ToString("yyyy/MM/dd HH:mm",System.Globalization.DateTimeFormatInfo.InvariantInfo));
					// Both keys get a full date-time in yyyy/MM/dd HH:mm with invariant
					// formatting; the mirroring handlers keep both pickers on the same value, so
					// ShutDownDate and ShutDownTime receive the same string.
					winRegistry.SetRegistry("ShutDownTime",dateTimePickerTime.Value.ToString("yyyy/MM/dd HH:mm",System.Globalization.DateTimeFormatInfo.InvariantInfo));
					if(RememberShutdownTime.Checked)
					{
						winRegistry.SetRegistry("RememberShutDownTime","true");
					}
					else
					{
						winRegistry.SetRegistry("RememberShutDownTime","false");
					}
					//スタンバイなどの時だけ行う
					if(checkBoxWakeUp.Enabled&&checkBoxWakeUp.Checked)
					{
						// WakeUp is stored as "true" only when the checkbox is both enabled, which
						// needs a hibernation, standby or sleep method, and checked.
						winRegistry.SetRegistry("WakeUp","true");
					}
					else
					{
						winRegistry.SetRegistry("WakeUp","false");
					}
					// The wake-up date and time are written even when WakeUp is "false".
					winRegistry.SetRegistry("WakeUpDate",dateTimePickerDate2.Value.ToString("yyyy/MM/dd HH:mm",System.Globalization.DateTimeFormatInfo.InvariantInfo));
					winRegistry.SetRegistry("WakeUpTime",dateTimePickerTime2.Value.ToString("yyyy/MM/dd HH:mm",System.Globalization.DateTimeFormatInfo.InvariantInfo));
					if(RememberWakeUpTime.Checked)
					{
						winRegistry.SetRegistry("RememberWakeUpTime","true");
					}
					else
					{
						winRegistry.SetRegistry("RememberWakeUpTime","false");
					}

					// The radio buttons share one group, so at most one of these branches runs; if
					// none does, _ShutDownMethod keeps the value it was last given.
					if(radioButtonShutDown.Checked)
					{
						_ShutDownMethod = "ShutDown";
					}
					if(radioButtonReboot.Checked)
					{
						_ShutDownMethod = "Reboot";
					}
					if(radioButtonLogOff.Checked)
					{
						_ShutDownMethod = "LogOff";
					}
					if(radioButtonHibernation.Checked)
					{
						_ShutDownMethod = "Hibernation";
					}
					if(radioButtonStandBy.Checked)
					{
						_ShutDownMethod = "StandBy";
					}
					if(radioButtonSleep.Checked)
					{
						_ShutDownMethod = "Sleep";
					}
					winRegistry.SetRegistry("ShutDownMethod",_ShutDownMethod);

					//繰り返し
					if(checkBoxRepeat.Checked)
					{
						// Daily repeats store the full picker values; in this mode CheckRepeat
						// keeps the shutdown date picker disabled.
						if(radioButtonEveryDay.Checked)
						{
							_Repeat = "EveryDay";
							_RepeatInterval = "";
							_RepeatShutDown = dateTimePickerDate.Value.ToString("yyyy/MM/dd HH:mm",System.Globalization.DateTimeFormatInfo.InvariantInfo);
							_RepeatWakeUp = dateTimePickerDate2.Value.ToString("yyyy/MM/dd HH:mm",System.Globalization.DateTimeFormatInfo.InvariantInfo);
						}
						// Weekly repeats store the combo index, 0 for 日 (Sunday) through 6 for 土
						// (Saturday), with the radio text as the interval.
						if(radioButtonEveryWeek.Checked)
						{
							_Repeat = "EveryWeek";
							_RepeatInterval = radioButtonEveryWeek.Text;
							_RepeatShutDown = comboBoxShutDown.SelectedIndex.ToString();
							_RepeatWakeUp = comboBoxWakeUp.SelectedIndex.ToString();
						}
						// The monthly index is the day minus one, so picking 15 stores "14"; only
						// days 1 to 28 are offered.
						if(radioButtonEveryMonth.Checked)
						{
							_Repeat = "EveryMonth";
							_RepeatInterval = radioButtonEveryMonth.Text;
							_RepeatShutDown = comboBoxShutDown.SelectedIndex.ToString();
							_RepeatWakeUp = comboBoxWakeUp.SelectedIndex.ToString();
						}
					}
					else
					{
						// Without a repeat the mode is stored as Non and the other repeat keys are
						// cleared to empty strings.
						_Repeat = "Non";
						_RepeatInterval = "";
						_RepeatShutDown = "";
						_RepeatWakeUp = "";
					}
					winRegistry.SetRegistry("Repeat",_Repeat);
					winRegistry.SetRegistry("RepeatInterval",_RepeatInterval);
					winRegistry.SetRegistry("RepeatShutDown",_RepeatShutDown);
					winRegistry.SetRegistry("RepeatWakeUp",_RepeatWakeUp);
					// CheckRegisty returns false while KickOff is empty or "0", so writing 1
					// allows the service start below.
					winRegistry.SetRegistry("KickOff","1");
					//繰り返し行う
					RefreshRepeat();

					//登録した設定値によっては、サービスを起動させます
					ServiceController sc;
					// Reads the registry again and checks it before touching the service. The
					// service is then brought to Running: a paused one continues, a stopped one
					// starts, and a running one stops and starts again.
					if(CheckRegisty())
					{
						sc = new ServiceController("ShutDownExService");
						if(sc.Status == ServiceControllerStatus.Paused)
						{
							sc.Continue();
						}
						else if(sc.Status == ServiceControllerStatus.Stopped)
						{
							sc.Start();
						}
						else if(sc.Status == ServiceControllerStatus.Running)
						{
							sc.Stop();
							// Waiting for Stopped before calling Start keeps the start request
							// from reaching a service that is still stopping.
							sc.WaitForStatus(ServiceControllerStatus.Stopped);
							sc.Start();
						}
						// Blocks until the service reports Running, then updates the service
						// buttons and traffic light.
						sc.WaitForStatus(ServiceControllerStatus.Running);
						RefreshButton();
					}
				}
			}
			catch(Exception fe)
			{
				// Registry and service errors from the whole save end here with code 0003.
				MessageBox.Show("ex 0003:" + fe.Message);
			}
		}

		/// <summary>
		/// 入力チェックする
		/// </summary>
		private Boolean CheckSet()
		{
			Boolean retVal = false;
			try
			{
				retVal = true;
				// The comparison runs only when both date pickers are enabled, which is the case
				// with no repeat and wake-up active; in repeat mode, or without wake-up, any input
				// passes.
				if(dateTimePickerDate.Enabled)
				{
					if(dateTimePickerDate2.Enabled)
					{
						// Equal times are rejected as well: a 22:00 shutdown with a 22:00 wake-up
						// on the same day fails, while 22:01 passes.
						if(dateTimePickerDate2.Value <= dateTimePickerDate.Value)
						{
							MessageBox.Show("ex 0006:復帰時刻は終了時刻よりあとを設定してください。");
							retVal = false;
						}
					}
				}
			}
			catch(Exception fe)
			{
				MessageBox.Show("ex 0007:" + fe.Message);
				retVal = false;
			}
			// true unless the order check failed or threw.
			return retVal;
		}

		/// <summary>
		/// 終了をクリック
		/// </summary>
		private void buttonClose_Click(object sender, System.EventArgs e)
		{
			Application.Exit();
		}

		/// <summary>
		/// AddMonths clamps to the end of the month, so day 31 plus one month lands on day 30 of a
		/// 30-day month.
		/// </summary>
		private void btn1Month_Click(object sender, System.EventArgs e)
		{
			dateTimePickerDate.Value = dateTimePickerDate.Value.AddMonths(1);
		}

		private void btn1Week_Click(object sender, System.EventArgs e)
		{
			dateTimePickerDate.Value = dateTimePickerDate.Value.AddDays(7);
		}

		private void btn1Day_Click(object sender, System.EventArgs e)
		{
			dateTimePickerDate.Value = dateTimePickerDate.Value.AddDays(1);
		}

		/// <summary>
		/// Resets to the current moment, seconds included.
		/// </summary>
		private void btnReset_Click(object sender, System.EventArgs e)
		{
			dateTimePickerDate.Value = DateTime.Now;
		}

		/// <summary>
		/// The hour and minute buttons compute from the date picker's full value and write to the
		/// time picker; the mirroring handler copies it back, so both pickers move. 21:00 plus 12
		/// hours gives 09:00 on the next day.
		/// </summary>
		private void btn12Hours_Click(object sender, System.EventArgs e)
		{
			dateTimePickerTime.Value = dateTimePickerDate.Value.AddHours(12);
		}

		private void btn1Hour_Click(object sender, System.EventArgs e)
		{
			dateTimePickerTime.Value = dateTimePickerDate.Value.AddHours(1);
		}

		private void btn30Minutes_Click(object sender, System.EventArgs e)
		{
			dateTimePickerTime.Value = dateTimePickerDate.Value.AddMinutes(30);
		}

		private void btn5Minutes_Click(object sender, System.EventArgs e)
		{
			dateTimePickerTime.Value = dateTimePickerDate.Value.AddMinutes(5);
		}

		private void btnMinutesTo0_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Rounds the minute down to a multiple of ten and clears the seconds: 14:37:25
				// loses 7 minutes and 25 seconds and becomes 14:30:00.
				dateTimePickerTime.Value = dateTimePickerDate.Value.AddMinutes(-(dateTimePickerDate.Value.Minute % 10)).AddSeconds(-dateTimePickerDate.Value.Second);
			}
			catch(Exception fe)
			{
				MessageBox.Show("ex 0008:" + fe.Message);
			}
		}

		/// <summary>
		/// Copies the stored ShutDownDate into the pickers; a missing or empty value leaves them
		/// unchanged, and DateTime.Parse throws on text it cannot parse.
		/// </summary>
		private void btnLoad_Click(object sender, System.EventArgs e)
		{
			WinRegistry winRegistry = null;
			winRegistry = new WinRegistry();
			String strShutDown = winRegistry.GetRegistry("ShutDownDate");
			if(strShutDown != "" && strShutDown != null)
			{
				dateTimePickerDate.Value = DateTime.Parse(strShutDown,System.Globalization.DateTimeFormatInfo.InvariantInfo);
			}
		}

		/// <summary>
		/// The date and time pickers mirror each other; DateTimePicker raises ValueChanged only
		/// when its value actually changes, so the echo stops after one round.
		/// </summary>
		private void dateTimePickerDate_ValueChanged(object sender, System.EventArgs e)
		{
			dateTimePickerTime.Value = dateTimePickerDate.Value;
		}

		private void dateTimePickerTime_ValueChanged(object sender, System.EventArgs e)
		{
			dateTimePickerDate.Value = dateTimePickerTime.Value;
		}

		private void btn1Month2_Click(object sender, System.EventArgs e)
		{
			// The result reaches dateTimePickerDate2 through the mirroring handlers.
			dateTimePickerTime2.Value = dateTimePickerDate2.Value.AddMonths(1);
		}

		private void btn1Week2_Click(object sender, System.EventArgs e)
		{
			dateTimePickerDate2.Value = dateTimePickerDate2.Value.AddDays(7);
		}

		private void btn1Day2_Click(object sender, System.EventArgs e)
		{
			dateTimePickerDate2.Value = dateTimePickerDate2.Value.AddDays(1);
		}

		private void btnReset2_Click(object sender, System.EventArgs e)
		{
			dateTimePickerDate2.Value = DateTime.Now;
		}

		private void btn12Hours2_Click(object sender, System.EventArgs e)
		{
			dateTimePickerTime2.Value = dateTimePickerDate2.Value.AddHours(12);
		}

		private void btn1Hour2_Click(object sender, System.EventArgs e)
		{
			dateTimePickerTime2.Value = dateTimePickerDate2.Value.AddHours(1);
		}

		private void btn30Minutes2_Click(object sender, System.EventArgs e)
		{
			dateTimePickerTime2.Value = dateTimePickerDate2.Value.AddMinutes(30);
		}

		private void btn5Minutes2_Click(object sender, System.EventArgs e)
		{
			dateTimePickerTime2.Value = dateTimePickerDate2.Value.AddMinutes(5);
		}

		private void btnMinutesTo02_Click(object sender, System.EventArgs e)
		{
			// The same ten-minute rounding as btnMinutesTo0_Click, applied to the wake-up pickers.
			dateTimePickerTime2.Value = dateTimePickerDate2.Value.AddMinutes(-(dateTimePickerDate2.Value.Minute % 10)).AddSeconds(-dateTimePickerDate2.Value.Second);
		}

		/// <summary>
		/// Copies the stored WakeUpDate into the wake-up pickers when the value is present.
		/// </summary>
		private void btnLoad2_Click(object sender, System.EventArgs e)
		{
			WinRegistry winRegistry = null;
			winRegistry = new WinRegistry();
			String strWakeUp = winRegistry.GetRegistry("WakeUpDate");
			if(strWakeUp != "" && strWakeUp != null)
			{
				dateTimePickerDate2.Value = DateTime.Parse(strWakeUp,System.Globalization.DateTimeFormatInfo.InvariantInfo);
			}
		}

		/// <summary>
		/// The wake-up pair mirrors itself the same way as the shutdown pair.
		/// </summary>
		private void dateTimePickerDate2_ValueChanged(object sender, System.EventArgs e)
		{
			dateTimePickerTime2.Value = dateTimePickerDate2.Value;
		}

		private void dateTimePickerTime2_ValueChanged(object sender, System.EventArgs e)
		{
			dateTimePickerDate2.Value = dateTimePickerTime2.Value;
		}

		/// <summary>
		/// CheckedChanged fires for both the button being cleared and the one being checked, so
		/// only the newly checked button acts. Shutdown, reboot and log-off turn wake-up off, and
		/// then the repeat layout is recomputed.
		/// </summary>
		private void radioButtonShutDown_CheckedChanged(object sender, System.EventArgs e)
		{
			if(radioButtonShutDown.Checked)
			{
				WakeUp(false);
				Repeat();
			}
		}

		private void radioButtonReboot_CheckedChanged(object sender, System.EventArgs e)
		{
			if(radioButtonReboot.Checked)
			{
				WakeUp(false);
				Repeat();
			}
		}

		private void radioButtonLogOff_CheckedChanged(object sender, System.EventArgs e)
		{
			if(radioButtonLogOff.Checked)
			{
				WakeUp(false);
				Repeat();
			}
		}

		private void radioButtonHibernation_CheckedChanged(object sender, System.EventArgs e)
		{
			// Hibernation, standby and sleep allow a wake-up time, so the checkbox becomes
			// available.
			if(radioButtonHibernation.Checked)
			{
				WakeUp(true);
				Repeat();
			}
		}

		private void radioButtonStandBy_CheckedChanged(object sender, System.EventArgs e)
		{
			if(radioButtonStandBy.Checked)
			{
				WakeUp(true);
				Repeat();
			}
		}

		private void radioButtonSleep_CheckedChanged(object sender, System.EventArgs e)
		{
			if(radioButtonSleep.Checked)
			{
				WakeUp(true);
				Repeat();
			}
		}

		/// <summary>
		/// 休止状態など
		/// </summary>
		private void WakeUp(Boolean b)
		{
			// When b is true the checkbox is enabled and its current Checked state is applied.
			// When b is false all wake-up controls are turned off, but the checkbox keeps its
			// Checked state for later.
			if(b)
			{
				checkBoxWakeUp.Enabled = true;
				CheckWakeUp(checkBoxWakeUp.Checked);
			}
			else
			{
				checkBoxWakeUp.Enabled = false;
				CheckWakeUp(false);
			}
		}

		private void CheckWakeUp(Boolean b)
		{
			try
			{
				// With b true every wake-up control is enabled, except that the day, week and
				// month steppers stay off in repeat mode, where the date part is not edited.
				if(b)
				{
					dateTimePickerDate2.Enabled = true;
					dateTimePickerTime2.Enabled = true;
					dateTimePickerDate2.Visible = true;
					comboBoxWakeUp.Visible = false;
					if(checkBoxRepeat.Checked)
					{
						btn1Month2.Enabled = false;
						btn1Week2.Enabled = false;
						btn1Day2.Enabled = false;
					}
					else
					{
						btn1Month2.Enabled = true;
						btn1Week2.Enabled = true;
						btn1Day2.Enabled = true;
					}
					btnReset2.Enabled = true;
					btn12Hours2.Enabled = true;
					btn1Hour2.Enabled = true;
					btn30Minutes2.Enabled = true;
					btn5Minutes2.Enabled = true;
					RememberWakeUpTime.Enabled = true;
					btnMinutesTo02.Enabled = true;
					btnLoad2.Enabled = true;
				}
				else
				{
					dateTimePickerDate2.Enabled = false;
					dateTimePickerTime2.Enabled = false;
					// In both branches the date picker is shown and the combo hidden; CheckRepeat
					// swaps them afterwards for weekly or monthly repeats.
					dateTimePickerDate2.Visible = true;
					comboBoxWakeUp.Visible = false;
					btn1Month2.Enabled = false;
					btn1Week2.Enabled = false;
					btn1Day2.Enabled = false;
					btnReset2.Enabled = false;
					btn12Hours2.Enabled = false;
					btn1Hour2.Enabled = false;
					btn30Minutes2.Enabled = false;
					btn5Minutes2.Enabled = false;
					RememberWakeUpTime.Enabled = false;
					btnMinutesTo02.Enabled = false;
					btnLoad2.Enabled = false;
				}
			}
			catch(Exception fe)
			{
				MessageBox.Show("ex 0009:" + fe.Message);
			}
		}

		private void Repeat()
		{
			// Applies CheckRepeat with the repeat checkbox's current state.
			CheckRepeat(checkBoxRepeat.Checked);
		}

		private void CheckRepeat(Boolean b)
		{
			try
			{
				// With b true the three interval options can be chosen, and the layout follows the
				// one that is checked.
				if(b)
				{
					radioButtonEveryDay.Enabled = true;
					radioButtonEveryWeek.Enabled = true;
					radioButtonEveryMonth.Enabled = true;
					// Daily: the shutdown date picker is shown but locked, and only the wake-up
					// time picker can be edited, and only while wake-up is on.
					if(radioButtonEveryDay.Checked)
					{
						dateTimePickerDate.Enabled = false;
						dateTimePickerDate.Visible = true;
						comboBoxShutDown.Visible = false;
						dateTimePickerDate2.Visible = true;
						comboBoxWakeUp.Visible = false;
						if(checkBoxWakeUp.Enabled)
						{
							if(checkBoxWakeUp.Checked)
							{
								dateTimePickerDate2.Enabled = false;
								dateTimePickerTime2.Enabled = true;
							}
							else
							{
								dateTimePickerDate2.Enabled = false;
								dateTimePickerTime2.Enabled = false;
							}
						}
						else
						{
							dateTimePickerDate2.Enabled = false;
							dateTimePickerTime2.Enabled = false;
						}
					}
					// Weekly: the date pickers give way to combo boxes listing 日 to 土, rebuilt on
					// each call; the saved index is restored only when the stored mode is also
					// weekly, otherwise the first entry is selected.
					if(radioButtonEveryWeek.Checked)
					{
						dateTimePickerDate.Enabled = false;
						dateTimePickerDate.Visible = false;
						comboBoxShutDown.Visible = true;
						comboBoxShutDown.Items.Clear();
						comboBoxShutDown.Items.AddRange(new object[] { "日","月","火","水","木","金","土" });
						if(_Repeat == "EveryWeek")
						{
							if(_RepeatShutDown != "")
							{
								// The index must fall within the seven items just added.
								comboBoxShutDown.SelectedIndex = int.Parse(_RepeatShutDown);
							}
							else
							{
								comboBoxShutDown.SelectedIndex = 0;
							}
						}
						else
						{
							comboBoxShutDown.SelectedIndex = 0;
						}
						dateTimePickerDate2.Enabled = false;
						dateTimePickerDate2.Visible = false;
						comboBoxWakeUp.Visible = true;
						comboBoxWakeUp.Items.Clear();
						comboBoxWakeUp.Items.AddRange(new object[] { "日","月","火","水","木","金","土" });
						if(_Repeat == "EveryWeek")
						{
							if(_RepeatWakeUp != "")
							{
								comboBoxWakeUp.SelectedIndex = int.Parse(_RepeatWakeUp);
							}
							else
							{
								comboBoxWakeUp.SelectedIndex = 0;
							}
						}
						else
						{
							comboBoxWakeUp.SelectedIndex = 0;
						}
						if(checkBoxWakeUp.Enabled)
						{
							if(checkBoxWakeUp.Checked)
							{
								dateTimePickerTime2.Enabled = true;
								comboBoxWakeUp.Enabled = true;
							}
							else
							{
								dateTimePickerTime2.Enabled = false;
								comboBoxWakeUp.Enabled = false;
							}
						}
						else
						{
							dateTimePickerTime2.Enabled = false;
							comboBoxWakeUp.Enabled = false;
						}
					}
					// Monthly: the same swap, with days 1 to 28 and index = day - 1.
					if(radioButtonEveryMonth.Checked)
					{
						dateTimePickerDate.Enabled = false;
						dateTimePickerDate.Visible = false;
						comboBoxShutDown.Visible = true;
						comboBoxShutDown.Items.Clear();
						comboBoxShutDown.Items.AddRange(new object[] { "1","2","3","4","5","6","7","8","9","10","11","12","13","14","15","16","17","18","19","20","21","22","23","24","25","26","27","28" });
						if(_Repeat == "EveryMonth")
						{
							if(_RepeatShutDown != "")
							{
								comboBoxShutDown.SelectedIndex = int.Parse(_RepeatShutDown);
							}
							else
							{
								comboBoxShutDown.SelectedIndex = 0;
							}
						}
						else
						{
							comboBoxShutDown.SelectedIndex = 0;
						}
						dateTimePickerDate2.Enabled = false;
						dateTimePickerDate2.Visible = false;
						comboBoxWakeUp.Visible = true;
						comboBoxWakeUp.Items.Clear();
						comboBoxWakeUp.Items.AddRange(new object[] { "1","2","3","4","5","6","7","8","9","10","11","12","13","14","15","16","17","18","19","20","21","22","23","24","25","26","27","28" });
						if(_Repeat == "EveryMonth")
						{
							if(_RepeatWakeUp != "")
							{
								comboBoxWakeUp.SelectedIndex = int.Parse(_RepeatWakeUp);
							}
							else
							{
								comboBoxWakeUp.SelectedIndex = 0;
							}
						}
						else
						{
							comboBoxWakeUp.SelectedIndex = 0;
						}
						if(checkBoxWakeUp.Enabled)
						{
							if(checkBoxWakeUp.Checked)
							{
								dateTimePickerTime2.Enabled = true;
								comboBoxWakeUp.Enabled = true;
							}
							else
							{
								dateTimePickerTime2.Enabled = false;
								comboBoxWakeUp.Enabled = false;
							}
						}
						else
						{
							dateTimePickerTime2.Enabled = false;
							comboBoxWakeUp.Enabled = false;
						}
					}
					// In any repeat mode the shutdown date steppers are disabled because the date
					// picker is locked; the hour, minute, Now, M->0 and Load buttons stay on.
					btn1Month.Enabled = false;
					btn1Week.Enabled = false;
					btn1Day.Enabled = false;
					btnReset.Enabled = true;
					btn12Hours.Enabled = true;
					btn1Hour.Enabled = true;
					btn30Minutes.Enabled = true;
					btn5Minutes.Enabled = true;
					btnMinutesTo0.Enabled = true;
					btnLoad.Enabled = true;
				}
				else
				{
					// With b false the intervals are locked, both shutdown pickers can be edited
					// and the shutdown combo is hidden.
					radioButtonEveryDay.Enabled = false;
					radioButtonEveryWeek.Enabled = false;
					radioButtonEveryMonth.Enabled = false;
					dateTimePickerDate.Enabled = true;
					dateTimePickerTime.Enabled = true;
					dateTimePickerDate.Visible = true;
					dateTimePickerTime.Visible = true;
					comboBoxShutDown.Visible = false;
					// The wake-up time picker follows the checkbox; while the checkbox is enabled,
					// dateTimePickerDate2 keeps the Enabled value CheckWakeUp gave it.
					if(checkBoxWakeUp.Enabled)
					{
						if(checkBoxWakeUp.Checked)
						{
							dateTimePickerTime2.Enabled = true;
							comboBoxWakeUp.Enabled = true;
						}
						else
						{
							dateTimePickerTime2.Enabled = false;
							comboBoxWakeUp.Enabled = false;
						}
					}
					else
					{
						dateTimePickerDate2.Enabled = false;
						dateTimePickerTime2.Enabled = false;
					}
					// The wake-up pickers come back into view in place of the combo.
					dateTimePickerDate2.Visible = true;
					dateTimePickerTime2.Visible = true;
					comboBoxWakeUp.Visible = false;
					btn1Month.Enabled = true;
					btn1Week.Enabled = true;
					btn1Day.Enabled = true;
					btnReset.Enabled = true;
					btn12Hours.Enabled = true;
					btn1Hour.Enabled = true;
					btn30Minutes.Enabled = true;
					btn5Minutes.Enabled = true;
					btnMinutesTo0.Enabled = true;
					btnLoad.Enabled = true;
				}
			}
			catch(Exception fe)
			{
				MessageBox.Show("ex 0010:" + fe.Message);
			}
		}

		/// <summary>
		/// CheckWakeUp first enables or disables the whole wake-up group, then CheckRepeat narrows
		/// it for the repeat mode; in the reverse order the date picker that repeat mode locks
		/// would be enabled again.
		/// </summary>
		private void checkBoxWakeUp_CheckedChanged(object sender, System.EventArgs e)
		{
			CheckWakeUp(checkBoxWakeUp.Checked);
			CheckRepeat(checkBoxRepeat.Checked);
		}

		private void checkBoxRepeat_CheckedChanged(object sender, System.EventArgs e)
		{
			// If the current method does not allow wake-up, the wake-up group is forced off before
			// the repeat layout is applied.
			if(checkBoxWakeUp.Enabled)
			{
				CheckWakeUp(checkBoxWakeUp.Checked);
			}
			else
			{
				CheckWakeUp(false);
			}
			CheckRepeat(checkBoxRepeat.Checked);
		}

		private void radioButtonEveryDay_CheckedChanged(object sender, System.EventArgs e)
		{
			// Repeats the shutdown and wake-up part of CheckRepeat's daily branch for the newly
			// checked button; the stepper buttons are left as they are.
			if(radioButtonEveryDay.Checked)
			{
				dateTimePickerDate.Enabled = false;
				dateTimePickerDate.Visible = true;
				comboBoxShutDown.Visible = false;
				dateTimePickerDate2.Enabled = false;
				dateTimePickerDate2.Visible = true;
				comboBoxWakeUp.Visible = false;
				if(checkBoxWakeUp.Enabled)
				{
					if(checkBoxWakeUp.Checked)
					{
						dateTimePickerTime2.Enabled = true;
					}
					else
					{
						dateTimePickerTime2.Enabled = false;
					}
				}
				else
				{
					dateTimePickerTime2.Enabled = false;
				}
			}
		}

		/// <summary>
		/// Matches CheckRepeat's weekly branch, but only the wake-up combo's Enabled follows the
		/// checkbox here; the time picker is left untouched.
		/// </summary>
		private void radioButtonEveryWeek_CheckedChanged(object sender, System.EventArgs e)
		{
			if(radioButtonEveryWeek.Checked)
			{
				dateTimePickerDate.Enabled = false;
				dateTimePickerDate.Visible = false;
				comboBoxShutDown.Visible = true;
				//曜日単位で行うので日付が入力できない
				comboBoxShutDown.Items.Clear();
				comboBoxShutDown.Items.AddRange(new object[] { "日","月","火","水","木","金","土" });
				//recovery
				if(_Repeat == "EveryWeek")
				{
					if(_RepeatShutDown != "")
					{
						comboBoxShutDown.SelectedIndex = int.Parse(_RepeatShutDown);
					}
					else
					{
						comboBoxShutDown.SelectedIndex = 0;
					}
				}
				else
				{
					comboBoxShutDown.SelectedIndex = 0;
				}
				dateTimePickerDate2.Visible = false;
				comboBoxWakeUp.Visible = true;
				comboBoxWakeUp.Items.Clear();
				comboBoxWakeUp.Items.AddRange(new object[] {
															   "日",
															   "月",
															   "火",
															   "水",
															   "木",
															   "金",
															   "土"});
				//recovery
				if(_Repeat == "EveryWeek")
				{
					if(_RepeatWakeUp != "")
					{
						comboBoxWakeUp.SelectedIndex = int.Parse(_RepeatWakeUp);
					}
					else
					{
						comboBoxWakeUp.SelectedIndex = 0;
					}
				}
				else
				{
					comboBoxWakeUp.SelectedIndex = 0;
				}
				if(checkBoxWakeUp.Enabled)
				{
					if(checkBoxWakeUp.Checked)
					{
						comboBoxWakeUp.Enabled = true;
					}
					else
					{
						comboBoxWakeUp.Enabled = false;
					}
				}
				else
				{
					comboBoxWakeUp.Enabled = false;
				}
			}
		}

		/// <summary>
		/// The monthly counterpart of radioButtonEveryWeek_CheckedChanged, with days 1 to 28.
		/// </summary>
		private void radioButtonEveryMonth_CheckedChanged(object sender, System.EventArgs e)
		{
			if(radioButtonEveryMonth.Checked)
			{
				dateTimePickerDate.Enabled = false;
				dateTimePickerDate.Visible = false;
				comboBoxShutDown.Visible = true;
				comboBoxShutDown.Items.Clear();
				comboBoxShutDown.Items.AddRange(new object[] { "1","2","3","4","5","6","7","8","9","10","11","12","13","14","15","16","17","18","19","20","21","22","23","24","25","26","27","28" });
				//recovery
				if(_Repeat == "EveryMonth")
				{
					if(_RepeatShutDown != "")
					{
						comboBoxShutDown.SelectedIndex = int.Parse(_RepeatShutDown);
					}
					else
					{
						comboBoxShutDown.SelectedIndex = 0;
					}
				}
				else
				{
					comboBoxShutDown.SelectedIndex = 0;
				}
				dateTimePickerDate2.Visible = false;
				comboBoxWakeUp.Visible = true;
				comboBoxWakeUp.Items.Clear();
				comboBoxWakeUp.Items.AddRange(new object[] { "1","2","3","4","5","6","7","8","9","10","11","12","13","14","15","16","17","18","19","20","21","22","23","24","25","26","27","28" });
				//recovery
				if(_Repeat == "EveryMonth")
				{
					if(_RepeatWakeUp != "")
					{
						comboBoxWakeUp.SelectedIndex = int.Parse(_RepeatWakeUp);
					}
					else
					{
						comboBoxWakeUp.SelectedIndex = 0;
					}
				}
				else
				{
					comboBoxWakeUp.SelectedIndex = 0;
				}
				if(checkBoxWakeUp.Enabled)
				{
					if(checkBoxWakeUp.Checked)
					{
						comboBoxWakeUp.Enabled = true;
					}
					else
					{
						comboBoxWakeUp.Enabled = false;
					}
				}
				else
				{
					comboBoxWakeUp.Enabled = false;
				}
			}
		}

		/// <summary>
		/// Any exception stops the remaining reads and is shown as code 0011.
		/// </summary>
		private void ReadRegistry()
		{
			try
			{
				WinRegistry winRegistry = null;
				winRegistry = new WinRegistry();
				_RememberShutDownTime = winRegistry.GetRegistry("RememberShutDownTime");
				// Only the hour and minute of the stored ShutDownTime are kept and joined with the
				// date already in the picker; a stored 22:05 gives "<picker date> 22:5:00", since
				// the minute is written without padding, and is parsed with invariant info.
				if(_RememberShutDownTime == "true")
				{
					RememberShutdownTime.Checked = true;
					_ShutDownTimeStr = winRegistry.GetRegistry("ShutDownTime");
					// Text that cannot be parsed throws here and skips the rest of the load.
					_ShutDownTime = DateTime.Parse(_ShutDownTimeStr,System.Globalization.DateTimeFormatInfo.InvariantInfo);
					String strDateTimeStr = "";
					strDateTimeStr = dateTimePickerDate.Value.ToString("yyyy/MM/dd",System.Globalization.DateTimeFormatInfo.InvariantInfo) + " " + _ShutDownTime.Hour.ToString() + ":" + _ShutDownTime.Minute.ToString() + ":00";
					dateTimePickerDate.Value = DateTime.Parse(strDateTimeStr,System.Globalization.DateTimeFormatInfo.InvariantInfo);
				}
				else
				{
					RememberShutdownTime.Checked = false;
				}
				_ShutDownMethod = winRegistry.GetRegistry("ShutDownMethod");
				// Each case checks its radio and also calls WakeUp and Repeat directly;
				// radioButtonShutDown is already checked by the designer, and setting an already
				// checked button to true raises no CheckedChanged.
				switch(_ShutDownMethod)
				{
					case "ShutDown" :
						radioButtonShutDown.Checked = true;
						WakeUp(false);
						Repeat();
						break;
					case "Reboot" :
						radioButtonReboot.Checked = true;
						WakeUp(false);
						Repeat();
						break;
					case "LogOff" :
						radioButtonLogOff.Checked = true;
						WakeUp(false);
						Repeat();
						break;
					case "Hibernation" :
						radioButtonHibernation.Checked = true;
						WakeUp(true);
						Repeat();
						break;
					case "StandBy" :
						radioButtonStandBy.Checked = true;
						WakeUp(true);
						Repeat();
						break;
					case "Sleep" :
						radioButtonSleep.Checked = true;
						WakeUp(true);
						Repeat();
						break;
					//初回起動時
					case "" :
						// An empty value on first run, and any unknown value, fall back to
						// shutdown.
						radioButtonShutDown.Checked = true;
						WakeUp(false);
						Repeat();
						break;
					default :
						radioButtonShutDown.Checked = true;
						WakeUp(false);
						Repeat();
						break;
				}
				_WakeUp = winRegistry.GetRegistry("WakeUp");
				// Setting Checked raises checkBoxWakeUp_CheckedChanged, which recomputes the
				// wake-up and repeat layout.
				if(_WakeUp == "true")
				{
					checkBoxWakeUp.Checked = true;
					_RememberWakeUpTime = winRegistry.GetRegistry("RememberWakeUpTime");
					if(_RememberWakeUpTime == "true")
					{
						RememberWakeUpTime.Checked = true;
						// The same hour-and-minute merge as for the shutdown time, onto
						// dateTimePickerDate2's date.
						_WakeUpTimeStr = winRegistry.GetRegistry("WakeUpTime");
						_WakeUpTime = DateTime.Parse(_WakeUpTimeStr,System.Globalization.DateTimeFormatInfo.InvariantInfo);
						String strDateTimeStr = "";
						strDateTimeStr = dateTimePickerDate2.Value.ToString("yyyy/MM/dd",System.Globalization.DateTimeFormatInfo.InvariantInfo) + " " + _WakeUpTime.Hour.ToString() + ":" + _WakeUpTime.Minute.ToString() + ":00";
						dateTimePickerDate2.Value = DateTime.Parse(strDateTimeStr,System.Globalization.DateTimeFormatInfo.InvariantInfo);
					}
					else
					{
						RememberWakeUpTime.Checked = false;
					}
				}
				else
				{
					checkBoxWakeUp.Checked = false;
				}
				// The repeat fields are read before the switch because checking the interval
				// radios below raises their handlers, which use _Repeat and the saved indexes to
				// restore the combo selection.
				_Repeat = winRegistry.GetRegistry("Repeat");
				_RepeatShutDown = winRegistry.GetRegistry("RepeatShutDown");
				_RepeatWakeUp = winRegistry.GetRegistry("RepeatWakeUp");
				switch(_Repeat)
				{
					case "EveryDay" :
						// Checking checkBoxRepeat runs CheckRepeat while the previously checked
						// interval is still selected; the interval radio set next refines the
						// layout.
						checkBoxRepeat.Checked = true;
						radioButtonEveryDay.Checked = true;
						radioButtonEveryDay.Enabled = true;
						radioButtonEveryWeek.Enabled = true;
						radioButtonEveryMonth.Enabled = true;
						break;
					case "EveryWeek" :
						checkBoxRepeat.Checked = true;
						radioButtonEveryWeek.Checked = true;
						radioButtonEveryDay.Enabled = true;
						radioButtonEveryWeek.Enabled = true;
						radioButtonEveryMonth.Enabled = true;
						// The indexes are set again explicitly; int.Parse throws on empty text,
						// and the catch then ends the load.
						comboBoxShutDown.SelectedIndex = int.Parse(_RepeatShutDown);
						comboBoxWakeUp.SelectedIndex = int.Parse(_RepeatWakeUp);
						break;
					case "EveryMonth" :
						checkBoxRepeat.Checked = true;
						radioButtonEveryMonth.Checked = true;
						radioButtonEveryDay.Enabled = true;
						radioButtonEveryWeek.Enabled = true;
						radioButtonEveryMonth.Enabled = true;
						comboBoxShutDown.SelectedIndex = int.Parse(_RepeatShutDown);
						comboBoxWakeUp.SelectedIndex = int.Parse(_RepeatWakeUp);
						break;
					// Non, empty and unknown values all turn repeat off and lock the interval
					// options.
					case "Non" :
						checkBoxRepeat.Checked = false;
						radioButtonEveryDay.Enabled = false;
						radioButtonEveryWeek.Enabled = false;
						radioButtonEveryMonth.Enabled = false;
						break;
					case "" :
						checkBoxRepeat.Checked = false;
						radioButtonEveryDay.Enabled = false;
						radioButtonEveryWeek.Enabled = false;
						radioButtonEveryMonth.Enabled = false;
						break;
					default :
						checkBoxRepeat.Checked = false;
						radioButtonEveryDay.Enabled = false;
						radioButtonEveryWeek.Enabled = false;
						radioButtonEveryMonth.Enabled = false;
						break;
				}
			}
			catch(Exception fe)
			{
				MessageBox.Show("ex 0011:" + fe.Message);
			}
		}

		/// <summary>
		/// Returns true only when every key is present and non-empty and the one-shot order check
		/// passes; the values it reads are left in the shared fields.
		/// </summary>
		private Boolean CheckRegisty()
		{

			//レジストリのチェックをします
			//
			//KickOff　常に1で良い
			//ShutDownMethod　設定があればtrue
			//RememberShutDownTime　設定があればtrue
			//ShutDownDate　設定がなければfalse
			//Repeat　設定がなければfalse
			//WakeUp　設定があればtrue
			//RememberWakeUpTime　設定があればtrue
			//WakeUpDate　設定がなければfalse

			try
			{
				WinRegistry winRegistry = null;
				winRegistry = new WinRegistry();
				//登録した値に基づくサービスの起動をするかどうか
				_KickOff = winRegistry.GetRegistry("KickOff");
				// buttonSet_Click writes "1", so an empty, missing or "0" KickOff keeps the
				// service from being started.
				if(_KickOff == "" || _KickOff == "0" || _KickOff == null)
				{
					//起動しない
					return false;
				}
				//起動する場合、この後の処理を行います
				_ShutDownMethod = winRegistry.GetRegistry("ShutDownMethod");
				// Each required key is read into its shared field in turn; the first empty or
				// missing one returns false without a message.
				if(_ShutDownMethod == "" || _ShutDownMethod == null)
				{
					return false;
				}
				_RememberShutDownTime = winRegistry.GetRegistry("RememberShutDownTime");
				if(_RememberShutDownTime == "" || _RememberShutDownTime == null)
				{
					return false;
				}
				_ShutDownTimeStr = winRegistry.GetRegistry("ShutDownDate");
				if(_ShutDownTimeStr == "" || _ShutDownTimeStr == null)
				{
					return false;
				}
				_Repeat = winRegistry.GetRegistry("Repeat");
				if(_Repeat == "" || _Repeat == null)
				{
					return false;
				}
				_WakeUp = winRegistry.GetRegistry("WakeUp");
				if(_WakeUp == "" || _WakeUp == null)
				{
					return false;
				}
				_RememberWakeUpTime = winRegistry.GetRegistry("RememberWakeUpTime");
				if(_RememberWakeUpTime == "" || _RememberWakeUpTime == null)
				{
					return false;
				}
				_WakeUpTimeStr = winRegistry.GetRegistry("WakeUpDate");
				if(_WakeUpTimeStr == "" || _WakeUpTimeStr == null)
				{
					return false;
				}
				//繰り返しと指定日時のチェック
				if(_ShutDownMethod == "ShutDown" || _ShutDownMethod == "Reboot" || _ShutDownMethod == "LogOff")
				{
					// The order is compared only for a one-shot shutdown, reboot or log-off with
					// WakeUp "true"; suspend methods and repeating plans pass without a
					// comparison.
					if(_Repeat == "Non")
					{
						_ShutDownTime = DateTime.Parse(_ShutDownTimeStr,System.Globalization.DateTimeFormatInfo.InvariantInfo);
						if(_WakeUp == "true")
						{
							_WakeUpTime = DateTime.Parse(_WakeUpTimeStr,System.Globalization.DateTimeFormatInfo.InvariantInfo);
							// A wake-up equal to or earlier than the shutdown is refused with
							// message 0014: a 22:00 shutdown with a 21:59 wake-up fails.
							if(_WakeUpTime <= _ShutDownTime)
							{
								MessageBox.Show("ex 0014:復帰時刻は終了時刻よりあとを設定してください。");
								return false;
							}
						}
					}
				}
				return true;
			}
			catch(Exception fe)
			{
				// Parse errors end here with message 0015 and false.
				MessageBox.Show("ex 0015:" + fe.Message);
				return false;
			}

		}

		/// <summary>
		/// 繰り返し動作を反映させる
		/// </summary>
		private void RefreshRepeat()
		{
			try
			{
				WinRegistry winRegistry = null;
				winRegistry = new WinRegistry();
				// The controls are rebuilt from the value just written to the registry, not from
				// their state on screen.
				_Repeat = winRegistry.GetRegistry("Repeat");
				if(_Repeat != "" && _Repeat != null)
				{
					// A value that matches no case leaves the controls as they are.
					switch(_Repeat)
					{
						// Non also checks the daily option, so turning repeat on again starts from
						// daily.
						case "Non" :
							checkBoxRepeat.Checked = false;
							radioButtonEveryDay.Enabled = false;
							radioButtonEveryWeek.Enabled = false;
							radioButtonEveryMonth.Enabled = false;
							radioButtonEveryDay.Checked = true;
							dateTimePickerDate.Enabled = true;
							dateTimePickerDate.Visible = true;
							comboBoxShutDown.Visible = false;
							break;
						case "EveryDay" :
							checkBoxRepeat.Checked = true;
							radioButtonEveryDay.Enabled = true;
							radioButtonEveryWeek.Enabled = true;
							radioButtonEveryMonth.Enabled = true;
							radioButtonEveryDay.Checked = true;
							dateTimePickerDate.Enabled = false;
							dateTimePickerDate.Visible = true;
							comboBoxShutDown.Visible = false;
							break;
						// Weekly and monthly show the combo in place of the date picker; when the
						// Checked assignment changes the selection, the radio handler fills the
						// combo.
						case "EveryWeek" :
							checkBoxRepeat.Checked = true;
							radioButtonEveryDay.Enabled = true;
							radioButtonEveryWeek.Enabled = true;
							radioButtonEveryMonth.Enabled = true;
							radioButtonEveryWeek.Checked = true;
							dateTimePickerDate.Enabled = false;
							dateTimePickerDate.Visible = false;
							comboBoxShutDown.Visible = true;
							break;
						case "EveryMonth" :
							checkBoxRepeat.Checked = true;
							radioButtonEveryDay.Enabled = true;
							radioButtonEveryWeek.Enabled = true;
							radioButtonEveryMonth.Enabled = true;
							radioButtonEveryMonth.Checked = true;
							dateTimePickerDate.Enabled = false;
							dateTimePickerDate.Visible = false;
							comboBoxShutDown.Visible = true;
							break;
					}
				}
				else
				{
					// A missing Repeat value is handled like Non.
					checkBoxRepeat.Checked = false;
					radioButtonEveryDay.Enabled = false;
					radioButtonEveryWeek.Enabled = false;
					radioButtonEveryMonth.Enabled = false;
					radioButtonEveryDay.Checked = true;
					dateTimePickerDate.Enabled = true;
					dateTimePickerDate.Visible = true;
					comboBoxShutDown.Visible = false;
				}
			}
			catch(Exception fe)
			{
				MessageBox.Show("ex 0016:" + fe.Message);
			}
		}

		private void buttonStart_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Starts only when CheckRegisty accepts the stored plan; a paused service is
				// continued, a running one is left alone, and the call then waits for Running.
				if(CheckRegisty())
				{
					ServiceController sc = new ServiceController("ShutDownExService");
					if(sc.Status == ServiceControllerStatus.Paused)
					{
						sc.Continue();
					}
					else if(sc.Status == ServiceControllerStatus.Stopped)
					{
						sc.Start();
					}
					else if(sc.Status == ServiceControllerStatus.Running)
					{
					}
					sc.WaitForStatus(ServiceControllerStatus.Running);
					RefreshButton();
				}
			}
			catch(InvalidOperationException)
			{
				// ServiceController throws InvalidOperationException when the service cannot be
				// opened or controlled, and that case gets message 0017.
				MessageBox.Show("ex 0017:ShutDownExServiceを開始できませんでした。");
			}
			catch(Exception fe)
			{
				MessageBox.Show("ex 0018:" + fe.Message);
			}
		}

		private void buttonEnd_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Stopping needs no registry check; a paused or running service is stopped and the
				// method waits for Stopped.
				ServiceController sc = new ServiceController("ShutDownExService");
				if(sc.Status == ServiceControllerStatus.Paused)
				{
					sc.Stop();
				}
				else if(sc.Status == ServiceControllerStatus.Stopped)
				{
				}
				else if(sc.Status == ServiceControllerStatus.Running)
				{
					sc.Stop();
				}
				sc.WaitForStatus(ServiceControllerStatus.Stopped);
				RefreshButton();
			}
			catch(InvalidOperationException)
			{
				MessageBox.Show("ex 0019:ShutDownExServiceを停止できませんでした。");
			}
			catch(Exception fe)
			{
				MessageBox.Show("ex 0020:" + fe.Message);
			}
		}

		private void buttonPause_Click(object sender, System.EventArgs e)
		{
			try
			{
				ServiceController sc = new ServiceController("ShutDownExService");
				if(sc.Status == ServiceControllerStatus.Paused)
				{
				}
				else if(sc.Status == ServiceControllerStatus.Stopped)
				{
				}
				else if(sc.Status == ServiceControllerStatus.Running)
				{
					// Only a running service is asked to pause.
					sc.Pause();
				}
				sc.WaitForStatus(ServiceControllerStatus.Paused);
				RefreshButton();
			}
			catch(InvalidOperationException)
			{
				MessageBox.Show("ex 0021:ShutDownExServiceを一時停止できませんでした。");
			}
			catch(Exception fe)
			{
				MessageBox.Show("ex 0022:" + fe.Message);
			}
		}

		private void buttonContinue_Click(object sender, System.EventArgs e)
		{
			try
			{
				// The same transitions as buttonStart_Click, with messages 0023 and 0024.
				if(CheckRegisty())
				{
					ServiceController sc = new ServiceController("ShutDownExService");
					if(sc.Status == ServiceControllerStatus.Paused)
					{
						sc.Continue();
					}
					else if(sc.Status == ServiceControllerStatus.Stopped)
					{
						sc.Start();
					}
					else if(sc.Status == ServiceControllerStatus.Running)
					{
					}
					sc.WaitForStatus(ServiceControllerStatus.Running);
					RefreshButton();
				}
			}
			catch(InvalidOperationException)
			{
				MessageBox.Show("ex 0023:ShutDownExServiceを再開できませんでした。");
			}
			catch(Exception fe)
			{
				MessageBox.Show("ex 0024:" + fe.Message);
			}
		}

		private void buttonRestart_Click(object sender, System.EventArgs e)
		{
			try
			{
				if(CheckRegisty())
				{
					ServiceController sc = new ServiceController("ShutDownExService");
					// A paused or running service is stopped, awaited until Stopped and started
					// again; a stopped one is simply started.
					if(sc.Status == ServiceControllerStatus.Paused)
					{
						sc.Stop();
						sc.WaitForStatus(ServiceControllerStatus.Stopped);
						sc.Start();
					}
					else if(sc.Status == ServiceControllerStatus.Stopped)
					{
						sc.Start();
					}
					else if(sc.Status == ServiceControllerStatus.Running)
					{
						sc.Stop();
						sc.WaitForStatus(ServiceControllerStatus.Stopped);
						sc.Start();
					}
					sc.WaitForStatus(ServiceControllerStatus.Running);
					RefreshButton();
				}
			}
			catch(InvalidOperationException)
			{
				MessageBox.Show("ex 0025:ShutDownExServiceを再起動できませんでした。");
			}
			catch(Exception fe)
			{
				MessageBox.Show("ex 0026:" + fe.Message);
			}
		}

		private Boolean RefreshButton()
		{

			try
			{
				// The installed check comes first because reading Status on a service that does
				// not exist throws.
				if(!CheckServices())
				{

					buttonStart.Enabled = false;
					buttonEnd.Enabled = false;
					buttonPause.Enabled = false;
					buttonContinue.Enabled = false;
					buttonRestart.Enabled = false;
					pictureBox1.Image = ShutDownEx.Properties.Resources.traffic_light_nothing;
					MessageBox.Show("ex 0027:ShutDownExServiceがインストールされていません。");
					return false;

				}

				ServiceController sc = new ServiceController("ShutDownExService");
				// Enables only the actions that make sense from the current state and shows the
				// matching light: yellow for paused, red for stopped, green for running. Pending
				// states match no branch, leave the buttons as they were and still return true.
				if(sc.Status == ServiceControllerStatus.Paused)
				{
					buttonStart.Enabled = false;
					buttonEnd.Enabled = true;
					buttonPause.Enabled = false;
					buttonContinue.Enabled = true;
					buttonRestart.Enabled = true;
					pictureBox1.Image = ShutDownEx.Properties.Resources.traffic_light_yellow;
				}
				else if(sc.Status == ServiceControllerStatus.Stopped)
				{
					buttonStart.Enabled = true;
					buttonEnd.Enabled = false;
					buttonPause.Enabled = false;
					buttonContinue.Enabled = false;
					buttonRestart.Enabled = false;
					pictureBox1.Image = ShutDownEx.Properties.Resources.traffic_light_red;
				}
				else if(sc.Status == ServiceControllerStatus.Running)
				{
					buttonStart.Enabled = false;
					buttonEnd.Enabled = true;
					buttonPause.Enabled = true;
					buttonContinue.Enabled = false;
					buttonRestart.Enabled = true;
					pictureBox1.Image = ShutDownEx.Properties.Resources.traffic_light_green;
				}
				return true;
			}
			catch(InvalidOperationException ioe)
			{
				// On failure all five buttons are disabled and the empty light is shown.
				buttonStart.Enabled = false;
				buttonEnd.Enabled = false;
				buttonPause.Enabled = false;
				buttonContinue.Enabled = false;
				buttonRestart.Enabled = false;
				pictureBox1.Image = ShutDownEx.Properties.Resources.traffic_light_nothing;
				MessageBox.Show("ex 0028:ボタンの更新に失敗しました。\r\n" + ioe.Message);
				return false;
			}
			catch(Exception fe)
			{
				MessageBox.Show("ex 0029:" + fe.Message);
				return false;
			}

		}


		/// <summary>
		/// サービス一覧を取得します
		/// </summary>
		private Boolean CheckServices()
		{
			// Scans every installed service for the exact, case-sensitive name ShutDownExService
			// and returns true on the first match.
			ServiceController[] sc = ServiceController.GetServices();
			for(Int32 i = 0;i < sc.Length;i++)
			{
				if(sc[i].ServiceName == "ShutDownExService")
				{
					//存在します
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// サービスの状態を取得します
		/// </summary>
		private String GetServiceStatus()
		{
			// Returns the Japanese state label for paused, stopped or running, and an empty string
			// when the service is missing, in another state or the query fails.
			try
			{
				if(!CheckServices())
				{
					MessageBox.Show("ex 0030:ShutDownExServiceがインストールされていません。");
					//存在しない終了
					return "";
				}

				ServiceController sc = new ServiceController("ShutDownExService");
				if(sc.Status == ServiceControllerStatus.Paused)
				{
					//一時停止の場合
					return "一時停止中";
				}
				else if(sc.Status == ServiceControllerStatus.Stopped)
				{
					//停止の場合
					return "停止中";
				}
				else if(sc.Status == ServiceControllerStatus.Running)
				{
					//動作している場合
					return "稼動中";
				}
				return "";
			}
			catch(InvalidOperationException ioe)
			{
				MessageBox.Show("ex 0031:ShutDownExServiceの状態を取得できませんでした。\r\n" + ioe.Message);
				return "";
			}
			catch(Exception fe)
			{
				MessageBox.Show("ex 0032:" + fe.Message);
				return "";
			}
		}

		/// <summary>
		/// NTP
		/// </summary>
		private void buttonNTP_Click(object sender, System.EventArgs e)
		{
			try
			{
				labelNTP.Text = "";
				// If no network interface is reported as available, the label says so and nothing
				// else runs.
				if(!System.Net.NetworkInformation.NetworkInterface.GetIsNetworkAvailable())
				{
					labelNTP.Text = "ネットワークに接続されていません。";
					return;
				}

				String strNtpServer = "";
				// The combo index picks one of three host names; any other index, including -1 for
				// no selection, falls back to the first.
				switch(comboBoxNTPServer.SelectedIndex)
				{
					case 0:
						strNtpServer = "ntp.jst.mfeed.ad.jp";
						break;
					case 1:
						strNtpServer = "ntp.nict.jp";
						break;
					case 2:
						strNtpServer = "ntp.ring.gr.jp";
						break;
					default:
						strNtpServer = "ntp.jst.mfeed.ad.jp";
						break;
				}
				System.Net.IPHostEntry iphostentry = System.Net.Dns.GetHostEntry(strNtpServer);
				// Only the first address returned by DNS is used.
				System.Net.IPAddress ipadd = iphostentry.AddressList[0];
				NtpClient ntpclient = new NtpClient(ipadd);
				NtpPacket np = ntpclient.GetNtpData();
				TimeSynchronizer synchronizer = new TimeSynchronizer();
				// The received packet goes to TimeSynchronizer.Synchronize; the label then shows
				// its OriginateTimestamp as the time before correction and its ReceiveTimestamp as
				// the time after.
				synchronizer.Synchronize(np);
				labelNTP.Text = "修正前　" + np.OriginateTimestamp.ToString() + "\r\n修正後　" + np.ReceiveTimestamp.ToString() + "\r\n\r\n" + strNtpServer + "と同期しました";
			}
			catch(System.Net.Sockets.SocketException exSocket)
			{
				// Socket and null-reference errors go to the label; any other error is shown as
				// message 0033.
				labelNTP.Text = exSocket.Message;
			}
			catch(System.NullReferenceException exNullRef)
			{
				labelNTP.Text = exNullRef.Message;
			}
			catch(Exception ex)
			{
				MessageBox.Show("ex 0033:" + ex.Message);
			}
		}

		/// <summary>
		/// タブが変更したときの処理
		/// </summary>
		private void tabControl1_SelectedIndexChanged(object sender,EventArgs e)
		{
			//ラベルをブランクにクリアする
			if(labelNTP.Text != "")
			{
				// Any tab change clears a previous NTP result.
				labelNTP.Text = "";
			}
			// The per-tab branches perform no action.
			if(tabControl1.SelectedTab.Name == "tabPageNow")
			{
				//「即実行」
			}
			else if(tabControl1.SelectedTab.Name == "tabPageEditTime")
			{
				//「日時設定」
			}
			else if(tabControl1.SelectedTab.Name == "tabPageService")
			{
				//「サービス管理」
			}
			else if(tabControl1.SelectedTab.Name == "tabPageNTP")
			{
				//「NTP」
			}
		}
	}
}
