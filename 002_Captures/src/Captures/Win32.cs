/*
 * The user32 calls that the window picker and the highlighter share: window rectangles, the
 * whole-window device context and repainting.
 */
using System;
using System.Runtime.InteropServices;

namespace Captures
{
    public static class Win32
    {
        /// <summary>
        /// Sequential layout of four ints in this order matches the native RECT, which
        /// GetWindowRect fills in screen coordinates.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct Rect
        {
            public int left;
            public int top;
            public int right;
            public int bottom;
        }

        [DllImport("user32.dll", EntryPoint = "GetWindowRect")]
        public static extern bool GetWindowRect(IntPtr hWnd, ref Rect rect);

        /// <summary>
        /// The device context spans the whole window, frame included, and each one taken must be
        /// given back with ReleaseDC on the same window handle.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "GetWindowDC")]
        public static extern IntPtr GetWindowDC(IntPtr hWnd);

        [DllImport("user32.dll", EntryPoint = "ReleaseDC")]
        public static extern int ReleaseDC(IntPtr hWnd, IntPtr hDC);

        /// <summary>
        /// A zero lpRect marks the whole client area for repainting; UpdateWindow then paints it at
        /// once instead of waiting for the message queue.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "InvalidateRect")]
        public static extern bool InvalidateRect(IntPtr hWnd, IntPtr lpRect, int bErase);

        [DllImport("user32.dll", EntryPoint = "UpdateWindow")]
        public static extern bool UpdateWindow(IntPtr hWnd);

        [DllImport("user32.dll", EntryPoint = "RedrawWindow")]
        public static extern bool RedrawWindow(IntPtr hWnd, IntPtr lprcUpdate, IntPtr hrgnUpdate, uint flags);

        [DllImport("user32.dll", EntryPoint = "ReleaseCapture")]
        public static extern bool ReleaseCapture();
    }
}
