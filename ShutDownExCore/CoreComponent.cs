/*
 * Reserves one shutdown, reboot, logoff, hibernation or sleep from values under
 * HKLM\SOFTWARE\ShutDownEx. StartTheShutDownEx cancels any earlier reservation under a static lock
 * and checks KickOff, the method and the date. Arm then computes the next time with GetNextTime,
 * optionally sets a waitable wake-up timer, and starts a threading timer. TimerElapsed reschedules
 * until the time has truly come, runs Execute, and arms again unless Repeat is "Non". All schedule
 * state is static, so every instance shares the single reservation.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Threading;
using Microsoft.Win32;

namespace ShutDownExCore
{
	/// <summary>
	/// ShutDownEx の中核部品です。
	/// ShutDownEx.exe が保存した設定(HKLM\SOFTWARE\ShutDownEx)に従って、シャットダウンなどを予約します。
	/// </summary>
	public class CoreComponent : Component
	{
		/// <summary>
		/// Execute combines these flags; for example, EWX_REBOOT|EWX_FORCE is 0x6, and a forced
		/// logoff is 0x4 because EWX_LOGOFF is 0.
		/// </summary>
		private const uint EWX_LOGOFF = 0x00000000;
		private const uint EWX_REBOOT = 0x00000002;
		private const uint EWX_FORCE = 0x00000004;
		private const uint EWX_POWEROFF = 0x00000008;

		[DllImport("user32.dll",SetLastError = true)]
		private static extern bool ExitWindowsEx(uint uFlags,int dwReason);

		[DllImport("powrprof.dll",SetLastError = true)]
		private static extern bool SetSuspendState(bool hibernate,bool forceCritical,bool disableWakeEvent);

		[DllImport("kernel32.dll",SetLastError = true)]
		private static extern IntPtr CreateWaitableTimer(IntPtr lpTimerAttributes,bool bManualReset,string lpTimerName);

		[DllImport("kernel32.dll",SetLastError = true)]
		private static extern bool SetWaitableTimer(IntPtr hTimer,ref long pDueTime,int lPeriod,IntPtr pfnCompletionRoutine,IntPtr lpArgToCompletionRoutine,bool fResume);

		[DllImport("kernel32.dll",SetLastError = true)]
		private static extern bool CancelWaitableTimer(IntPtr hTimer);

		[DllImport("kernel32.dll")]
		private static extern IntPtr GetCurrentProcess();

		[DllImport("kernel32.dll")]
		private static extern bool CloseHandle(IntPtr hObject);

		[DllImport("advapi32.dll",SetLastError = true)]
		private static extern bool OpenProcessToken(IntPtr ProcessHandle,uint DesiredAccess,out IntPtr TokenHandle);

		[DllImport("advapi32.dll",CharSet = CharSet.Auto,SetLastError = true)]
		private static extern bool LookupPrivilegeValue(string lpSystemName,string lpName,out long lpLuid);

		/// <summary>
		/// Pack = 1 lays out a TOKEN_PRIVILEGES with exactly one LUID_AND_ATTRIBUTES entry, holding
		/// the LUID as a 64-bit long.
		/// </summary>
		[StructLayout(LayoutKind.Sequential,Pack = 1)]
		private struct TOKEN_PRIVILEGES
		{
			public int PrivilegeCount;
			public long Luid;
			public int Attributes;
		}

		[DllImport("advapi32.dll",SetLastError = true)]
		private static extern bool AdjustTokenPrivileges(IntPtr TokenHandle,
			bool DisableAllPrivileges,ref TOKEN_PRIVILEGES NewState,int BufferLength,
			IntPtr PreviousState,IntPtr ReturnLength);

		private const string rKeyName = @"SOFTWARE\ShutDownEx";

		//予約はひとつだけ(StartTheShutDownExを呼び直すと置き換える)
		private static readonly object _Lock = new object();
		/// <summary>
		/// _WakeUpTimer keeps a single handle that is created once and then reused. _Timer is
		/// replaced on every Arm and set to null when cancelled or fired.
		/// </summary>
		private static Timer _Timer = null;
		private static IntPtr _WakeUpTimer = IntPtr.Zero;
		private static DateTime _NextShutDownTime;
		private static string _ShutDownMethod = "";

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public CoreComponent()
		{
		}

		/// <summary>
		/// コンストラクタ(デザイナ用: コンテナに自分を追加する)
		/// </summary>
		public CoreComponent(IContainer container)
		{
			container.Add(this);
		}

		public string GetKickOff()
		{
			return GetRegistry("KickOff");
		}

		public string GetShutDownMethod()
		{
			return GetRegistry("ShutDownMethod");
		}

		public string GetShutDownDate()
		{
			return GetRegistry("ShutDownDate");
		}

		/// <summary>
		/// レジストリの値を取得します(サービス内で動くのでMessageBoxは出さない)
		/// </summary>
		private static string GetRegistry(string rGetValueName)
		{
			// Gives null when the key or the value is missing, or when the value is not a string.
			// Callers therefore compare with literals instead of calling methods on the result.
			RegistryKey rKey = Registry.LocalMachine.OpenSubKey(rKeyName);
			if(rKey == null)
			{
				return null;
			}
			string RKeyvalue = rKey.GetValue(rGetValueName) as string;
			rKey.Close();
			return RKeyvalue;
		}

		/// <summary>
		/// 保存された設定でシャットダウンなどを予約し、予約した内容(または予約しなかった理由)を返します
		/// </summary>
		public string StartTheShutDownEx()
		{
			lock(_Lock)
			{
				//前の予約を取り消す
				if(_Timer != null)
				{
					_Timer.Dispose();
					_Timer = null;
				}
				if(_WakeUpTimer != IntPtr.Zero)
				{
					// This only cancels the wake-up timer; the handle stays open for Arm to reuse.
					CancelWaitableTimer(_WakeUpTimer);
				}
				if(GetKickOff() != "1")
				{
					return "Core 0001:設定されていないため予約しません。";
				}
				_ShutDownMethod = GetShutDownMethod();
				string shutDownDate = GetShutDownDate();
				// ShutDownDate is only checked for presence here; the time actually scheduled
				// comes from ShutDownTime in Arm.
				if(_ShutDownMethod == null || _ShutDownMethod == "" || shutDownDate == null || shutDownDate == "")
				{
					return "Core 0002:終了方法または終了日時が設定されていないため予約しません。";
				}
				return Arm(DateTime.Now);
			}
		}

		/// <summary>
		/// 次の終了日時(と復帰日時)を予約します
		/// </summary>
		private static string Arm(DateTime now)
		{
			// next is null for a missing ShutDownTime or a one-off time that has passed. _Timer
			// then stays null, so nothing fires.
			DateTime? next = GetNextTime(GetRegistry("ShutDownTime"),GetRegistry("Repeat"),GetRegistry("RepeatShutDown"),now);
			if(next == null)
			{
				return "Core 0003:終了日時を過ぎているため予約しません。";
			}
			_NextShutDownTime = next.Value;
			string resCore = _NextShutDownTime.ToString("yyyy/MM/dd HH:mm",DateTimeFormatInfo.InvariantInfo) + " " + _ShutDownMethod + "を予約しました。";

			//復帰時刻(終了日時よりあとの直近)
			if(GetRegistry("WakeUp") == "true")
			{
				// Using the shutdown time as the reference makes the wake-up the first matching
				// time strictly after it. For example, EveryDay with shutdown at 00:00 tomorrow
				// and wake-up at 06:00 gives 06:00 tomorrow.
				DateTime? wakeUp = GetNextTime(GetRegistry("WakeUpTime"),GetRegistry("Repeat"),GetRegistry("RepeatWakeUp"),_NextShutDownTime);
				if(wakeUp != null)
				{
					if(_WakeUpTimer == IntPtr.Zero)
					{
						_WakeUpTimer = CreateWaitableTimer(IntPtr.Zero,true,"ShutDownExWakeUp");
					}
					// ToFileTime gives a positive UTC file time, which SetWaitableTimer treats as
					// an absolute due time. fResume true asks the system to wake from sleep at
					// that time.
					long dueTime = wakeUp.Value.ToFileTime();
					SetWaitableTimer(_WakeUpTimer,ref dueTime,0,IntPtr.Zero,IntPtr.Zero,true);
					resCore += "復帰 " + wakeUp.Value.ToString("yyyy/MM/dd HH:mm",DateTimeFormatInfo.InvariantInfo);
				}
			}
			// The one-argument constructor passes the timer itself as the callback state, which
			// TimerElapsed compares with _Timer. The timer does not run until Schedule calls
			// Change.
			_Timer = new Timer(TimerElapsed);
			Schedule();
			return resCore;
		}

		/// <summary>
		/// 終了日時までタイマをかける(長い待ちは分けてかける)
		/// </summary>
		private static void Schedule()
		{
			double wait = (_NextShutDownTime - DateTime.Now).TotalMilliseconds;
			// The wait is capped at int.MaxValue milliseconds, about 24.8 days, and TimerElapsed
			// then reschedules. A time already past gives 0 and fires at once.
			_Timer.Change((long)Math.Max(0,Math.Min(wait,int.MaxValue)),Timeout.Infinite);
		}

		private static void TimerElapsed(object state)
		{
			lock(_Lock)
			{
				//取り消されたタイマは無視する
				if(state != _Timer)
				{
					// A callback queued from a timer that StartTheShutDownEx has since disposed
					// and replaced carries the old Timer object, so it does not match.
					return;
				}
				if(DateTime.Now < _NextShutDownTime)
				{
					// An early callback comes from the int.MaxValue cap, so the remaining wait is
					// computed again.
					Schedule();
					return;
				}
				_Timer.Dispose();
				_Timer = null;
				// Uses the method read by the last StartTheShutDownEx; it is not read from the
				// registry again here.
				Execute(_ShutDownMethod);
				//繰り返しの場合は次回を予約する
				if(GetRegistry("Repeat") != "Non")
				{
					// A missing Repeat value also takes this branch. For a one-off time that is
					// now past, Arm gets null from GetNextTime and creates no new timer.
					Arm(DateTime.Now);
				}
			}
		}

		/// <summary>
		/// 終了方法に応じてシャットダウンなどを行う
		/// </summary>
		private static void Execute(string method)
		{
			// Any other method text does nothing. ShutDown powers off without EWX_FORCE, while
			// Reboot and LogOff add it.
			switch(method)
			{
				case "ShutDown" :
					AdjustToken();
					ExitWindowsEx(EWX_POWEROFF,0);
					break;
				case "Reboot" :
					AdjustToken();
					ExitWindowsEx(EWX_REBOOT|EWX_FORCE,0);
					break;
				case "LogOff" :
					AdjustToken();
					ExitWindowsEx(EWX_LOGOFF|EWX_FORCE,0);
					break;
				case "Hibernation" :
					AdjustToken();
					SetSuspendState(true,false,false);
					break;
				case "StandBy" :
				case "Sleep" :
					AdjustToken();
					SetSuspendState(false,false,false);
					break;
			}
		}

		/// <summary>
		/// 繰り返し設定から次の日時を求めます(過ぎた1回限りの日時はnull)
		/// </summary>
		private static DateTime? GetNextTime(string timeStr,string repeat,string repeatDay,DateTime now)
		{
			if(timeStr == null || timeStr == "")
			{
				return null;
			}
			// DateTime.Parse throws FormatException for text it cannot read, and the weekly and
			// monthly cases throw from Int32.Parse for a non-numeric repeatDay.
			DateTime time = DateTime.Parse(timeStr,DateTimeFormatInfo.InvariantInfo);
			// The repeat cases keep only the hour and minute; for example, "2025/01/05 00:00" with
			// EveryDay means midnight every day.
			DateTime today = now.Date.AddHours(time.Hour).AddMinutes(time.Minute);
			DateTime next;
			switch(repeat)
			{
				case "EveryDay" :
					next = today;
					if(next <= now)
					{
						next = next.AddDays(1);
					}
					return next;
				case "EveryWeek" :
					// repeatDay is a DayOfWeek number, where 0 is Sunday. Example: on a Monday (1)
					// with repeatDay 3, (3 - 1 + 7) % 7 = 2 days ahead. The same weekday gives 0,
					// and 7 is added if that time has passed.
					next = today.AddDays((Int32.Parse(repeatDay) - (int)now.DayOfWeek + 7) % 7);
					if(next <= now)
					{
						next = next.AddDays(7);
					}
					return next;
				case "EveryMonth" :
					// repeatDay is zero-based, so "0" is the 1st. Example: on the 15th, AddDays(0
					// + 1 - 15) gives the 1st of this month, which has passed, so one month is
					// added.
					next = today.AddDays(Int32.Parse(repeatDay) + 1 - now.Day);
					if(next <= now)
					{
						next = next.AddMonths(1);
					}
					return next;
				default :
					// With no known repeat, the full stored date and time are used once; a time at
					// or before now gives null.
					if(time <= now)
					{
						return null;
					}
					return time;
			}
		}

		/// <summary>
		/// 権限を取得する
		/// </summary>
		private static void AdjustToken()
		{
			if(Environment.OSVersion.Platform != PlatformID.Win32NT)
				return;
			IntPtr myTok;
			// 0x20|0x8 is TOKEN_ADJUST_PRIVILEGES|TOKEN_QUERY, and attribute 0x2 below is
			// SE_PRIVILEGE_ENABLED for the single entry.
			OpenProcessToken(GetCurrentProcess(),0x20|0x8,out myTok);
			TOKEN_PRIVILEGES tp = new TOKEN_PRIVILEGES();
			tp.Attributes = 0x2;
			tp.PrivilegeCount = 1;
			LookupPrivilegeValue(null,"SeShutdownPrivilege",out tp.Luid);
			AdjustTokenPrivileges(myTok,false,ref tp,0,IntPtr.Zero,IntPtr.Zero);
			CloseHandle(myTok);
		}
	}
}
