/*
 * Freezes the desktop into a bitmap and shows it in a borderless, topmost form that covers the
 * virtual screen, so the user seems to hover over the live desktop. Global mouse hooks drive the
 * selection. Each move finds the outermost window under the pointer, stores its rectangle and
 * repaints the overlay. A click crops that rectangle out of the frozen bitmap into Image and
 * closes the dialog with OK, while Esc closes it with Cancel. The hovered window is disabled while
 * selected, and every exit path re-enables it and unsubscribes the hooks.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Gma.UserActivityMonitor;


namespace Captures
{
    public class GetOneWindow : Form
    {
        /// <summary>
        /// Each dialog starts with no window selected; each mouse move compares the window under
        /// the pointer against it to skip repeated work.
        /// </summary>
        private IntPtr _hParentWindow;
        /// <summary>
        /// Rectangle of the selected window in the form's coordinates, used both as the source area
        /// in the frozen screenshot and as the area painted on the form, so both must share one
        /// origin.
        /// </summary>
        private Rectangle _rcSelect;
        /// <summary>
        /// Set by Esc; turns later hook moves and repaints into no-ops while the dialog closes.
        /// </summary>
        private bool _escaped;
        private System.ComponentModel.IContainer components;

        private enum GetWindowLong
        {
            GWL_EXSTYLE = -20
        }

        [DllImport("user32.dll", EntryPoint = "GetParent")]
        static extern IntPtr GetParent(IntPtr hWnd);

        [DllImport("user32.dll", EntryPoint = "EnableWindow")]
        static extern IntPtr EnableWindow(IntPtr hWnd, bool bEnable);

        [DllImport("user32.dll")]
        public static extern IntPtr WindowFromPoint(Point point);

        [DllImport("user32.dll", EntryPoint = "GetDesktopWindow", ExactSpelling = true, CharSet = CharSet.Auto)]
        public static extern IntPtr GetDesktopWindow();

        [DllImport("user32.dll", EntryPoint = "GetWindowLong")]
        private static extern Int32 User32_GetWindowLong(IntPtr hWnd, GetWindowLong nIndex);

        /// <summary>
        /// Bits OR-ed into the overlay's extended style in OnShown: layered together with
        /// transparent lets mouse hit-testing pass through the overlay to the windows beneath it.
        /// </summary>
        private enum ExtendedWindowStyles
        {
            WS_EX_TRANSPARENT = 0x00000020,
            WS_EX_LAYERED = 0x00080000
        }
        
        [DllImport("user32.dll", EntryPoint = "SetWindowLong")]
        private static extern Int32 User32_SetWindowLong(IntPtr hWnd, GetWindowLong nIndex, Int32 dwNewLong);

        private enum LayeredWindowAttributes
        {
            LWA_COLORKEY = 0x00000001,
            LWA_ALPHA = 0x00000002
        }
        /// <summary>
        /// Constant alpha handed to SetLayeredWindowAttributes in OnShown, on the 0 to 255 scale
        /// where 255 is opaque.
        /// </summary>
        private byte _alpha = 255;
                
        [DllImport("user32.dll", EntryPoint = "SetLayeredWindowAttributes")]
        private static extern bool User32_SetLayeredWindowAttributes(IntPtr hWnd, Int32 crKey, byte bAlpha, LayeredWindowAttributes dwFlags);
        
        /// <summary>
        /// The screenshot becomes the background so the overlay looks like the desktop; these
        /// assignments follow InitializeComponent so they override the designer values.
        /// </summary>
        public GetOneWindow(Image screenShot)
        {
            InitializeComponent();
            BackgroundImage = screenShot;
            ShowInTaskbar = false;
            FormBorderStyle = FormBorderStyle.None;
            DoubleBuffered = true;
            TopMost = true;
        }

        private void GetOneWindow_Load(object sender, EventArgs e)
        {
            // The hooks are global, so moves and clicks anywhere on screen arrive here until a
            // click or Esc removes them.
            HookManager.MouseMove += HookManager_MouseMove;
            HookManager.MouseDown += HookManager_MouseDown;

            //为了能截取第二个屏幕图像，加上一段代码
            int left = SystemInformation.VirtualScreen.Left;
            int top = SystemInformation.VirtualScreen.Top;
            int width = SystemInformation.VirtualScreen.Width;
            int height = SystemInformation.VirtualScreen.Height;
            // Sizing to the virtual screen spans all monitors, and its origin may be negative:
            // with a 1920-wide monitor left of the primary, Left is -1920 and the form starts
            // there.
            this.Size = new Size(width, height);
            this.Location = new Point(left, top);
        }

        /// <summary>
        /// Returns the cropped window image after a click, or null on Esc or when the click came
        /// before any window was found; the caller owns the returned bitmap.
        /// </summary>
        public static Image GetWindowImage()
        {
            int width = SystemInformation.VirtualScreen.Width;
            int height = SystemInformation.VirtualScreen.Height;
            using (var screenShot = new Bitmap(width, height, PixelFormat.Format32bppPArgb))
            {
                using (var g = Graphics.FromImage(screenShot))
                {
                    g.CopyFromScreen(SystemInformation.VirtualScreen.Left, SystemInformation.VirtualScreen.Top, 0, 0, screenShot.Size);
                }

                // The form is disposed before the screenshot it uses as background, because its
                // using block is nested inside the bitmap's.
                using (var fakeScreen = new GetOneWindow(screenShot))
                {
                    if (fakeScreen.ShowDialog() == DialogResult.OK)
                    {
                        return fakeScreen.Image;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Any mouse button ends the selection. A selected window is re-enabled and its area copied
        /// at full size from the frozen screenshot, so a rectangle at (100,50) sized 800×600 yields
        /// an 800×600 bitmap. A click with no window found still closes with OK but leaves Image
        /// null.
        /// </summary>
        private void HookManager_MouseDown(object sender, MouseEventArgs e)
        {
            if (_hParentWindow != IntPtr.Zero)
            {
                EnableWindow(_hParentWindow, true);
                WindowHighlighter.Refresh(_hParentWindow);
                if ((_rcSelect.Width > 0) && (_rcSelect.Height > 0))
                {
                    Image = new Bitmap(_rcSelect.Width, _rcSelect.Height);
                    using (var g = Graphics.FromImage(Image))
                    {
                        g.DrawImage(BackgroundImage, new Rectangle(0, 0, Image.Width, Image.Height), _rcSelect,
                            GraphicsUnit.Pixel);
                        GlobalVariables.FormLocation = PointToScreen(_rcSelect.Location);
                    }
                }
            }
            // Unsubscribes before closing so the static hook events stop calling this form.
            HookManager.MouseMove -= HookManager_MouseMove;
            HookManager.MouseDown -= HookManager_MouseDown;
            Win32.ReleaseCapture();
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Hook coordinates are screen points passed straight to WindowFromPoint; the layered,
        /// transparent overlay lets this hit test reach the window beneath it.
        /// </summary>
        void HookManager_MouseMove(object sender, MouseEventArgs e)
        {
            if (_escaped)
            {
                return;
            }            
            Point p = new Point(e.X, e.Y);
            IntPtr hWnd = WindowFromPoint(p);
            if (hWnd != IntPtr.Zero)
            {
                IntPtr hPWnd = hWnd;
                IntPtr hTmp;
                // Climbs GetParent until it returns zero, so a control under the pointer resolves
                // to its outermost ancestor and the whole window is selected.
                while (true)
                {
                    hTmp = GetParent(hPWnd);
                    if (hTmp.Equals(IntPtr.Zero)) break;
                    hPWnd = hTmp;
                }
                // Still on the same window: nothing changes, so no repaint is requested.
                if (_hParentWindow == hPWnd) return;

                // The old window is refreshed and re-enabled before the new one is stored and
                // disabled; keeping this order leaves at most one window disabled.
                if (_hParentWindow != IntPtr.Zero)
                {
                    WindowHighlighter.Refresh(_hParentWindow);
                }
                EnableWindow(_hParentWindow, true);
                _hParentWindow = hPWnd;
                _rcSelect = RectangleToClient(WindowHelper.GetWindowRectangle(_hParentWindow));
                EnableWindow(_hParentWindow, false);
            }
            Invalidate();
        }

        public Image Image
        {
            get;
            set;
        }

        /// <summary>
        /// Dims everything outside _rcSelect with four bands of translucent white and outlines it
        /// in red. For a 1920×1080 form and a rectangle at (100,50) sized 800×600, the left band
        /// spans x 0–100 and the right band x 900–1920 at full height. Between x 100 and 900, the
        /// top band spans y 0–50 and the bottom band y 650–1080. Before the first move the
        /// rectangle is empty, so the right band covers the whole form.
        /// </summary>
        private void GetOneWindow_Paint(object sender, PaintEventArgs e)
        {
            if (_escaped)
            {
                return;
            }
            using (Brush b = new SolidBrush(Color.FromArgb(120, Color.White)))
            {
                int startX = _rcSelect.X;
                int endX = _rcSelect.X + _rcSelect.Width;
                int startY = _rcSelect.Y;
                int endY = _rcSelect.Y + _rcSelect.Height;
                e.Graphics.FillRectangle(b, new Rectangle(0, 0, startX, Height));
                e.Graphics.FillRectangle(b, new Rectangle(endX, 0, Width - endX, Height));
                e.Graphics.FillRectangle(b, new Rectangle(startX, 0, endX - startX, startY));
                e.Graphics.FillRectangle(b, new Rectangle(startX, endY, endX - startX, Height - endY));
            }
            using (Pen p = new Pen(Color.Red, 1.0f))
            {
                e.Graphics.DrawRectangle(p, _rcSelect);
            }
        }

        /// <summary>
        /// Esc repeats the click path's cleanup without cropping and closes with Cancel; the key
        /// still goes on to the base handler.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Escape)
            {
                _escaped = true;
                HookManager.MouseMove -= HookManager_MouseMove;
                HookManager.MouseDown -= HookManager_MouseDown;
                Win32.ReleaseCapture();
                if (_hParentWindow != IntPtr.Zero)
                {
                    EnableWindow(_hParentWindow, true);
                    WindowHighlighter.Refresh(_hParentWindow);
                }
                DialogResult = DialogResult.Cancel;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Read-modify-write keeps the existing extended style bits and adds layered and
            // transparent; it needs the window handle, which exists once the form is shown.
            var intExTemp = User32_GetWindowLong(Handle, GetWindowLong.GWL_EXSTYLE);
            User32_SetWindowLong(Handle, GetWindowLong.GWL_EXSTYLE, intExTemp | (int)ExtendedWindowStyles.WS_EX_LAYERED | (int)ExtendedWindowStyles.WS_EX_TRANSPARENT);
            User32_SetLayeredWindowAttributes(Handle, 0, _alpha, LayeredWindowAttributes.LWA_ALPHA);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer setup; it also wires the Load and Paint handlers that drive the overlay.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(458, 287);
            Cursor = Cursors.Hand;
            Name = "GetOneWindow";
            Opacity = 0.2;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "GetOneWindow";
            TopMost = true;
            Load += GetOneWindow_Load;
            Paint += GetOneWindow_Paint;
            ResumeLayout(false);
        }
    }
}
