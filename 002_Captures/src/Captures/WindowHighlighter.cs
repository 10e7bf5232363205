/*
 * Marks a window with a red outline drawn straight onto its whole-window device context, then
 * erases it by forcing a repaint that includes the frame and child windows, since that context
 * also covers the non-client area. The two methods share no state, so Refresh needs the same
 * handle.
 */
using System;
using System.Drawing;

namespace Captures
{
    public class WindowHighlighter
    {
        public static void Highlight(IntPtr hWnd)
        {
            Win32.Rect rect;
            rect = new Win32.Rect();
            Win32.GetWindowRect(hWnd, ref rect);
            IntPtr hdc = Win32.GetWindowDC(hWnd);
            if (hdc != IntPtr.Zero)
            {
                using (Pen pen = new Pen(Color.Red, 3f))
                {
                    using (Graphics graphics = Graphics.FromHdc(hdc))
                    {
                        // Starting at (8,2), the box is window width minus 18 by height minus 12,
                        // so an 800x600 window gets a 782x588 outline.
                        graphics.DrawRectangle(pen, 8, 2, rect.right - rect.left - 3 - 15,
                            rect.bottom - rect.top - 3 - 9);
                    }
                }
            }

            Win32.ReleaseDC(hWnd, hdc);
        }

        public static void Refresh(IntPtr hWnd)
        {

            Win32.InvalidateRect(hWnd, IntPtr.Zero, 1);
            Win32.UpdateWindow(hWnd);
            // RDW_INVALIDATE | RDW_ALLCHILDREN | RDW_UPDATENOW | RDW_FRAME
            Win32.RedrawWindow(hWnd,
                               IntPtr.Zero,
                               IntPtr.Zero,
                               0x0001u | 0x0080u | 0x0100u | 0x0400u);

        }
    }
}
