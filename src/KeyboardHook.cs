using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace CYVADOR
{
    /// <summary>
    /// 全局键盘钩子，有键按下时触发KeyDownEvent
    /// </summary>
    public class KeyboardHook
    {
        [StructLayout(LayoutKind.Sequential)]
        public struct KeyboardMSG
        {
            public int vkCode;
            public int scanCode;
            public int flags;
            public int time;
            public int dwExtraInfo;
        };
        public const int WH_KEYBOARD_LL = 13;
        private const int WM_KEYDOWN = 0x100;
        private const int WM_SYSKEYDOWN = 0x104;

        [DllImport("user32.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.StdCall)]
        public static extern int SetWindowsHookEx(
          int idHook,
          KeyboardProc lpfn,
          IntPtr hInstance,
          int threadId);
        [DllImport("user32.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.StdCall)]
        public static extern bool UnhookWindowsHookEx(int idHook);
        [DllImport("user32.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.StdCall)]
        public static extern int CallNextHookEx(
          int idHook,
          int nCode,
          IntPtr wParam,
          IntPtr lParam);
        [DllImport("kernel32.dll")]
        public static extern IntPtr GetModuleHandle(string name);

        public delegate int KeyboardProc(int nCode, IntPtr wParam, IntPtr lParam);

        public event KeyEventHandler KeyDownEvent;

        private int hKeyboardHook = 0;
        //保存委托，防止被垃圾回收
        private KeyboardProc KeyboardHookProcedure;

        public void Start()
        {
            if (hKeyboardHook == 0)
            {
                KeyboardHookProcedure = new KeyboardProc(KeyboardHookProc);
                //线程ID为0，监听所有线程的按键
                hKeyboardHook = SetWindowsHookEx(
                  WH_KEYBOARD_LL,
                  KeyboardHookProcedure,
                  GetModuleHandle(Process.GetCurrentProcess().MainModule.ModuleName),
                  0);
            }
        }

        public void Stop()
        {
            if (hKeyboardHook != 0)
            {
                UnhookWindowsHookEx(hKeyboardHook);
                hKeyboardHook = 0;
            }
        }

        private int KeyboardHookProc(int nCode, IntPtr wParam, IntPtr lParam)
        {
            if (nCode >= 0 && KeyDownEvent != null
                && ((int)wParam == WM_KEYDOWN || (int)wParam == WM_SYSKEYDOWN))
            {
                KeyboardMSG kb = (KeyboardMSG)Marshal.PtrToStructure(lParam, typeof(KeyboardMSG));
                KeyEventArgs e = new KeyEventArgs((Keys)kb.vkCode | Control.ModifierKeys);
                KeyDownEvent(this, e);
                //处理过的按键不再传给其他窗口
                if (e.Handled)
                {
                    return 1;
                }
            }
            return CallNextHookEx(hKeyboardHook, nCode, wParam, lParam);
        }
    }
}
