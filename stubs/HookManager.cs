/*
 * Stand-in for the global mouse hook library (Gma.UserActivityMonitor), which no registry serves.
 * Instead of a system-wide hook it watches the mouse messages of this application's own windows:
 * a message filter is added on the first subscription and removed on the last, and it raises
 * MouseMove and MouseDown with the pointer's screen coordinates.
 */
using System.Windows.Forms;

namespace Gma.UserActivityMonitor
{
    public static class HookManager
    {
        private static MouseEventHandler s_MouseMove;
        private static MouseEventHandler s_MouseDown;
        private static MouseFilter s_Filter;

        public static event MouseEventHandler MouseMove
        {
            add { s_MouseMove += value; Listen(); }
            remove { s_MouseMove -= value; Listen(); }
        }

        public static event MouseEventHandler MouseDown
        {
            add { s_MouseDown += value; Listen(); }
            remove { s_MouseDown -= value; Listen(); }
        }

        /// <summary>
        /// Keeps the filter in place exactly while anybody listens.
        /// </summary>
        private static void Listen()
        {
            bool listened = s_MouseMove != null || s_MouseDown != null;
            if (listened && s_Filter == null)
            {
                s_Filter = new MouseFilter();
                Application.AddMessageFilter(s_Filter);
            }
            else if (!listened && s_Filter != null)
            {
                Application.RemoveMessageFilter(s_Filter);
                s_Filter = null;
            }
        }

        private class MouseFilter : IMessageFilter
        {
            public bool PreFilterMessage(ref Message m)
            {
                MouseButtons button = MouseButtons.None;
                switch (m.Msg)
                {
                    case 0x200: // WM_MOUSEMOVE
                        Raise(s_MouseMove, MouseButtons.None);
                        return false;
                    case 0x201: button = MouseButtons.Left; break;   // WM_LBUTTONDOWN
                    case 0x204: button = MouseButtons.Right; break;  // WM_RBUTTONDOWN
                    case 0x207: button = MouseButtons.Middle; break; // WM_MBUTTONDOWN
                    default: return false;
                }
                Raise(s_MouseDown, button);
                return false;
            }

            private static void Raise(MouseEventHandler handler, MouseButtons button)
            {
                if (handler != null)
                {
                    handler(null, new MouseEventArgs(button, button == MouseButtons.None ? 0 : 1,
                        Control.MousePosition.X, Control.MousePosition.Y, 0));
                }
            }
        }
    }
}
