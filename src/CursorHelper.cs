/*
 * Builds a WinForms cursor from a bitmap by passing the handle from GetHicon to the Cursor
 * constructor.
 */
using System.Drawing;
using System.Windows.Forms;

namespace CYVADOR
{
    public static class CursorHelper
    {
        /// <summary>
        /// 用图片生成鼠标指针。热点取图标的默认位置（图片中心），xHotSpot和yHotSpot不起作用。
        /// </summary>
        public static Cursor CreateCursor(Bitmap bmp, int xHotSpot, int yHotSpot)
        {
            return new Cursor(bmp.GetHicon());
        }
    }
}
