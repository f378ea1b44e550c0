/*
 * Keeps the QuickSW given to its constructor; ThreadProc does nothing.
 */
using System.Windows.Forms;

namespace CYVADOR
{
    class AutoQuickSW
    {
        QuickSW qsw;

        public AutoQuickSW(QuickSW sw)
        {
            qsw = sw;
        }

        public void ThreadProc()
        {
            
        }

    }
}
