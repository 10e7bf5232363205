using System;
using System.Drawing;

namespace Captures
{
    public static class WindowHelper
    {
        /// <summary>
        /// The window's rectangle in screen coordinates, frame included.
        /// </summary>
        public static Rectangle GetWindowRectangle(IntPtr hWnd)
        {
            Win32.Rect rect = new Win32.Rect();
            Win32.GetWindowRect(hWnd, ref rect);
            return Rectangle.FromLTRB(rect.left, rect.top, rect.right, rect.bottom);
        }
    }
}
