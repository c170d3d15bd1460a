/*
 * スタブ: Windows の user32 / kernel32 / powrprof の代わり (Windows 以外のマシン用)。
 * ビルドで bin/ に libuser32.so, libkernel32.so, libpowrprof.so として作られ、
 * Mono の DllImport("user32.dll") などがここに来る。
 * どの関数もマシンには何もせず、呼び出しと引数を 1 行、環境変数 SHUTDOWNEX_STANDIN_LOG の
 * ファイル (未設定なら標準エラー) に追記して成功を返す。
 */
#include <stdarg.h>
#include <stdio.h>
#include <stdlib.h>
#include <stdint.h>
#include <time.h>

typedef struct {
	uint16_t wYear, wMonth, wDayOfWeek, wDay, wHour, wMinute, wSecond, wMilliseconds;
} SYSTEMTIME;

static void standin_log(const char *format, ...)
{
	const char *path = getenv("SHUTDOWNEX_STANDIN_LOG");
	FILE *out = path && *path ? fopen(path, "a") : stderr;
	va_list args;
	if (!out)
		return;
	va_start(args, format);
	vfprintf(out, format, args);
	va_end(args);
	fputc('\n', out);
	if (out != stderr)
		fclose(out);
}

int ExitWindowsEx(unsigned int uFlags, unsigned int dwReason)
{
	standin_log("ExitWindowsEx flags=0x%X reason=0x%X", uFlags, dwReason);
	return 1;
}

int LockWorkStation(void)
{
	standin_log("LockWorkStation");
	return 1;
}

int SetLocalTime(const SYSTEMTIME *st)
{
	standin_log("SetLocalTime %04u/%02u/%02u %02u:%02u:%02u.%03u", st->wYear, st->wMonth, st->wDay,
		st->wHour, st->wMinute, st->wSecond, st->wMilliseconds);
	return 1;
}

void *CreateWaitableTimer(void *lpTimerAttributes, int bManualReset, const char *lpTimerName)
{
	static int timer;
	standin_log("CreateWaitableTimer manualReset=%d name=%s", bManualReset, lpTimerName ? lpTimerName : "(null)");
	return &timer;
}

int SetWaitableTimer(void *hTimer, const int64_t *pDueTime, int lPeriod, void *pfnCompletionRoutine,
	void *lpArgToCompletionRoutine, int fResume)
{
	/* 正の値は 1601/01/01 (UTC) からの 100ns 単位の絶対時刻、負の値は相対時間 */
	char when[64];
	if (*pDueTime >= 0) {
		time_t t = (time_t)(*pDueTime / 10000000 - 11644473600LL);
		strftime(when, sizeof when, "%Y/%m/%d %H:%M:%S", localtime(&t));
	} else {
		snprintf(when, sizeof when, "+%lld ms", (long long)(-*pDueTime / 10000));
	}
	standin_log("SetWaitableTimer due=%s period=%d resume=%d", when, lPeriod, fResume);
	return 1;
}

int CancelWaitableTimer(void *hTimer)
{
	standin_log("CancelWaitableTimer");
	return 1;
}

int CloseHandle(void *hObject)
{
	standin_log("CloseHandle");
	return 1;
}

int SetSuspendState(int bHibernate, int bForce, int bWakeupEventsDisabled)
{
	standin_log("SetSuspendState hibernate=%d force=%d disableWakeEvent=%d", bHibernate, bForce, bWakeupEventsDisabled);
	return 1;
}
