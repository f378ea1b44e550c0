/*
 * Starts the application as a single instance, using a named mutex to decide whether this process
 * runs the main form or only signals the instance already running. The first instance opens Form1
 * at the saved screen position, passes on any command-line arguments, and releases the mutex once
 * the form closes.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.Drawing;
using System.Runtime.InteropServices;
using CYVADOR;

namespace CYVADOR
{
    static class Program
    {
        [DllImport("user32.dll")]
        public static extern void keybd_event(byte bVk, byte bScan, int dwFlags, int dwExtraInfo);
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            bool IsOnly;
            // IsOnly is true only when this call created the mutex, meaning no other instance
            // holds it.
            System.Threading.Mutex mutex = new System.Threading.Mutex(true, "OnlyRunOneInstance", out IsOnly);
            if (IsOnly)
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                if (args.Length == 0)
                {
                    Form form = new Form1();
                    // The Manual start position is needed for the saved Location to take effect.
                    form.StartPosition = FormStartPosition.Manual;
                    form.Location = new Point(Settings.getSettingInt("FormStartPositionX"), Settings.getSettingInt("FormStartPositionY"));
                    Application.Run(form);
                }
                else
                {
                    Form form = new Form1(args);
                    form.StartPosition = FormStartPosition.Manual;
                    form.Location = new Point(Settings.getSettingInt("FormStartPositionX"), Settings.getSettingInt("FormStartPositionY"));
                    Application.Run(form);
                }
                mutex.ReleaseMutex();
            }
            else
            {
                // Presses and releases Ctrl and M (virtual-key codes 17 and 77; flag 2 marks
                // key-up) instead of opening a second window.
                keybd_event(17, 0, 0, 0);
                keybd_event(77, 0, 0, 0);
                keybd_event(17, 0, 2, 0);
                keybd_event(77, 0, 2, 0);
                Application.ExitThread();
            }
        }
    }
}
