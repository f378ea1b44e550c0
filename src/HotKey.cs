/*
 * Declares the user32 RegisterHotKey and UnregisterHotKey functions for system-wide hotkeys tied
 * to a window handle and an id, along with a flags enum of modifier keys.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices; 

namespace CYVADOR
{
    class HotKey
    {
        #region 热键常量

        /// <summary>
        /// The values are powers of two so modifiers can be combined; for example, Ctrl | Shift is
        /// 6.
        /// </summary>
        [Flags]
        public enum KeyModifiers
        {
            None = 0,
            Alt = 1,
            Ctrl = 2,
            Shift = 4,
            WindowsKey = 8
        }
        #endregion   //热键常量

        #region API声明
        [DllImport("user32.dll", SetLastError = true)]
        public static extern bool RegisterHotKey(IntPtr hWnd, int id, KeyModifiers fsModifiers, Keys vk);

        [DllImport("user32.dll", SetLastError = true)]
        public static extern bool UnregisterHotKey(IntPtr hWnd, int id);

        #endregion
    }
}
