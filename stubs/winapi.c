/*
 * Stand-in for the Windows API (user32, kernel32, winmm) under Mono on Linux.
 * App.config maps the DLL names of the DllImports to libwinapi.so.
 * Each function does nothing and returns its neutral value: no hook fires,
 * no key or mouse event is sent, no window is found, volume calls succeed.
 */
#include <stdint.h>
#include <unistd.h>
#include <sys/syscall.h>

static uint32_t nVolume = 0xFFFFFFFF;

/* user32 */
void keybd_event(uint8_t bVk, uint8_t bScan, uint32_t dwFlags, intptr_t dwExtraInfo)
{
}

uint32_t MapVirtualKey(uint32_t uCode, uint32_t uMapType)
{
    return 0;
}

intptr_t SendMessageW(void *hWnd, int32_t Msg, intptr_t wParam, intptr_t lParam)
{
    return 0;
}

int32_t RegisterHotKey(void *hWnd, int32_t id, uint32_t fsModifiers, uint32_t vk)
{
    return 1;
}

int32_t UnregisterHotKey(void *hWnd, int32_t id)
{
    return 1;
}

/* 没有窗口可枚举，回调不会被调用 */
int32_t EnumWindows(void *lpEnumFunc, intptr_t lParam)
{
    return 1;
}

int32_t GetWindowTextW(void *hWnd, uint16_t *lpString, int32_t nMaxCount)
{
    if (lpString != 0 && nMaxCount > 0)
    {
        lpString[0] = 0;
    }
    return 0;
}

int32_t SetForegroundWindow(void *hWnd)
{
    return 1;
}

void *GetForegroundWindow(void)
{
    return 0;
}

int32_t SetCursorPos(int32_t X, int32_t Y)
{
    return 1;
}

int32_t mouse_event(int32_t dwFlags, int32_t dx, int32_t dy, int32_t cButtons, intptr_t dwExtraInfo)
{
    return 0;
}

int16_t GetAsyncKeyState(int32_t vKey)
{
    return 0;
}

/* 钩子：返回一个假的非零句柄，钩子过程永远不会被调用 */
intptr_t SetWindowsHookEx(int32_t idHook, void *lpfn, void *hMod, int32_t dwThreadId)
{
    return 1;
}

int32_t UnhookWindowsHookEx(intptr_t hhk)
{
    return 1;
}

intptr_t CallNextHookEx(intptr_t hhk, int32_t nCode, intptr_t wParam, intptr_t lParam)
{
    return 0;
}

/* kernel32 */
int32_t GetCurrentThreadId(void)
{
    return (int32_t)syscall(SYS_gettid);
}

void *GetModuleHandle(const void *lpModuleName)
{
    return (void *)1;
}

/* winmm：音量只记住，不真的设置 */
int64_t waveOutSetVolume(uint32_t deviceID, uint32_t dwVolume)
{
    nVolume = dwVolume;
    return 0;
}

int64_t waveOutGetVolume(uint32_t deviceID, uint32_t *pdwVolume)
{
    if (pdwVolume != 0)
    {
        *pdwVolume = nVolume;
    }
    return 0;
}
